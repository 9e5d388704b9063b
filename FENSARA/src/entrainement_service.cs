using System;
using System.Data;
using System.Data.SqlServerCe;

namespace FENSARA
{
    /// <summary>
    /// Applies the training planned on the training screen (entrainement): the team's slots of the day
    /// (DYN_equipe_train: type 0 physical drill autre, 1 system autre, 2 game drill autre, 3 individual; autre2 the
    /// intensity 0 to 2) and, on the 5th, the players' individual sessions (DYN_equipe_session). A drill may raise the
    /// worked attribute by one point, more likely at a higher intensity and for a young player under his potential,
    /// and tires the players (DYN_joueur_fatigue type 1, recovered by evenements.GestionForme).
    /// </summary>
    static class entrainement_service
    {
        // Les attributs travaillés, dans l'ordre des listes de l'écran: les exercices de jeu (type 2: autre), les séances
        // individuelles (type de la séance + 1), puis les exercices physiques (type 0: autre + 17)
        static readonly string[] Attributs = { "attribut_collectif", "attribut_placement", "attribut_defense_int", "attribut_defense_ext",
            "attribut_interception", "attribut_rebond_off", "attribut_rebond_def", "attribut_3_points", "attribut_2_ponts", "attribut_lancer_franc",
            "attribut_dribble", "attribut_passe", "attribut_penetration", "attribut_tir_interieur", "attribut_contre", "attribut_sang_froid",
            "attribut_cache_regularite", "attribut_vitesse", "attribut_endurance", "attribut_detente", "attribut_puissance", "attribut_acc",
            "attribut_explosivite" };

        static Random hasard = new Random((int)DateTime.Now.Ticks);

        //L'entraînement collectif du jour; le dimanche, les équipes de l'ordinateur (qui n'ont pas de plan) font leur séance de la semaine
        public static void Entrainement_collectif(DateTime jour, int dimanche, DateTime date, SqlCeConnection connev)
        {
            try
            {
                SqlCeCommand commandetrain = new SqlCeCommand("SELECT * FROM DYN_equipe_train WHERE quand_jour=@jour AND quand_mois=@mois AND quand_annee=@annee", connev);
                commandetrain.Parameters.AddWithValue("@jour", jour.Day);
                commandetrain.Parameters.AddWithValue("@mois", jour.Month);
                commandetrain.Parameters.AddWithValue("@annee", jour.Year);
                IDataReader myTrainReader = commandetrain.ExecuteReader();
                while (myTrainReader.Read())
                {
                    // Une étape de la barre de progression par créneau du jour, et une le dimanche (jour_suivant_Click les compte)
                    frmSaisiesBoutons.Avancement.Value += 1;
                    System.Windows.Forms.Application.DoEvents();
                    int type = Convert.ToInt32(myTrainReader["type"]);
                    int equipe = Convert.ToInt32(myTrainReader["equipe_id"]);
                    int autre = Convert.ToInt32(myTrainReader["autre"]);
                    int intensite = Convert.ToInt32(myTrainReader["autre2"]);
                    if (type == 1)
                    {
                        // Un système de jeu: son apprentissage par l'équipe avance
                        SqlCeCommand commandesysteme = new SqlCeCommand("UPDATE DYN_equipes_systemes SET apprentissage=CASE WHEN apprentissage+@gain>100 THEN 100 ELSE apprentissage+@gain END WHERE id_equipe=@equipe AND id_systeme=@systeme", connev);
                        commandesysteme.Parameters.AddWithValue("@gain", 2 * (intensite + 1));
                        commandesysteme.Parameters.AddWithValue("@equipe", equipe);
                        commandesysteme.Parameters.AddWithValue("@systeme", autre);
                        commandesysteme.ExecuteNonQuery();
                        commandesysteme.Dispose();
                    }
                    else if (type == 0 || type == 2)
                    {
                        // Les séances individuelles (type 3) sont appliquées le 5 du mois (Entrainement_indiv)
                        string attribut = type == 0 ? Attributs[17 + autre] : Attributs[autre];
                        SqlCeCommand commandejoueurs = new SqlCeCommand("SELECT joueur_id FROM DYN_joueur WHERE team_id=@equipe AND blesse<2", connev);
                        commandejoueurs.Parameters.AddWithValue("@equipe", equipe);
                        IDataReader myJoueurReader = commandejoueurs.ExecuteReader();
                        while (myJoueurReader.Read())
                        {
                            int idj = Convert.ToInt32(myJoueurReader["joueur_id"]);
                            Progresser(connev, idj, attribut, intensite);
                            SqlCeCommand commandefatigue = new SqlCeCommand("INSERT INTO DYN_joueur_fatigue (id_joueur, type, combien, duree, debut_jour, debut_mois, debut_annee, type_blessure) VALUES (@joueur, 1, @combien, 0, @jour, @mois, @annee, 0)", connev);
                            commandefatigue.Parameters.AddWithValue("@joueur", idj);
                            commandefatigue.Parameters.AddWithValue("@combien", 2 * (intensite + 1) + (type == 0 ? 2 : 0));
                            commandefatigue.Parameters.AddWithValue("@jour", date.Day);
                            commandefatigue.Parameters.AddWithValue("@mois", date.Month);
                            commandefatigue.Parameters.AddWithValue("@annee", date.Year);
                            commandefatigue.ExecuteNonQuery();
                            if (type == 0)
                            {
                                // Le physique entretient la forme (qui baisse après 5 jours sans, evenements.GestionForme)
                                commandefatigue.CommandText = "UPDATE DYN_joueur_forme SET forme=CASE WHEN forme+@combien>100 THEN 100 ELSE forme+@combien END, dernier_physique=@date WHERE idj=@joueur";
                                commandefatigue.Parameters.AddWithValue("@date", date);
                                commandefatigue.ExecuteNonQuery();
                            }
                            commandefatigue.Dispose();
                        }
                        myJoueurReader.Dispose();
                        commandejoueurs.Dispose();
                    }
                }
                myTrainReader.Dispose();
                commandetrain.Dispose();

                if (dimanche == 1)
                {
                    frmSaisiesBoutons.Avancement.Value += 1;
                    SqlCeCommand commandeia = new SqlCeCommand("SELECT joueur_id FROM DYN_joueur WHERE team_id<>0 AND team_id<>@equipe AND blesse<2", connev);
                    commandeia.Parameters.AddWithValue("@equipe", frmSaisiesBoutons.equipe_id);
                    IDataReader myIaReader = commandeia.ExecuteReader();
                    while (myIaReader.Read())
                    {
                        Progresser(connev, Convert.ToInt32(myIaReader["joueur_id"]), Attributs[hasard.Next(0, Attributs.Length)], 1);
                    }
                    myIaReader.Dispose();
                    commandeia.Dispose();
                }
            }
            catch (Exception e)
            {
                calculs.Erreur("Entrainement du jour " + e.Message);
            }
        }//fin fonction entrainement collectif

        //Le 5 du mois, les séances individuelles passées (DYN_equipe_session) font progresser leurs joueurs, puis sont effacées
        public static void Entrainement_indiv(SqlCeConnection connev)
        {
            try
            {
                SqlCeCommand commandesession = new SqlCeCommand("SELECT joueur_id, type, intensite FROM DYN_equipe_session WHERE date_annee*10000+date_mois*100+date_jour<@jour", connev);
                commandesession.Parameters.AddWithValue("@jour", gestion_contrats.DateEntier(frmSaisiesBoutons.aujourdhui));
                IDataReader mySessionReader = commandesession.ExecuteReader();
                while (mySessionReader.Read())
                {
                    Progresser(connev, Convert.ToInt32(mySessionReader["joueur_id"]), Attributs[Convert.ToInt32(mySessionReader["type"]) + 1], Convert.ToInt32(mySessionReader["intensite"]));
                }
                mySessionReader.Dispose();
                commandesession.CommandText = "DELETE FROM DYN_equipe_session WHERE date_annee*10000+date_mois*100+date_jour<@jour";
                commandesession.ExecuteNonQuery();
                commandesession.Dispose();
            }
            catch (Exception e)
            {
                calculs.Erreur("Entrainement individuel " + e.Message);
            }
        }//fin fonction entrainement individuel

        //Une séance sur un attribut: chance en % = 2 par niveau d'intensité (1 à 3) + 4 par point sous le potentiel - 2 par an au-delà de 24 ans
        private static void Progresser(SqlCeConnection connev, int joueur, string attribut, int intensite)
        {
            SqlCeCommand commandejoueur = new SqlCeCommand("SELECT " + attribut + ", age, cache_potentiel FROM DYN_joueur WHERE joueur_id=@joueur", connev);
            commandejoueur.Parameters.AddWithValue("@joueur", joueur);
            IDataReader dr = commandejoueur.ExecuteReader();
            int chance = 0;
            int valeur = 20;
            while (dr.Read())
            {
                valeur = Convert.ToInt32(dr[attribut]);
                chance = 2 * (intensite + 1) + 4 * (Convert.ToInt32(dr["cache_potentiel"]) - valeur) - 2 * Math.Max(0, Convert.ToInt32(dr["age"]) - 24);
            }
            dr.Dispose();
            if (valeur < 20 && hasard.Next(0, 100) < chance)
            {
                commandejoueur.CommandText = "UPDATE DYN_joueur SET " + attribut + "=" + attribut + "+1 WHERE joueur_id=@joueur";
                commandejoueur.ExecuteNonQuery();
            }
            commandejoueur.Dispose();
        }
    }
}
