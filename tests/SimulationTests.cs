/*
 * Tests matches simulated without being shown. The constructor builds a real frmSaisiesBoutons, a
 * shared connection and memoire_service loaded from the seed. Appeler reaches the window's private
 * methods (change_design_to_game, SimulerMatch, routineThreadMatch) by reflection. Match inserts a
 * fixture dated 10 July 2010; simulationIA plays it and MAJResultat writes the result, stats,
 * standings and fatigue, which the tests compare with sums over DYN_stat. Index 1 of the static
 * SimulationChampionnat and ClassementChamp arrays carries league 1's flags, and both arrays are
 * replaced with fresh ones for every test.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Reflection;
using System.Threading;
using FENSARA;
using Xunit;

// The AI matches (those simulated to their end without being shown): the engine, the path SimulerMatch takes, the standings, the injury table, the two threads.
public class SimulationTests : TestBase
{
    readonly SqlCeConnection conn;
    /// <summary>
    /// The window exists so its instance methods can be invoked through Appeler; it is disposed in
    /// Dispose.
    /// </summary>
    readonly frmSaisiesBoutons fenetre;

    public SimulationTests()
    {
        conn = new SqlCeConnection(connexion_bdd.ConnexionString);
        conn.Open();
        fenetre = new frmSaisiesBoutons();
        // Arrays of length 3 give indexes 1 and 2 for the seed's two leagues.
        frmSaisiesBoutons.SimulationChampionnat = new int[3];
        frmSaisiesBoutons.ClassementChamp = new int[3];
        memoire_service.Charger(conn);
    }

    public override void Dispose()
    {
        conn.Close();
        fenetre.Dispose();
        base.Dispose();
    }

    // A match of the seed's teams (league 1 when coupe is 0).
    int Match(int id, int home, int away, int coupe)
    {
        // competition_id is coupe when it is positive and 1 otherwise, so coupe 0 and coupe 1 both
        // give competition 1; archives starts at 0.
        Sql("INSERT INTO DYN_calendrier (match_id, date, equipe_home, equipe_away, competition_id, pays_id, coupe, archives) VALUES ("
            + id + ", '2010-07-10 00:00:00', " + home + ", " + away + ", " + (coupe > 0 ? coupe : 1) + ", 1, " + coupe + ", 0)");
        return id;
    }

    object Sql(string texte)
    {
        return new SqlCeCommand(texte, conn).ExecuteScalar();
    }

    int Nombre(string texte)
    {
        // A null from ExecuteScalar (no row) converts to 0, while a NULL column value throws.
        return Convert.ToInt32(Sql(texte));
    }

    void Appeler(string methode, params object[] arguments)
    {
        // GetMethod with Instance | NonPublic finds only non-public instance methods. A missing
        // name gives null and a NullReferenceException, and any exception in the target surfaces
        // wrapped in TargetInvocationException.
        typeof(frmSaisiesBoutons).GetMethod(methode, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fenetre, arguments);
    }

    [Fact]
    public void LaPartieChargeSonEtatEtRattrapeLesMatchsDHier()
    {
        Sql("INSERT INTO DYN_calendrier (match_id, date, equipe_home, equipe_away, competition_id, pays_id, coupe, archives) VALUES (1, '2010-06-30 00:00:00', 1, 2, 1, 1, 0, 0)");
        Sql("UPDATE DYN_systemes SET scenario=1 WHERE id=1");
        using (SqlCeConnection s = new SqlCeConnection(connexion_bdd.ConnexionSysteme))
        {
            s.Open();
            // The system's first scenario row, from which the test expects shooter 2 and points 3
            // for the first step.
            new SqlCeCommand("INSERT INTO Infos_scenarios (id_systeme, numero, defense, maximum, debut_x, debut_y, fin_x, fin_y, images) VALUES (1, 1, 0, 50, 200, 141, 34, 141, '0,0,1,0,0,0,4,0,0,0,10,0,0,0,10,0,0,0,10,0')", s).ExecuteNonQuery();
        }
        fenetre.Show();
        Appeler("change_design_to_game");
        // The counts come from the seed: 2 leagues and 8 injury types.
        Assert.Equal(2, frmSaisiesBoutons.LChamp.Length);
        Assert.Equal(8, frmSaisiesBoutons.Blessures.ListeBlessures.Length);
        Assert.NotNull(frmSaisiesBoutons.ListePays[1]);
        Assert.Equal(1, frmSaisiesBoutons.SystemesMemoire.Length);
        Assert.Equal(2, frmSaisiesBoutons.SystemesMemoire[0].Tireur[0]);
        Assert.Equal(3, frmSaisiesBoutons.SystemesMemoire[0].Points[0]);
        Assert.Equal(1, Nombre("SELECT COUNT(*) FROM DYN_resultat WHERE id_match=1"));
    }

    // A system that cannot be read (no defence) is reported, and the window is usable again.
    [Fact]
    public void UnSystemeIlisibleLaisseLaFenetreUtilisable()
    {
        // System 1 has a scenario but a NULL defence, and its scenario row holds only id_systeme.
        Sql("UPDATE DYN_systemes SET scenario=1, defense=NULL WHERE id=1");
        using (SqlCeConnection s = new SqlCeConnection(connexion_bdd.ConnexionSysteme))
        {
            s.Open();
            new SqlCeCommand("INSERT INTO Infos_scenarios (id_systeme) VALUES (1)", s).ExecuteNonQuery();
        }
        fenetre.Show();
        Appeler("change_design_to_game");
        // Exactly one message box is recorded, and the window must come back enabled.
        Assert.StartsWith("Probleme pour mettre les systèmes en mémoire", Assert.Single(boites));
        Assert.True(fenetre.Enabled);
    }

    [Fact]
    public void LeResultatEgaleLaSommeDesPointsDesJoueurs()
    {
        new simulationIA(Match(1, 1, 2, 0), conn, 10, 5).MAJResultat(conn);
        Assert.Equal(1, Nombre("SELECT COUNT(*) FROM DYN_resultat WHERE id_match=1"));
        int home = Nombre("SELECT home_score FROM DYN_resultat WHERE id_match=1");
        int away = Nombre("SELECT away_score FROM DYN_resultat WHERE id_match=1");
        // The test requires that the match not end in a draw.
        Assert.NotEqual(home, away);
        Assert.Equal(home, Nombre("SELECT SUM(points) FROM DYN_stat WHERE match_id=1 AND equipe_id=1"));
        Assert.Equal(away, Nombre("SELECT SUM(points) FROM DYN_stat WHERE match_id=1 AND equipe_id=2"));
        // The winner gets 2 standings points and the loser 1.
        Assert.Equal(home > away ? 2 : 1, Nombre("SELECT points FROM DYN_classement WHERE id_equipe=1 AND id_champ=1"));
    }

    // Each player who played carries what the match took from him, on the match's day, for GestionForme.
    [Fact]
    public void LeMatchLaisseSaFatigueAChaqueJoueurQuiAJoue()
    {
        simulationIA s = new simulationIA(Match(1, 1, 2, 0), conn, 10, 5);
        s.MAJResultat(conn);
        // One fatigue row per stat row, dated on the match's day, 10 July 2010.
        Assert.Equal(Nombre("SELECT COUNT(*) FROM DYN_stat"), Nombre("SELECT COUNT(*) FROM DYN_joueur_fatigue WHERE type=0 AND debut_jour=10 AND debut_mois=7 AND debut_annee=2010"));
        foreach (equipe_match e in s.T)
            foreach (joueur_match p in e.j)
                if (p.TempsJeu > 0)
                    Assert.Equal(100 - p.Fatigue, Nombre("SELECT combien FROM DYN_joueur_fatigue WHERE id_joueur=" + p.Id));
        Assert.True(Nombre("SELECT SUM(combien) FROM DYN_joueur_fatigue") > 0);
    }

    [Fact]
    public void UnJoueurAuMaximumDeFautesNeJoueplus()
    {
        simulationIA s = new simulationIA(Match(1, 1, 2, 0), conn, 10, 1);
        joueur_match exclu = null;
        // Possessions are played one at a time until a player of either team has Exclu 1, or
        // JouerPossession returns false at the end of the match.
        while (exclu == null && s.JouerPossession())
            exclu = Array.Find(s.T[0].j, p => p.Exclu == 1) ?? Array.Find(s.T[1].j, p => p.Exclu == 1);
        Assert.NotNull(exclu);
        // His minutes and points are captured before finishing the match, and must not grow
        // afterwards.
        int temps = exclu.TempsJeu, points = exclu.Stat.Points;
        s.MAJResultat(conn);
        Assert.Equal(temps, exclu.TempsJeu);
        Assert.Equal(points, exclu.Stat.Points);
        Assert.Equal(0, Nombre("SELECT COUNT(*) FROM DYN_stat WHERE faute>1"));
    }

    [Fact]
    public void SimulerMatchSuitJoueEtCoupe()
    {
        frmSaisiesBoutons.SimulationChampionnat[1] = 0;
        // With flag 0 a league match gets a result but no stats, and ClassementChamp[1] is set to
        // 1.
        Appeler("SimulerMatch", Match(1, 1, 2, 0), conn, 1, 1, 0);
        Assert.Equal(1, Nombre("SELECT COUNT(*) FROM DYN_resultat WHERE id_match=1"));
        Assert.Equal(0, Nombre("SELECT COUNT(*) FROM DYN_stat WHERE match_id=1"));
        Assert.Equal(1, frmSaisiesBoutons.ClassementChamp[1]);
        frmSaisiesBoutons.SimulationChampionnat[1] = 1;
        // With flag 1 the league match writes its stats.
        Appeler("SimulerMatch", Match(2, 3, 4, 0), conn, 1, 1, 0);
        Assert.NotEqual(0, Nombre("SELECT COUNT(*) FROM DYN_stat WHERE match_id=2"));
        frmSaisiesBoutons.SimulationChampionnat[1] = 0;
        // A cup match (last argument 1) writes stats even with flag 0.
        Appeler("SimulerMatch", Match(3, 5, 6, 1), conn, 1, 1, 1);
        Assert.NotEqual(0, Nombre("SELECT COUNT(*) FROM DYN_stat WHERE match_id=3"));
    }

    [Fact]
    public void ListeClassementOrdonneParPoints()
    {
        // id*3 % 7 gives teams 1-6 the points 3, 6, 2, 5, 1, 4, all distinct, so a correct ranking
        // is strictly descending.
        Sql("UPDATE DYN_classement SET points=id_equipe*3 % 7");
        frmSaisiesBoutons.ClassementChamp[1] = 1;
        evenements.ListeClassement(conn, 0);
        Assert.Equal(0, frmSaisiesBoutons.ClassementChamp[1]);
        int precedent = int.MaxValue;
        for (int r = 1; r <= 6; r++)
        {
            int points = Nombre("SELECT points FROM DYN_classement WHERE id_champ=1 AND rang=" + r);
            Assert.True(points <= precedent);
            precedent = points;
        }
        // Only league 1 is ranked; no team with id_champ 2 gets a rank above 0.
        Assert.Equal(0, Nombre("SELECT COUNT(*) FROM DYN_classement WHERE id_champ=2 AND rang>0"));
    }

    [Fact]
    public void RetournerUneblessureDonneUnePlageQuiContientLeTirage()
    {
        calculblessure c = new calculblessure(new SqlCeCommand("SELECT * FROM STA_blessure ORDER BY id ASC", conn).ExecuteReader(), Nombre("SELECT COUNT(*) FROM STA_blessure"));
        // For every draw from 1 to 350, the injury at the returned index must have JourMini ≤ draw
        // ≤ JourMax.
        for (int tirage = 1; tirage <= 350; tirage++)
        {
            blessures b = c.ListeBlessures[c.RetournerUneblessure(tirage)];
            Assert.InRange(tirage, b.JourMini, b.JourMax);
        }
    }

    [Fact]
    public void UnContratFiniLaisseLaPlaceAuContratSigne()
    {
        // Players 1 and 2 see their contracts end on 5 July 2010, and player 1 has also signed
        // with team 3 from 6 July.
        Sql("UPDATE DYN_contrat SET fin_jour=5, fin_mois=7, fin_annee=2010 WHERE id_joueur IN (1, 2)");
        Sql("INSERT INTO DYN_contrat (id_joueur, id_equipe, debut_jour, debut_mois, debut_annee, fin_jour, fin_mois, fin_annee, salaire, accepte) VALUES (1, 3, 6, 7, 2010, 30, 6, 2011, 7000, 1)");
        memoire_service.Charger(conn);
        frmSaisiesBoutons.aujourdhui = new DateTime(2010, 7, 5, 1, 0, 0);
        // On the contract's last day player 1 is still with team 1.
        memoire_service.MettreLesContratsFinissants(conn);
        Assert.Equal(1, Nombre("SELECT team_id FROM DYN_joueur WHERE joueur_id=1"));
        frmSaisiesBoutons.aujourdhui = new DateTime(2010, 7, 6, 1, 0, 0);
        // The next day player 1 joins team 3, the contract row read back has accepte 4, player 2
        // (with no new contract) goes to team 0, and team 3's in-memory list includes player 1.
        memoire_service.MettreLesContratsFinissants(conn);
        Assert.Equal(3, Nombre("SELECT team_id FROM DYN_joueur WHERE joueur_id=1"));
        Assert.Equal(4, Nombre("SELECT accepte FROM DYN_contrat WHERE id_joueur=1"));
        Assert.Equal(0, Nombre("SELECT team_id FROM DYN_joueur WHERE joueur_id=2"));
        Assert.Contains(memoire_service.RechercherEquipeParId(3).Listej, j => j.joueur_id == 1);
    }

    [Fact]
    public void LesDeuxThreadsEcriventLeursResultats()
    {
        frmSaisiesBoutons.SimulationChampionnat[1] = 1;
        List<parametre_thread> l1 = new List<parametre_thread>(), l2 = new List<parametre_thread>();
        l1.Add(new parametre_thread(Match(1, 1, 2, 0), 1, 1, 0));
        l2.Add(new parametre_thread(Match(2, 3, 4, 0), 1, 1, 0));
        l1.Add(new parametre_thread(Match(3, 5, 6, 0), 1, 1, 0));
        // Each thread gets its own parameter list, two matches for t1 and one for t2, and both are
        // joined before the tables are checked.
        Thread t1 = new Thread(p => Appeler("routineThreadMatch", p)), t2 = new Thread(p => Appeler("routineThreadMatch", p));
        t1.Start(l1);
        t2.Start(l2);
        t1.Join();
        t2.Join();
        Assert.Equal(3, Nombre("SELECT COUNT(*) FROM DYN_resultat"));
        Assert.Equal(3, Nombre("SELECT COUNT(DISTINCT match_id) FROM DYN_stat"));
    }
}
