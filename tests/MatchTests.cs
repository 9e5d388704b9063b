using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FENSARA;
using Xunit;

// The manager's live match (Bordeaux, team 6, at home to Nantes, team 5, in Pro A) on the test's own database,
// in the game's window.
public class MatchTests : JeuTestBase
{
    public MatchTests()
    {
        Nombre("INSERT INTO DYN_calendrier (match_id, date, equipe_home, equipe_away, competition_id, pays_id, coupe) VALUES (1, '2010-07-02 00:00:00', 6, 5, 1, 1, 0)");
        frmSaisiesBoutons.equipe_id = 6;
        frmSaisiesBoutons.ClassementChamp = new int[10];
    }

    static Control Nomme(Control c, string nom) { return Tous(c).First(e => e.Name == nom); }

    static void Attendre(Func<bool> fait)
    {
        DateTime fin = DateTime.Now.AddSeconds(30);
        while (!fait() && DateTime.Now < fin)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.True(fait());
    }

    match Match()
    {
        match m = new match(1, fenetre.Controls, 0);
        fenetre.Controls.Add(m);
        m.BringToFront();
        return m;
    }

    [Fact]
    public void LeMatchSeJoueJusquAuResultatEnregistre()
    {
        match m = Match();
        m.Vitesse = 100000;
        Attendre(() => Nomme(m, "button_fin").Enabled);

        Assert.Empty(boites);
        Assert.Equal(1, m.Sim.Score.MatchFin);
        int home = Nombre("SELECT home_score FROM DYN_resultat WHERE id_match=1");
        int away = Nombre("SELECT away_score FROM DYN_resultat WHERE id_match=1");
        Assert.NotEqual(home, away);
        Assert.Equal(home, Nombre("SELECT SUM(points) FROM DYN_stat WHERE match_id=1 AND equipe_id=6"));
        Assert.Equal(away, Nombre("SELECT SUM(points) FROM DYN_stat WHERE match_id=1 AND equipe_id=5"));
        Assert.Equal(home.ToString(), Nomme(m, "label_score_home").Text);
        Assert.Equal(away.ToString(), Nomme(m, "label_score_away").Text);
        int gagnant = home > away ? 6 : 5;
        Assert.Equal(2, Nombre("SELECT points FROM DYN_classement WHERE id_champ=1 AND victoire=1 AND id_equipe=" + gagnant));
        Assert.Equal(1, Nombre("SELECT points FROM DYN_classement WHERE id_champ=1 AND defaite=1 AND id_equipe=" + (11 - gagnant)));
        Assert.Equal(1, frmSaisiesBoutons.ClassementChamp[1]);
        Assert.Equal(m.Sim.Score.LastCommentaire, ((ListBox)Nomme(m, "commentaires")).Items.Count);

        ((Button)Nomme(m, "button_fin")).PerformClick();
        Assert.True(m.checkBox1.Checked);
    }

    // A time-out's talk (the 4th, TM_RIEN / TM_PAS_GRAND_CHOSE, in the first quarters) lifts the five on court
    // by 2 to 7 after a large lead (GererLargeVictoire) and lowers them by 1 to 6 after a heavy deficit (GererGrosseDefaite).
    [Fact]
    public void LeDiscoursDuTempsMortSuitLEcartAuScore()
    {
        match m = Match();
        foreach (int[] cas in new[] { new[] { 30, 5, 2, 7 }, new[] { 5, 30, -6, -1 } })
        {
            m.Sim.Score.ScoreHome = cas[0];
            m.Sim.Score.ScoreAway = cas[1];
            joueur_match[] cinq = m.Sim.T[0].j.Take(5).ToArray();
            int[] avant = cinq.Select(p => p.Mental).ToArray();
            ((Button)Nomme(m, "button_tm")).PerformClick();
            TempsMort tm = fenetre.Controls.OfType<TempsMort>().Single();
            Assert.Same(m.Info, tm.M);
            ((ComboBox)Nomme(tm, "comboBox1")).SelectedIndex = 3;
            ((Button)Nomme(tm, "button1")).PerformClick();

            Assert.Single(boites);
            boites.Clear();
            Assert.Empty(fenetre.Controls.OfType<TempsMort>());
            for (int i = 0; i < 5; i++)
                Assert.InRange(cinq[i].Mental - avant[i], cas[2], cas[3]);
        }
        Assert.Equal(0, m.Sim.Score.TempsmortHome);
    }

    [Fact]
    public void SansTempsMortRestantLEquipeNePeutEnDemander()
    {
        match m = Match();
        m.Sim.Score.TempsmortHome = 0;
        ((Button)Nomme(m, "button_tm")).PerformClick();

        Assert.Empty(fenetre.Controls.OfType<TempsMort>());
        Assert.Equal(-1, m.Sim.Score.TempsMortDemande);
        Assert.Equal(2, m.Sim.Score.TempsmortAway);
    }
}
