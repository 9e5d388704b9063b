/*
 * Tests the season's scheduled jobs in evenements, memoire_service and DataAccess against the seed
 * database. Each test calls one job directly and checks the tables afterwards with X, N and L. All
 * of them share the single connection opened in the constructor, which also sets the game date to
 * 1 July 2010. Resultat writes a chosen winner into DYN_resultat for jobs that read results, such
 * as the playoff check and the cup round. Dispose closes the connection and fails the test if any
 * message box was recorded in boites.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using FENSARA;
using Xunit;

// The season's events on the seed: 2 leagues of 6 teams (1-6 and 7-12), the cup 3, playoff_match 3.
public class SaisonTests : TestBase
{
    /// <summary>
    /// Opened in the constructor, passed to every job under test and used by every helper, then
    /// closed in Dispose.
    /// </summary>
    readonly SqlCeConnection c;

    public SaisonTests()
    {
        c = new SqlCeConnection(connexion_bdd.ConnexionString);
        c.Open();
        // Jobs that read frmSaisiesBoutons.aujourdhui see 1 July 2010; tests that need another day
        // overwrite it before calling the job.
        frmSaisiesBoutons.aujourdhui = new DateTime(2010, 7, 1, 1, 0, 0);
        frmSaisiesBoutons.equipe_id = 0;
    }

    // No job may end in calculs.Erreur's message box.
    public override void Dispose()
    {
        c.Close();
        // The try/finally lets base.Dispose run even when the assertion on boites throws, so a
        // stray message box fails the test without skipping the base cleanup.
        try { Assert.Empty(boites); }
        finally { base.Dispose(); }
    }

    void X(string sql) { new SqlCeCommand(sql, c).ExecuteNonQuery(); }
    /// <summary>
    /// Convert.ToInt32 turns the null that ExecuteScalar gives for no row into 0, but throws on a
    /// NULL column value (DBNull).
    /// </summary>
    int N(string sql) { return Convert.ToInt32(new SqlCeCommand(sql, c).ExecuteScalar()); }

    /// <summary>
    /// Reads every row into an int array holding all of its columns, in the order the query returns
    /// them.
    /// </summary>
    List<int[]> L(string sql)
    {
        List<int[]> l = new List<int[]>();
        SqlCeDataReader r = new SqlCeCommand(sql, c).ExecuteReader();
        while (r.Read())
        {
            int[] v = new int[r.FieldCount];
            for (int i = 0; i < v.Length; i++) v[i] = Convert.ToInt32(r[i]);
            l.Add(v);
        }
        return l;
    }

    // The match is won by the team given.
    void Resultat(int match, int gagnant)
    {
        // If the winner is the home team the score is 80-70, otherwise 70-80. For example, with
        // team 6 at home and gagnant 3, the row is (match, 70, 80).
        int home = N("SELECT equipe_home FROM DYN_calendrier WHERE match_id=" + match);
        X("INSERT INTO DYN_resultat (id_match, home_score, away_score) VALUES (" + match + "," + (home == gagnant ? "80,70)" : "70,80)"));
    }

    [Fact]
    public void Calendrier_ChaquePaireSeRencontreALallerEtAuRetour_AucuneEquipeDeuxFoisLeMemeJour()
    {
        evenements.creer_calendrier(c);
        // For each ordered pair, (a-1)/6 puts teams 1-6 in league 0 and 7-12 in league 1. Teams 2
        // and 5 share a league and must have exactly one match with a at home, while teams 5 and 7
        // must have none.
        for (int a = 1; a <= 12; a++)
            for (int b = 1; b <= 12; b++)
                if (a != b)
                    Assert.Equal((a - 1) / 6 == (b - 1) / 6 ? 1 : 0, N("SELECT COUNT(*) FROM DYN_calendrier WHERE coupe=0 AND equipe_home=" + a + " AND equipe_away=" + b));
        // The UNION ALL lists each team once per match, home or away. Any (date, team) group with
        // more than one row means a team plays twice on that day.
        Assert.Equal(0, N("SELECT COUNT(*) FROM (SELECT date, e FROM (SELECT date, equipe_home AS e FROM DYN_calendrier UNION ALL SELECT date, equipe_away FROM DYN_calendrier) GROUP BY date, e HAVING COUNT(*)>1)"));
        Assert.Equal(4, N("SELECT COUNT(*) FROM DYN_calendrier WHERE competition_id=3 AND coupe=1"));
        Assert.Equal(2, N("SELECT COUNT(*) FROM DYN_evenement WHERE fonction='fin_saison_reguliere' AND arg_id2=0"));
    }

    [Fact]
    public void Playoffs_UneSerieFinitAuxDeuxVictoiresSurTrois_EtLesVainqueursJouentLaFinale()
    {
        // Setting points to the team id orders league 1 as team 6 first, then 5, 4 and 3, which
        // fixes the seeds used below.
        X("UPDATE DYN_classement SET points=id_equipe WHERE id_champ=1");
        evenements.Playoffs(c, 1, 0);
        // Seeds 1-4 are teams 6, 5, 4, 3: series 1 is 6 against 3, series 2 is 5 against 4.
        foreach (int[] serie in new[] { new[] { 1, 3 }, new[] { 2, 4 } })
        {
            List<int[]> matchs = L("SELECT c.match_id FROM DYN_playoff_correspondance p, DYN_calendrier c WHERE p.match_id=c.match_id AND p.tour=1 AND p.idm=" + serie[0] + " ORDER BY c.date");
            Assert.Equal(3, matchs.Count);
            // After one win for serie[1] all three games remain. After the second win the series
            // is over and only two rows are left, e.g. 3 then 2.
            for (int g = 0; g < 2; g++)
            {
                Resultat(matchs[g][0], serie[1]);
                evenements.VerifierPlay(c, 1, serie[0], 1, 0);
                Assert.Equal(g == 0 ? 3 : 2, N("SELECT COUNT(*) FROM DYN_playoff_correspondance WHERE tour=1 AND idm=" + serie[0]));
            }
        }
        Assert.Equal(4, N("SELECT COUNT(*) FROM DYN_evenement WHERE fonction='verifyplayoff'"));
        // The date moves a week ahead before the second Playoffs call, whose last argument 1
        // builds round 2 from the series winners.
        frmSaisiesBoutons.aujourdhui = frmSaisiesBoutons.aujourdhui.AddDays(7);
        evenements.Playoffs(c, 1, 1);
        List<int[]> finale = L("SELECT c.equipe_home, c.equipe_away FROM DYN_playoff_correspondance p, DYN_calendrier c WHERE p.match_id=c.match_id AND p.tour=2 ORDER BY c.date");
        Assert.Equal(3, finale.Count);
        // The winners were teams 3 and 4, and the earliest final game has 3 at home and 4 away.
        Assert.Equal(new[] { 3, 4 }, finale[0]);
    }

    [Fact]
    public void Coupe_LeVainqueurDeChaqueMatchPasseAuTourSuivant()
    {
        evenements.creer_calendrier(c);
        List<int[]> tour1 = L("SELECT match_id, equipe_home, equipe_away FROM DYN_calendrier WHERE coupe=1");
        List<int> vainqueurs = new List<int>();
        for (int i = 0; i < tour1.Count; i++)
        {
            // Even rows pick the home team (column 1) and odd rows the away team (column 2), so
            // winners come from both sides: i=0 gives home, i=1 gives away.
            vainqueurs.Add(tour1[i][1 + i % 2]);
            Resultat(tour1[i][0], vainqueurs[i]);
        }
        evenements.simuler_coupe_tour(c, 1);
        List<int> tour2 = new List<int>();
        foreach (int[] m in L("SELECT equipe_home, equipe_away FROM DYN_calendrier WHERE coupe=2")) tour2.AddRange(m);
        // Sorting both lists compares them as multisets, so neither the round-2 pairing nor who
        // plays at home affects the check.
        tour2.Sort();
        vainqueurs.Sort();
        Assert.Equal(vainqueurs, tour2);
        Assert.Equal(1, N("SELECT COUNT(*) FROM DYN_evenement WHERE fonction='simuler_coupe_tour' AND arg_id2=2"));
    }

    [Fact]
    public void MonteeDescente_LeDernierDeProADescendEtLePremierDeProBMonte()
    {
        // With points equal to the id, team 1 is last of league 1 and team 12 first of teams 7-12.
        X("UPDATE DYN_classement SET points=id_equipe");
        memoire_service.Charger(c);
        evenements.MonteeDescente(c);
        Assert.Equal(new[] { 2, 12 }, new[] { N("SELECT championnat_id FROM DYN_equipe WHERE id_equipe=1"), N("SELECT id_equipe FROM DYN_equipe WHERE championnat_id=1 AND id_equipe>6") });
        Assert.Equal(6, N("SELECT COUNT(*) FROM DYN_equipe WHERE championnat_id=1"));
        // The in-memory team from memoire_service must show the new league as well as the table.
        Assert.Equal(2, memoire_service.RechercherEquipeParId(1).championnat_id);
    }

    [Fact]
    public void ArchiverMatchs_LaSaisonPasseAuxArchives()
    {
        evenements.creer_calendrier(c);
        evenements.ArchiverMatchs(c);
        Assert.Equal(0, N("SELECT COUNT(*) FROM DYN_calendrier WHERE archives=0"));
        // Two leagues of 6 teams meeting home and away give 2 × 30 = 60 league matches, and the
        // cup matches bring the total above 60.
        Assert.True(N("SELECT COUNT(*) FROM DYN_calendrier WHERE archives=1") > 60);
    }

    [Fact]
    public void NouvelleSaison_ClassementABudgetsEtCalendrierDuLendemain()
    {
        // Non-zero points make the reset to 0 visible.
        X("UPDATE DYN_classement SET points=5");
        // The new season is started on 2 July 2011, so budgets are expected for season 2011 and
        // the calendar event the next day, 3 July 2011.
        frmSaisiesBoutons.aujourdhui = new DateTime(2011, 7, 2, 1, 0, 0);
        DataAccess.initNouvelleSaison(c);
        Assert.Equal(0, N("SELECT SUM(points) FROM DYN_classement"));
        Assert.Equal(12, N("SELECT COUNT(*) FROM DYN_classement"));
        Assert.Equal(12, N("SELECT COUNT(*) FROM DYN_budget WHERE saison=2011"));
        Assert.Equal(1, N("SELECT COUNT(*) FROM DYN_evenement WHERE fonction='calendrier' AND date_jour=3 AND date_mois=7 AND date_annee=2011"));
    }

    [Fact]
    public void Retraites_UnJoueurDe36AnsQuitteLeJeu()
    {
        int joueurs = N("SELECT COUNT(*) FROM DYN_joueur");
        X("UPDATE DYN_joueur SET age=36 WHERE joueur_id=1");
        memoire_service.Charger(c);
        evenements.Retraites(c);
        Assert.Equal(joueurs - 1, N("SELECT COUNT(*) FROM DYN_joueur"));
        // The sum is 0 only if neither the player row nor any contract row of player 1 remains.
        Assert.Equal(0, N("SELECT COUNT(*) FROM DYN_joueur WHERE joueur_id=1") + N("SELECT COUNT(*) FROM DYN_contrat WHERE id_joueur=1"));
    }

    [Fact]
    public void VerserSalaires_LaPaieDuMoisEstInscriteALaBanqueSansToucherAuBudget()
    {
        memoire_service.Charger(c);
        frmSaisiesBoutons.Avancement = new ProgressBar { Maximum = 100 };
        frmSaisiesBoutons.aujourdhui = new DateTime(2010, 9, 25, 1, 0, 0);
        long budgets = Convert.ToInt64(new SqlCeCommand("SELECT SUM(budget) FROM DYN_equipe", c).ExecuteScalar());
        evenements.VerserSalaires(c);
        // Each team's paid bank row for September 2010 must equal minus its salary total from
        // memoire_service.
        for (int e = 1; e <= 12; e++)
            Assert.Equal(-memoire_service.RechercherSalaireParEquipe(e), Convert.ToInt64(new SqlCeCommand("SELECT prix FROM DYN_banque WHERE fait=1 AND mois=9 AND annee=2010 AND id_equipe=" + e, c).ExecuteScalar()));
        // A positive salary for team 1 keeps the loop above from passing on all-zero values.
        Assert.True(memoire_service.RechercherSalaireParEquipe(1) > 0);
        Assert.Equal(budgets, Convert.ToInt64(new SqlCeCommand("SELECT SUM(budget) FROM DYN_equipe", c).ExecuteScalar()));
    }
}
