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

    // The day after the manager's match day (1 July 2010 for a match on 30 June): the pre-match screen over the
    // window, its button, the live match to its end, then the window back with the result saved and shown.
    [Fact]
    public void LeMatchDuJourSeJoueDeLAvantMatchAuResultat()
    {
        Carriere(6);
        Nombre("INSERT INTO DYN_calendrier (match_id, date, equipe_home, equipe_away, competition_id, pays_id, coupe) VALUES (2, '2010-06-30 00:00:00', 5, 6, 1, 1, 0)");
        fenetre.lancer_match_click(fenetre, EventArgs.Empty);
        prematch p = Trouver<prematch>();
        Assert.Equal(new[] { "Nantes", "Bordeaux" }, new[] { p.TableLayoutPanel1.GetControlFromPosition(0, 0).Text, p.TableLayoutPanel1.GetControlFromPosition(7, 0).Text });
        p.button1.PerformClick();
        match m = Trouver<match>();
        Assert.Null(Trouver<prematch>());
        Assert.Equal(1, m.Sim.Score.UserId);
        m.Vitesse = 100000;
        Attendre(() => Nomme(m, "button_fin").Enabled);
        ((Button)Nomme(m, "button_fin")).PerformClick();

        Assert.Empty(boites);
        Assert.Null(Trouver<match>());
        Assert.NotNull(Trouver<messagerie>());
        int home = Nombre("SELECT home_score FROM DYN_resultat WHERE id_match=2");
        int away = Nombre("SELECT away_score FROM DYN_resultat WHERE id_match=2");
        Assert.Equal(Nomme(m, "label_score_home").Text + "-" + Nomme(m, "label_score_away").Text, home + "-" + away);
        Assert.Equal(home, Nombre("SELECT SUM(points) FROM DYN_stat WHERE match_id=2 AND equipe_id=5"));
        Assert.Equal(away, Nombre("SELECT SUM(points) FROM DYN_stat WHERE match_id=2 AND equipe_id=6"));
        int gagnant = home > away ? 5 : 6;
        Assert.Equal(1, Nombre("SELECT rang FROM DYN_classement WHERE victoire=1 AND points=2 AND id_equipe=" + gagnant));
        Assert.Equal(1, Nombre("SELECT defaite FROM DYN_classement WHERE points=1 AND id_equipe=" + (11 - gagnant)));
        DataGridView classement = Tous(fenetre).OfType<DataGridView>().First(g => g.Columns.Count == 5 && g.Columns[4].HeaderText == "Pts");
        Assert.Equal(2, Convert.ToInt32(classement.Rows[0].Cells[4].Value));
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
