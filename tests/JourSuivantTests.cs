using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FENSARA;
using Xunit;

// The next-day button of the game's window as Program makes it, after a new career: one click runs one day
// (frmSaisiesBoutons.JourSuivant.cs, jour_suivant_Click). The message boxes are answered OK, which is not Yes: SIMULER_MATCH
// takes its No path.
public class JourSuivantTests : JeuTestBase
{
    // A new career (the form) with the team id_equipe of the French leagues, the form's default country
    void Carriere(int id_equipe)
    {
        Trouver<choisir_equipe>().id_equip.Text = Convert.ToString(id_equipe);
        Valider("Dupont", 1, 1, 1970);
    }

    // The game date moved to jour/mois/annee, as a run of days would leave it (DYN_date and aujourdhui)
    static void Date(int jour, int mois, int annee)
    {
        Scalaire("UPDATE DYN_date SET date_jour=" + jour + ", date_mois=" + mois + ", date_annee=" + annee);
        frmSaisiesBoutons.aujourdhui = new DateTime(annee, mois, jour, 1, 0, 0);
    }

    const string Jour = "SELECT COUNT(*) FROM DYN_calendrier WHERE date>='2010-10-20' AND date<'2010-10-21'";

    // 1 July 2010: the day's event makes the calendar; 20 October: the cup's first round, without the manager's
    // team (a Pro B team the draw leaves out), is played on the threads.
    [Fact]
    public void UnClicFaitUnJour()
    {
        Carriere(12);
        JourSuivant();

        Assert.Empty(boites);
        Assert.Equal("2-7-2010", Scalaire("SELECT date_jour || '-' || date_mois || '-' || date_annee FROM DYN_date"));
        Assert.Equal(new DateTime(2010, 7, 2, 1, 0, 0), frmSaisiesBoutons.aujourdhui);
        Assert.Equal(4, Nombre(Jour));
        Assert.Equal(0, Nombre(Jour + " AND (equipe_home=12 OR equipe_away=12)"));
        Assert.Equal(10, Nombre("SELECT COUNT(*) FROM DYN_calendrier WHERE equipe_home=12 OR equipe_away=12"));
        Assert.Equal(0, Nombre("SELECT COUNT(*) FROM DYN_budget_mois"));
        Assert.True(fenetre.Enabled);
        Assert.NotNull(Tous(fenetre).OfType<messagerie>().FirstOrDefault());

        Date(20, 10, 2010);
        JourSuivant();

        Assert.Empty(boites);
        Assert.Equal(21, Nombre("SELECT date_jour FROM DYN_date"));
        Assert.Equal(4, Nombre("SELECT COUNT(*) FROM DYN_resultat WHERE id_match IN (SELECT match_id FROM DYN_calendrier WHERE date>='2010-10-20' AND date<'2010-10-21')"));
        Assert.Equal(0, Nombre("SELECT COUNT(*) FROM DYN_resultat WHERE id_match NOT IN (SELECT match_id FROM DYN_calendrier WHERE date>='2010-10-20' AND date<'2010-10-21')"));
    }

    // The first league day (Saturday 18 September 2010): the question is asked, No simulates the manager's match
    // with the others (on the threads, which the window does not wait for); his standings and coming matches show it.
    [Fact]
    public void LeJourDuMatchDemandeEtNonLeSimule()
    {
        Carriere(6);
        JourSuivant();
        Date(18, 9, 2010);
        JourSuivant();

        Assert.Equal(new[] { frmSaisiesBoutons.RM.GetString("SIMULER_MATCH") }, boites);
        Assert.Equal(6, Nombre("SELECT COUNT(*) FROM DYN_resultat"));
        Assert.Equal(1, Nombre("SELECT COUNT(*) FROM DYN_resultat, DYN_calendrier WHERE id_match=match_id AND (equipe_home=6 OR equipe_away=6)"));
        DataGridView classement = Tous(fenetre).OfType<DataGridView>().First(g => g.Columns.Count == 5 && g.Columns[4].HeaderText == "Pts");
        Assert.Equal(6, classement.Rows.Count);
        Assert.Equal(9, Nombre("SELECT SUM(points) FROM DYN_classement WHERE id_champ=1"));
        DataGridViewRow bordeaux = classement.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == "Bordeaux");
        Assert.Equal(1, Convert.ToInt32(bordeaux.Cells[2].Value) + Convert.ToInt32(bordeaux.Cells[3].Value));
        Label bas = Tous(fenetre).OfType<Label>().First(l => l.Text.StartsWith("18/09"));
        Assert.Matches(@"^18/09 .* \d+-\d+\r?\n", bas.Text);
        Assert.NotNull(Tous(fenetre).OfType<messagerie>().FirstOrDefault());
        Assert.True(fenetre.Enabled);
    }

    // Yes: the pre-match screen of that match, then the live match; its end gives the window back, the result
    // saved and shown in the strip of coming matches.
    [Fact]
    public void LeJourDuMatchOuiOuvreLAvantMatchPuisLeMatch()
    {
        Carriere(6);
        JourSuivant();
        Date(18, 9, 2010);
        reponse = DialogResult.Yes;
        JourSuivant();

        const string resultat = "SELECT COUNT(*) FROM DYN_resultat, DYN_calendrier WHERE id_match=match_id AND (equipe_home=6 OR equipe_away=6)";
        Assert.Equal(0, Nombre(resultat));
        Trouver<prematch>().button1.PerformClick();
        match m = Trouver<match>();
        m.Vitesse = 100000;
        Button fin = Tous(m).OfType<Button>().First(b => b.Name == "button_fin");
        for (DateTime limite = DateTime.Now.AddSeconds(30); !fin.Enabled && DateTime.Now < limite; Thread.Sleep(10))
            Application.DoEvents();
        fin.PerformClick();

        Assert.Null(Trouver<match>());
        Assert.Equal(1, Nombre(resultat));
        Assert.Matches(@"^18/09 .* \d+-\d+\r?\n", Tous(fenetre).OfType<Label>().First(l => l.Text.StartsWith("18/09")).Text);
        Assert.Equal(new[] { frmSaisiesBoutons.RM.GetString("SIMULER_MATCH") }, boites);
    }

    // The 25th pays the month's salaries (DYN_banque, done); the 1st settles the past month in the budget
    // (DYN_budget_mois), but not on 1 July 2010, the game's first day.
    [Fact]
    public void LeVingtCinqPaieEtLePremierFaitLaBanque()
    {
        Carriere(6);
        Date(25, 8, 2010);
        JourSuivant();
        Assert.Equal(12, Nombre("SELECT COUNT(*) FROM DYN_banque WHERE mois=8 AND annee=2010 AND fait=1 AND prix<0"));
        Assert.Equal(0, Nombre("SELECT COUNT(*) FROM DYN_budget_mois"));

        long budget = Convert.ToInt64(Scalaire("SELECT budget FROM DYN_equipe WHERE id_equipe=6"));
        Date(1, 9, 2010);
        JourSuivant();
        Assert.Equal(12, Nombre("SELECT COUNT(*) FROM DYN_budget_mois"));
        Assert.True(Convert.ToInt64(Scalaire("SELECT budget FROM DYN_equipe WHERE id_equipe=6")) < budget);
        Assert.Empty(boites);
    }

    // 30 June: the final place (the rank ListeClassement keeps) against the place the players' average promises.
    [Fact]
    public void LeTrenteJuinLePresidentSoldeLesObjectifs()
    {
        Carriere(6);
        Scalaire("UPDATE DYN_classement SET rang=2 WHERE id_equipe=6");
        Date(30, 6, 2011);
        JourSuivant();

        int objectif = 1 + Nombre("SELECT COUNT(*) FROM DYN_equipe WHERE championnat_id=1 AND (SELECT AVG(moyenne) FROM DYN_joueur WHERE team_id=id_equipe)>(SELECT AVG(moyenne) FROM DYN_joueur WHERE team_id=6)");
        Assert.Equal(string.Format(frmSaisiesBoutons.RM.GetString("MESSAGE_OBJECTIFS_ATTEINTS"), 2, objectif),
            Scalaire("SELECT message FROM DYN_messages WHERE sujet='" + frmSaisiesBoutons.RM.GetString("SUJET_OBJECTIFS") + "'"));
        Assert.True(objectif >= 2);
    }

    // Two days in one click (NBSIMU 2, which no control of the window sets yet): the 21st is processed only once the
    // threads of the 20th's cup round have ended.
    [Fact]
    public void PlusieursJoursAttendentLesMatchsDuJourAvant()
    {
        Carriere(12);
        JourSuivant();
        Date(20, 10, 2010);
        typeof(frmSaisiesBoutons).GetField("NBSIMU", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(fenetre, 2);
        FieldInfo thread1 = typeof(frmSaisiesBoutons).GetField("thread1", BindingFlags.NonPublic | BindingFlags.Instance);
        bool pendant = false;
        using (System.Windows.Forms.Timer espion = new System.Windows.Forms.Timer { Interval = 1 })
        {
            // A day is being processed (its progress bar shown) while a match thread still runs
            espion.Tick += delegate
            {
                Thread t = (Thread)thread1.GetValue(fenetre);
                pendant |= frmSaisiesBoutons.Avancement.Visible && t != null && t.IsAlive;
            };
            espion.Start();
            JourSuivant();
        }

        Assert.False(pendant);
        Assert.Equal(22, Nombre("SELECT date_jour FROM DYN_date"));
        Assert.Equal(4, Nombre("SELECT COUNT(*) FROM DYN_resultat"));
        Assert.Empty(boites);
    }

    // A click while a match thread of the day before still runs does nothing but say so.
    [Fact]
    public void UnClicPendantUneSimulationEstRefuse()
    {
        Carriere(6);
        Thread t = new Thread(() => Thread.Sleep(3000));
        t.Start();
        typeof(frmSaisiesBoutons).GetField("thread1", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(fenetre, t);
        JourSuivant();

        Assert.Equal(new[] { frmSaisiesBoutons.RM.GetString("SIMULATION_ENCOURS") }, boites);
        Assert.Equal(1, Nombre("SELECT date_jour FROM DYN_date"));
        Assert.Equal(0, Nombre("SELECT COUNT(*) FROM DYN_calendrier"));
    }
}
