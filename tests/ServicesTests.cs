using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Reflection;
using System.Windows.Forms;
using FENSARA;
using Xunit;

// The day's services of frmSaisiesBoutons.JourSuivant.cs (contracts, youths, arena, training, scenarios) on a fresh copy of the seed.
// An error box (calculs.Erreur) is closed and fails the test.
public class ServicesTests : TestBase
{
    readonly SqlCeConnection c;

    public ServicesTests()
    {
        c = new SqlCeConnection(connexion_bdd.ConnexionString);
        c.Open();
        frmSaisiesBoutons.aujourdhui = new DateTime(2010, 7, 1, 1, 0, 0);
        frmSaisiesBoutons.equipe_id = 0;
        frmSaisiesBoutons.Avancement = new ProgressBar { Maximum = 1000 };
        frmSaisiesBoutons.Avancement2 = new ProgressBar();
    }

    public override void Dispose()
    {
        c.Close();
        base.Dispose();
        Assert.Empty(boites);
    }

    object Valeur(string sql)
    {
        return new SqlCeCommand(sql, c).ExecuteScalar();
    }

    int Entier(string sql)
    {
        return Convert.ToInt32(Valeur(sql));
    }

    // An offer of equipe to the free agent 121 (average 12.12: level 2) for 24 months from 2 July 2010.
    void Offre(int equipe, int statut, int salaire, int victoire_championnat)
    {
        SqlCeCommand cmd = new SqlCeCommand("INSERT INTO DYN_contrat (id_joueur, id_equipe, duree, debut_jour, debut_mois, debut_annee, fin_jour, fin_mois, fin_annee, salaire, statut, accepte, emission_jour, emission_mois, emission_annee, victoire_championnat) VALUES (121, @e, 24, 2, 7, 2010, 1, 7, 2012, @s, @st, 0, 1, 7, 2010, @v)", c);
        cmd.Parameters.AddWithValue("@e", equipe);
        cmd.Parameters.AddWithValue("@s", salaire);
        cmd.Parameters.AddWithValue("@st", statut);
        cmd.Parameters.AddWithValue("@v", victoire_championnat);
        cmd.ExecuteNonQuery();
    }

    // How the player scores the offer of a team (Class_contrat, as Choisir_contrat does).
    Class_contrat Note(int joueur, int equipe)
    {
        Class_contrat n = new Class_contrat();
        SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM DYN_contrat WHERE id_joueur=" + joueur + " AND id_equipe=" + equipe, c);
        using (System.Data.IDataReader r = cmd.ExecuteReader())
            while (r.Read())
                n.Create(c, joueur, equipe, Convert.ToInt32(r["duree"]), Convert.ToInt32(r["debut_jour"]), Convert.ToInt32(r["debut_mois"]), Convert.ToInt32(r["debut_annee"]),
                    Convert.ToInt32(r["fin_jour"]), Convert.ToInt32(r["fin_mois"]), Convert.ToInt32(r["fin_annee"]), Convert.ToInt32(r["salaire"]), Convert.ToInt32(r["voiture"]),
                    Convert.ToInt32(r["logement"]), Convert.ToInt32(r["statut"]), 0, Convert.ToInt32(r["promesse"]), 0, 1, 7, 2010, 0,
                    Convert.ToInt32(r["victoire_championnat"]), Convert.ToInt32(r["victoire_coupe"]), Convert.ToInt64(r["clause_liberatoire"]),
                    Convert.ToInt32(r["liberation_non_qualification_europe"]), Convert.ToInt32(r["liberation_relegation"]), Convert.ToInt32(r["augmentation_annuelle"]));
        return n;
    }

    [Fact]
    public void Un_joueur_libre_recoit_des_offres_et_signe_la_meilleure()
    {
        gestion_contrats.EnvoyerA_Contrat(c);
        int joueur = Entier("SELECT id_joueur FROM DYN_contrat WHERE accepte=0 GROUP BY id_joueur ORDER BY COUNT(*) DESC");
        Assert.Equal(0, Entier("SELECT team_id FROM DYN_joueur WHERE joueur_id=" + joueur));
        Assert.Equal(1, Entier("SELECT COUNT(*) FROM DYN_evenement WHERE fonction='Choisir_contrat' AND date_jour=8 AND date_mois=7 AND arg_id=" + joueur));
        List<int> equipes = new List<int>();
        using (System.Data.IDataReader r = new SqlCeCommand("SELECT id_equipe FROM DYN_contrat WHERE accepte=0 AND id_joueur=" + joueur, c).ExecuteReader())
            while (r.Read())
                equipes.Add(Convert.ToInt32(r["id_equipe"]));
        Assert.True(equipes.Count >= 2);
        long meilleur = long.MinValue;
        foreach (int e in equipes)
            meilleur = Math.Max(meilleur, Note(joueur, e).calcul);

        gestion_contrats.Choisir_contrat(c, joueur);
        int signe = Entier("SELECT id_equipe FROM DYN_contrat WHERE accepte=1 AND id_joueur=" + joueur);
        Assert.Equal(meilleur, Note(joueur, signe).calcul);
        Assert.Equal(equipes.Count - 1, Entier("SELECT COUNT(*) FROM DYN_contrat WHERE accepte=3 AND id_joueur=" + joueur));
    }

    [Fact]
    public void L_offre_du_manager_a_sa_reponse_par_message()
    {
        frmSaisiesBoutons.equipe_id = 1;
        Offre(1, 2, 8000, 0);
        gestion_contrats.Choisir_contrat(c, 121);
        Assert.Equal(1, Entier("SELECT accepte FROM DYN_contrat WHERE id_joueur=121"));
        Assert.Equal(1, Entier("SELECT COUNT(*) FROM DYN_messages WHERE type=50 AND info_comple=121 AND lu=0"));
    }

    [Fact]
    public void Une_offre_refusee_perd_meme_avec_le_plus_grand_calcul()
    {
        Offre(2, 0, 8000, 1000000);
        Offre(3, 2, 8000, 0);
        Class_contrat refusee = Note(121, 2);
        Assert.Equal(1, refusee.refus);
        Assert.True(refusee.calcul > Note(121, 3).calcul);
        gestion_contrats.Choisir_contrat(c, 121);
        Assert.Equal(2, Entier("SELECT accepte FROM DYN_contrat WHERE id_joueur=121 AND id_equipe=2"));
        Assert.Equal(1, Entier("SELECT accepte FROM DYN_contrat WHERE id_joueur=121 AND id_equipe=3"));
    }

    [Fact]
    public void Les_salaires_montent_le_1er_juillet()
    {
        gestion_contrats.AugmenterSalaire(c);
        // Player 6: 6900 since 2009, 3% a year; player 2: 1% but signed this very day.
        Assert.Equal(7107, Entier("SELECT salaire FROM DYN_contrat WHERE id_joueur=6"));
        Assert.Equal(5000, Entier("SELECT salaire FROM DYN_contrat WHERE id_joueur=2"));
    }

    [Fact]
    public void Les_espoirs_sont_generes_et_passent_pros()
    {
        frmSaisiesBoutons.aujourdhui = new DateTime(2010, 7, 15, 1, 0, 0);
        int espoir = Entier("SELECT espoir_id FROM DYN_centre_formation2 WHERE joueur_nom='Masson' AND annee=3");
        int premieres = Entier("SELECT COUNT(*) FROM DYN_centre_formation2 WHERE annee=1");
        gestion_contrats.EspoirToPro(c, espoir, 2);
        Assert.Equal(0, Entier("SELECT COUNT(*) FROM DYN_centre_formation2 WHERE espoir_id=" + espoir));
        int joueur = Entier("SELECT joueur_id FROM DYN_joueur WHERE joueur_nom='Masson' AND joueur_prenom='Tony'");
        Assert.Equal(2, Entier("SELECT team_id FROM DYN_joueur WHERE joueur_id=" + joueur));
        Assert.Equal(6, Entier("SELECT statut FROM DYN_contrat WHERE accepte=4 AND id_equipe=2 AND id_joueur=" + joueur));

        gestion_contrats.Generer_espoir(c);
        Assert.Equal(premieres, Entier("SELECT COUNT(*) FROM DYN_centre_formation2 WHERE annee=2"));
        // One a centre, and one more per 150 000 of its budget: 3 + 6 * 2 + 5 * 1.
        Assert.Equal(20, Entier("SELECT COUNT(*) FROM DYN_centre_formation2 WHERE annee=1"));
    }

    [Fact]
    public void Un_agrandissement_de_salle_a_son_issue()
    {
        frmSaisiesBoutons.equipe_id = 1;
        SimuSalle.simuAgrandissementSalleAccepte(1, "Nord", 500, 200000);
        Assert.Equal(3500, Entier("SELECT capacite_salle FROM DYN_equipe WHERE id_equipe=1"));
        Assert.Equal(5800000, Convert.ToInt64(Valeur("SELECT budget FROM DYN_equipe WHERE id_equipe=1")));
        Assert.Equal(1, Entier("SELECT COUNT(*) FROM DYN_messages WHERE type=56"));
    }

    [Fact]
    public void Un_entrainement_planifie_change_les_attributs()
    {
        // Young players far under their potential progress on almost every session.
        new SqlCeCommand("UPDATE DYN_joueur SET attribut_vitesse=1, cache_potentiel=20, age=18 WHERE team_id=1", c).ExecuteNonQuery();
        for (int heure = 1; heure <= 3; heure++)
            new SqlCeCommand("INSERT INTO DYN_equipe_train (equipe_id, type, heure, quand_jour, quand_mois, quand_annee, autre, autre2) VALUES (1, 0, " + heure + ", 6, 9, 2010, 0, 2)", c).ExecuteNonQuery();
        DateTime jour = new DateTime(2010, 9, 6);
        entrainement_service.Entrainement_collectif(jour, 0, jour, c);
        Assert.True(Entier("SELECT SUM(attribut_vitesse) FROM DYN_joueur WHERE team_id=1") > 10);
        Assert.Equal(30, Entier("SELECT COUNT(*) FROM DYN_joueur_fatigue WHERE type=1"));
    }

    // The day's form run (evenements.GestionForme) on the players and injury table as the data now stand
    void GestionForme()
    {
        memoire_service.Charger(c);
        frmSaisiesBoutons.Blessures = new calculblessure(new SqlCeCommand("SELECT * FROM STA_blessure ORDER BY id ASC", c).ExecuteReader(), Entier("SELECT COUNT(*) FROM STA_blessure"));
        evenements.GestionForme(c);
    }

    // My players, each worn out by a match (fatigue 100 outlasts the day's recovery) and prone to injury: the day's roll
    // injures some of them (and may injure other teams' players), each with his history row, his injury, the trainer's
    // message and the league's news.
    [Fact]
    public void Un_joueur_tres_fatigue_se_blesse()
    {
        frmSaisiesBoutons.equipe_id = 1;
        new SqlCeCommand("UPDATE DYN_joueur SET cache_frequence_blessure=1400 WHERE team_id=1", c).ExecuteNonQuery();
        new SqlCeCommand("INSERT INTO DYN_joueur_fatigue (id_joueur, type, combien) SELECT joueur_id, 0, 100 FROM DYN_joueur WHERE team_id=1", c).ExecuteNonQuery();
        GestionForme();
        int blesses = Entier("SELECT COUNT(*) FROM DYN_historique_blessure, DYN_joueur WHERE idj=joueur_id AND team_id=1");
        Assert.True(blesses > 0);
        Assert.Equal(blesses, Entier("SELECT COUNT(*) FROM DYN_joueur WHERE team_id=1 AND blesse=2"));
        Assert.Equal(blesses, Entier("SELECT COUNT(*) FROM DYN_joueur_fatigue, DYN_joueur WHERE id_joueur=joueur_id AND team_id=1 AND type=3"));
        Assert.Equal(blesses, Entier("SELECT COUNT(*) FROM DYN_messages WHERE type=19"));
        Assert.Equal(blesses, Entier("SELECT COUNT(*) FROM DYN_info_ligue WHERE type=8 AND info2=1"));
    }

    // Every player injured since today for 30 days (his injury row, type 3, combien 80) and no fatigue: his injury is
    // no fatigue to be injured by, so the day's roll injures none of them again.
    [Fact]
    public void Un_joueur_blesse_ne_se_blesse_pas_de_nouveau()
    {
        new SqlCeCommand("UPDATE DYN_joueur SET cache_frequence_blessure=18, blesse=2", c).ExecuteNonQuery();
        new SqlCeCommand("INSERT INTO DYN_joueur_fatigue (id_joueur, type, combien, duree, debut_jour, debut_mois, debut_annee, type_blessure) SELECT joueur_id, 3, 80, 30, 1, 7, 2010, 1 FROM DYN_joueur", c).ExecuteNonQuery();
        GestionForme();
        Assert.Equal(0, Entier("SELECT COUNT(*) FROM DYN_historique_blessure"));
    }

    // My players, each injured on 20/6 for 5 days (too short for the treatment step, blesse stays 2): on 1/7 the
    // injury is over, so each is back, with no injury row, the trainer's return message and the league's news.
    [Fact]
    public void Une_blessure_courte_finit_a_son_dernier_jour()
    {
        frmSaisiesBoutons.equipe_id = 1;
        new SqlCeCommand("UPDATE DYN_joueur SET cache_frequence_blessure=0, blesse=2 WHERE team_id=1", c).ExecuteNonQuery();
        new SqlCeCommand("INSERT INTO DYN_joueur_fatigue (id_joueur, type, combien, duree, debut_jour, debut_mois, debut_annee, type_blessure) SELECT joueur_id, 3, 80, 5, 20, 6, 2010, 1 FROM DYN_joueur WHERE team_id=1", c).ExecuteNonQuery();
        int joueurs = Entier("SELECT COUNT(*) FROM DYN_joueur WHERE team_id=1");
        GestionForme();
        Assert.Equal(0, Entier("SELECT COUNT(*) FROM DYN_joueur WHERE team_id=1 AND blesse>0"));
        Assert.Equal(0, Entier("SELECT COUNT(*) FROM DYN_joueur_fatigue, DYN_joueur WHERE id_joueur=joueur_id AND team_id=1 AND type=3"));
        Assert.Equal(joueurs, Entier("SELECT COUNT(*) FROM DYN_messages WHERE type=23"));
        Assert.Equal(joueurs, Entier("SELECT COUNT(*) FROM DYN_info_ligue WHERE type=9"));
    }

    // Every player of a team worn out by a match, with his frequency of injury as in the seed (most are below 14) and a
    // fitness coach of level 3: the roll injures players below 14 too, and each injury lasts from its minimum to its
    // maximum (the coach's 60 % of the range, give or take 30).
    [Fact]
    public void Les_blessures_suivent_la_frequence_et_le_preparateur()
    {
        new SqlCeCommand("UPDATE DYN_staff SET preparateur_physique=3", c).ExecuteNonQuery();
        new SqlCeCommand("INSERT INTO DYN_joueur_fatigue (id_joueur, type, combien) SELECT joueur_id, 0, 100 FROM DYN_joueur WHERE team_id>0", c).ExecuteNonQuery();
        GestionForme();
        Assert.True(Entier("SELECT COUNT(*) FROM DYN_historique_blessure, DYN_joueur WHERE idj=joueur_id AND cache_frequence_blessure<14") > 0);
        Assert.Equal(0, Entier("SELECT COUNT(*) FROM DYN_historique_blessure, STA_blessure WHERE type=id AND (duree<jour_mini OR duree>jour_max)"));
    }

    // Every player of a team tired by 22 from a match: the day's recovery (10 to 14, and 1 to 5 more by his team's fitness
    // coach) takes from his own rows only, so each keeps what is left of his fatigue.
    [Fact]
    public void La_recuperation_ne_prend_que_la_fatigue_du_joueur()
    {
        new SqlCeCommand("INSERT INTO DYN_joueur_fatigue (id_joueur, type, combien) SELECT joueur_id, 0, 22 FROM DYN_joueur WHERE team_id>0", c).ExecuteNonQuery();
        GestionForme();
        Assert.Equal(Entier("SELECT COUNT(*) FROM DYN_joueur WHERE team_id>0"), Entier("SELECT COUNT(*) FROM DYN_joueur_fatigue WHERE type=0 AND combien>0"));
    }

    [Fact]
    public void Un_nouveau_systeme_recoit_ses_scenarios()
    {
        frmSaisiesBoutons.SystemesMemoire = new Systèmes[0];
        frmSaisiesBoutons.IdSystemeMemoire = new int[0];
        creation_scenario.Create_Scenario(1, 0, "Attaque placee");
        Assert.Equal(1, Entier("SELECT scenario FROM DYN_systemes WHERE id=1"));
        Assert.Equal(new int[] { 1 }, frmSaisiesBoutons.IdSystemeMemoire);
        Assert.Equal(1, frmSaisiesBoutons.SystemesMemoire[0].NbScenario);
        using (SqlCeConnection s = new SqlCeConnection(connexion_bdd.ConnexionSysteme))
        {
            s.Open();
            int maximum = Convert.ToInt32(new SqlCeCommand("SELECT maximum FROM Infos_scenarios WHERE id_systeme=1", s).ExecuteScalar());
            string[] images = Convert.ToString(new SqlCeCommand("SELECT images FROM Infos_scenarios WHERE id_systeme=1", s).ExecuteScalar()).Split(';');
            Assert.True(maximum > 0);
            Assert.Equal(maximum + 1, images.Length);
            Assert.Equal(38, images[maximum].Split(',').Length);
        }
    }
}
