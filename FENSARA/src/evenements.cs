using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlServerCe;
using System.Data;
using System.Windows.Forms;

namespace FENSARA
{
    //Cette classe doit gerer des évenéments qui adviennent dans le jeux
    partial class evenements
    {
        //gestion des matchs retours en playoff pour éviter que le match nul en playoff supprimer le match retour
        public static void VerifierPlay(SqlCeConnection connev, int id_champ, int idm, int maxtour, int conf)
        {
            try
            {
                IDbCommand commandechamp = new SqlCeCommand("SELECT playoff_match FROM DYN_regles WHERE ligue_id=" + id_champ, connev);
                int nbm = Convert.ToInt32(commandechamp.ExecuteScalar());
                string condconf = "";

                // League 44 in rounds before the fourth always plays best of seven, and series are
                // also told apart by conference, so the conference filter goes into both queries
                // below.
                if (id_champ == 44 && maxtour < 4)
                {
                    nbm = 7;
                    condconf = " AND DYN_playoff_correspondance.conference=" + conf;
                }
                double nbmd = nbm;
                // Wins needed to take the series are half the series length rounded up: 7 games
                // gives 4, 5 gives 3, 4 gives 2.
                int nbwl = Convert.ToInt32(System.Math.Ceiling(nbmd / 2));
                IDbCommand summatchs = new SqlCeCommand("SELECT DYN_calendrier.equipe_home, DYN_calendrier.equipe_away,DYN_playoff_correspondance.match_id,DYN_resultat.home_score, DYN_resultat.away_score FROM DYN_playoff_correspondance, DYN_resultat, DYN_calendrier WHERE DYN_calendrier.match_id=DYN_playoff_correspondance.match_id " +
                " AND DYN_playoff_correspondance.match_id IN (SELECT id_match FROM DYN_resultat) AND DYN_resultat.id_match = DYN_calendrier.match_id " +
                " AND DYN_playoff_correspondance.id_championnat=" + id_champ +
                "  AND DYN_playoff_correspondance.tour=" + maxtour + "  AND DYN_playoff_correspondance.idm=" + idm + " " + condconf, connev);
                IDataReader myReadervmatch = summatchs.ExecuteReader();
                int gain1 = 0;
                int gain2 = 0;
                int cpt3 = 0;
                int[] equipes = new int[2];
                while (myReadervmatch.Read())
                {
                    // The first result row fixes which team counts as side 1 (its home team) and
                    // which as side 2. Later rows may have home and away swapped, so each win is
                    // credited by team id, not by venue.
                    if (cpt3 == 0) // première equipe 
                    {
                        equipes[0] = Convert.ToInt32(myReadervmatch["equipe_home"]);
                        equipes[1] = Convert.ToInt32(myReadervmatch["equipe_away"]);
                    }

                    int scorehome = Convert.ToInt32(myReadervmatch["home_score"]);
                    int scoreaway = Convert.ToInt32(myReadervmatch["away_score"]);
                    // A home win goes to whichever side is at home in this row. Any other score, a
                    // tie included, goes to the away team of that row.
                    if (scorehome > scoreaway)
                    {
                        if (equipes[0] == Convert.ToInt32(myReadervmatch["equipe_home"]))
                        {
                            gain1++;
                        }
                        else
                        {
                            gain2++;
                        }

                    }
                    else if (equipes[1] == Convert.ToInt32(myReadervmatch["equipe_away"]))
                    {
                        gain2++;
                    }
                    else
                    {
                        gain1++;
                    }
                    cpt3++;
                }//fin while premiers match
                myReadervmatch.Dispose();

                // Only once one side has reached the needed wins are the unplayed games of this
                // series removed. Until then every scheduled game stays in place.
                if (gain1 >= nbwl || gain2 >= nbwl) //si une des 2 équipe a plus que la moitié des matchs
                {
                    // Only games with no row in DYN_resultat are picked, so played games and their
                    // results are kept.
                    IDbCommand commandematchsuppr = new SqlCeCommand("SELECT DYN_playoff_correspondance.match_id  FROM DYN_playoff_correspondance WHERE DYN_playoff_correspondance.match_id NOT IN (SELECT id_match FROM DYN_resultat) AND DYN_playoff_correspondance.id_championnat=" + id_champ + " AND DYN_playoff_correspondance.tour=" + maxtour + " AND DYN_playoff_correspondance.idm=" + idm + " " + condconf, connev);
                    IDataReader myReadermatchsuppr = commandematchsuppr.ExecuteReader();
                    while (myReadermatchsuppr.Read())
                    {

                        int idmatch = Convert.ToInt32(myReadermatchsuppr["match_id"]);
                        // Each unplayed game is removed from the calendar, from the pending
                        // verifyplayoff events keyed by league, idm, round and match, and from the
                        // playoff correspondence, so no trace of it can be scheduled or checked
                        // again.
                        IDbCommand commandesuppr = new SqlCeCommand("DELETE FROM DYN_calendrier WHERE match_id=" + idmatch, connev);
                        commandesuppr.ExecuteNonQuery();
                        commandesuppr.CommandText = "DELETE FROM DYN_evenement WHERE fonction='verifyplayoff' AND arg_id=" + id_champ + " AND arg_id2=" + idm + " AND arg_id3=" + maxtour + " AND arg_id4=" + idmatch;
                        commandesuppr.ExecuteNonQuery();
                        commandesuppr.CommandText = "DELETE FROM DYN_playoff_correspondance WHERE id_championnat=" + id_champ + " AND match_id=" + idmatch;
                        commandesuppr.ExecuteNonQuery();

                    }//fin while supprimer
                    myReadermatchsuppr.Dispose();
                }//fin if qui vérifie si une équipe a assez de matchs
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so a failed check leaves the series as it was
                // and the caller carries on.
                calculs.Erreur("Vérifier playoffs " + e.Message);
            }

        }//fin fonction verification playoff

        //Définir une sélection au début d'une nouvelle saison
        private void DefinirSelection(SqlCeConnection connev)
        {
            // For every country the two most valuable players with aptitude_meneur of at least 80
            // are selected. A country with fewer such players gets fewer, possibly none.
            for (int i = 0; i < frmSaisiesBoutons.CorrespondancePays.Length; i = i + 1)
            {
                int idpays = frmSaisiesBoutons.CorrespondancePays[i];
                IDbCommand commandelegion = new SqlCeCommand("SELECT joueur_id FROM DYN_joueur WHERE nationalite =" + idpays + " AND aptitude_meneur >= 80 ORDER BY joueur_valeur DESC", connev);
                IDataReader myLegionReader = commandelegion.ExecuteReader();
                //les 2 meilleurs seront pris
                int cpt = 1;
                while (myLegionReader.Read())
                {
                    // The reader still runs through every row, but only the first two, in
                    // descending value order, are inserted.
                    if (cpt <= 2) //les 2 premiers
                    {
                        int nojoueur = Convert.ToInt32(myLegionReader["joueur_id"]);
                        IDbCommand commandesel = new SqlCeCommand("INSERT INTO DYN_selection (id_pays, id_joueur) VALUES (" + idpays + ", " + nojoueur + ")", connev);
                        commandesel.ExecuteNonQuery();
                    }

                    cpt = cpt + 1;
                }
                myLegionReader.Dispose();

            }//fin for parcours tous les pays
        }//fin fonction définir sélection

        // One generator for the whole form run: one seeded from the clock for each player gave the players of the
        // same clock tick, and the injury roll of calculBlessures, the same numbers.
        private static readonly Random hasardForme = new Random();

        /// <summary>
        /// Returns { injury id, days out }. Both stay 0 when the roll gives no injury or something
        /// fails, and the caller only records an injury when both are above 0.
        /// </summary>
        private static int[] calculBlessures(int fatigue, int forme,int preparateur, int frequenceblessure)
        {
            int[] blessures = new int[2];
            try
            {
                Random hasard3 = hasardForme;
                double mauvaise_fatigue = 1;
                // Fatigue multiplier: 0.8 at 5 or less, 1 up to 10, 1.15 up to 20, 1.35 up to 30,
                // 1.6 up to 45, 2 above that.
                if (fatigue <= 5)
                {
                    mauvaise_fatigue = 0.8;
                }
                else if (fatigue <= 10)
                {
                    mauvaise_fatigue = 1;
                }
                else if (fatigue <= 20)
                {
                    mauvaise_fatigue = 1.15;
                }
                else if (fatigue <= 30)
                {
                    mauvaise_fatigue = 1.35;
                }
                else if (fatigue <= 45)
                {
                    mauvaise_fatigue = 1.6;
                }
                else
                {
                    mauvaise_fatigue = 2;
                }

                double mauvaise_forme = 1;
                // Form multiplier: 0.8 at 95 or more, 0.95 from 85, 1.1 from 70, 1.2 below 70.
                // Higher form lowers the risk.
                if (forme >= 95)
                {
                    mauvaise_forme = 0.8;
                }
                else if (forme >= 85)
                {
                    mauvaise_forme = 0.95;
                }
                else if (forme >= 70)
                {
                    mauvaise_forme = 1.1;
                }
                else
                {
                    mauvaise_forme = 1.2;
                }
                double mauvaise_frequence = Convert.ToDouble(frequenceblessure) / 14;
                double ajustement_blessure = hasard3.Next(0, 500) * mauvaise_forme * mauvaise_fatigue * mauvaise_frequence;

                // The roll runs from 0 to 499 and must be above 510, so the combined factor has to
                // exceed 1.02 for any injury to be possible. For example, with fatigue 50 (2),
                // form 60 (1.2) and a frequency factor of 1, any roll above 212 injures.
                if (ajustement_blessure > 510) //pour 500
                {
                    int[] tableaudeblessure1 = { 1, 1, 1, 1, 1, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 2, 2, 2, 3, 3, 3, 3, 4, 5, 5, 5, 5, 6, 6, 6, 6, 7, 7, 7, 7, 7, 14, 14, 14, 14, 14, 14, 14, 14, 14, 14, 14, 14, 21, 21, 21, 21, 21, 21, 21, 21, 21, 21, 21, 21, 21, 21, 21, 21, 7, 7, 7, 7, 7, 9, 9, 9, 10, 10, 10, 10, 11, 12, 12, 13, 13, 14, 14, 15, 15, 15, 15, 15, 15, 16, 16, 16, 16, 16, 17, 17, 17, 18, 18, 18, 19, 19, 20, 20, 22, 22, 23, 25, 25, 25, 25, 25, 26, 26, 28, 28, 30, 30, 30, 30, 30, 30, 30, 35, 35, 35, 35, 35, 40, 50, 50, 50, 50, 60, 60, 60, 60, 60, 70, 90, 100, 120, 140, 150, 200, 220, 260, 280, 350 };
                    // A value is drawn uniformly from the table, so values that appear more often
                    // are drawn more often. The value is only used to choose an injury through
                    // RetournerUneblessure.
                    int typeblessurerandj = tableaudeblessure1[hasard3.Next(0, tableaudeblessure1.Length)];
                    int noblessure = frmSaisiesBoutons.Blessures.RetournerUneblessure(typeblessurerandj);
                    //On modifie les jours en fonction du préparateur

                    int nomodif = 6 - preparateur;
                    double mdecimal = 100 * (nomodif / 5.0) + hasard3.Next(-30, 30);
                    //calcul du nj jour de blessure pour que l'on ne puisse pas voir de résultat infinie avec un prepa 6
                    double nrjour = (mdecimal * (frmSaisiesBoutons.Blessures.ListeBlessures[noblessure].JourMax - frmSaisiesBoutons.Blessures.ListeBlessures[noblessure].JourMini)) / 100;
                    typeblessurerandj = Convert.ToInt32(System.Math.Round(nrjour, 0));
                    typeblessurerandj += frmSaisiesBoutons.Blessures.ListeBlessures[noblessure].JourMini;
                    blessures[0] = frmSaisiesBoutons.Blessures.ListeBlessures[noblessure].id;
                    blessures[1] = typeblessurerandj;
                }//fin si blessure
            }
            catch (Exception erreur)
            {
                calculs.Erreur("Probleme vérif blessure" + erreur.Message);
            }

            // The caller gets { 0, 0 } whenever no injury was rolled.
            return blessures;
        }//fin fonction qui calcul la blessure

        //Cette fonction sert à gerer la forme (fatigue), si un joueur sera blessé ou non
        public static void GestionForme(SqlCeConnection connev)
        {
            try
            {


                // Only players attached to a team are processed. Each one moves the progress bar
                // one step.
                List<memoire_joueur> ListeJ = memoire_service.RechercherJoueursAvecEquipe();
                for (int xd = 0; xd < ListeJ.Count; xd++)
                {
                    int idj = ListeJ[xd].joueur_id;
                    int freqblessure = ListeJ[xd].cache_frequence_blessure;
                    IDbCommand command3 = new SqlCeCommand("SELECT DYN_joueur_forme.forme FROM DYN_joueur_forme WHERE DYN_joueur_forme.idj=" + idj, connev);
                    int forme = 0;
                    try
                    {
                        // If the form query fails, 80 is used as the player's form.
                        forme = Convert.ToInt32(command3.ExecuteScalar());
                    }
                    catch
                    {
                        forme = 80;
                    }
                    command3.Dispose();


                    int fatigue = 0;
                    IDbCommand command33 = new SqlCeCommand("SELECT COUNT(*) FROM DYN_joueur_fatigue WHERE DYN_joueur_fatigue.id_joueur=" + idj, connev);
                    // Rows are counted before summing because SUM over no rows returns DBNull, and
                    // converting that to int would throw.
                    if (Convert.ToInt32(command33.ExecuteScalar()) > 0)
                    {
                        IDbCommand commandfatigue = new SqlCeCommand("SELECT SUM(combien) As Som FROM DYN_joueur_fatigue WHERE DYN_joueur_fatigue.id_joueur=" + idj, connev);
                        fatigue = Convert.ToInt32(commandfatigue.ExecuteScalar());
                        commandfatigue.Dispose();
                        commandfatigue = null;
                    }
                    command33.Dispose();
                    command33 = null;


                    //on prend le niveau du preparateur et on voit si il blesse un joueur
                    int nivprepa = 0;
                    try
                    {
                        // If the staff lookup fails, the trainer level counts as 0, which means
                        // the smallest recovery and a neutral input to the injury roll.
                        IDbCommand commprepa = new SqlCeCommand("SELECT DYN_staff.preparateur_physique FROM DYN_staff WHERE DYN_staff.id_equipe=" + ListeJ[xd].team_id, connev);
                        nivprepa = Convert.ToInt32(commprepa.ExecuteScalar());
                        commprepa.Dispose();
                    }
                    catch
                    {
                        nivprepa = 0;
                    }


                    Random hasard2 = hasardForme;



                    //On enleve 4 points de forme si la fatigue d'un joueur dépasse les 35 points
                    if (fatigue > 35)
                    {
                        IDbCommand CFatigue = new SqlCeCommand("UPDATE DYN_joueur_forme SET forme=forme-4 WHERE forme>4 AND idj=" + idj, connev);
                        CFatigue.ExecuteNonQuery();
                        CFatigue.Dispose();
                    }

                    try
                    {
                        //On enleve ses points de fatigues selon leur régen et les conditions d'entrainements
                        int combienenlever = 10 + hasard2.Next(0, 5) + nivprepa;

                        // The player's rows that recovery would take to zero or below are deleted
                        // before the subtraction, so no fatigue rows of type below 3 are left at zero or
                        // negative. Injuries (type 3) are never touched here.
                        IDbCommand commandsFatigue = new SqlCeCommand("DELETE FROM DYN_joueur_fatigue WHERE ((combien<=" + combienenlever + " AND type<3) OR combien<0) AND id_joueur=" + idj, connev);
                        commandsFatigue.ExecuteNonQuery();
                        commandsFatigue.Dispose();
                        commandsFatigue = null;


                        IDbCommand commandmodifFatigue = new SqlCeCommand("UPDATE DYN_joueur_fatigue SET combien=combien-" + combienenlever + " WHERE type<3 AND id_joueur=" + idj, connev);
                        commandmodifFatigue.ExecuteNonQuery();
                        commandmodifFatigue.Dispose();
                    }
                    catch (Exception en)
                    {
                        calculs.Erreur("Pb pour enlever de la forme, gestionde la forme : " + en.Message);
                    }

                    //si un joueur est blessé
                    try
                    {
                        // blesse 1 means the player is back in training and waits for the full
                        // duration to end. Any other positive value means still injured; an injury
                        // of 20 days or less has no treatment step and ends at the full duration too.
                        if (ListeJ[xd].blesse > 0) //si blessé ? techinque pour tout prendre un seul mauvais request
                        {
                            IDbCommand commandBlessure = new SqlCeCommand("SELECT id,duree, debut_jour,type_blessure, debut_mois, debut_annee, combien FROM DYN_joueur_fatigue WHERE id_joueur=" + idj + " AND type=3", connev);
                            IDataReader myBlessureReader = commandBlessure.ExecuteReader();
                            while (myBlessureReader.Read())
                            {
                                DateTime dtdebut = new DateTime(Convert.ToInt32(myBlessureReader["debut_annee"]), Convert.ToInt32(myBlessureReader["debut_mois"]), Convert.ToInt32(myBlessureReader["debut_jour"]));
                                int duree = Convert.ToInt32(myBlessureReader["duree"]);

                                if (ListeJ[xd].blesse == 1 || duree <= 20)
                                {

                                    DateTime dtfin = dtdebut.AddDays(duree);
                                    // The injury ends once start plus duration is on or before the
                                    // game date. The row is then removed and the in-memory state
                                    // is reset to 0.
                                    if (dtfin.CompareTo(frmSaisiesBoutons.aujourdhui) <= 0) //si le joueur à assez joué
                                    {
                                        //supprimer la blessure
                                        IDbCommand commandsBlessure = new SqlCeCommand("DELETE FROM DYN_joueur_fatigue WHERE id=" + Convert.ToInt32(myBlessureReader["id"]), connev);
                                        commandsBlessure.ExecuteNonQuery();
                                        commandsBlessure.Dispose();
                                        //mettre à jour en mémoire
                                        memoire_service.UpdateBlessureJoueur(idj, 0, connev);


                                        //On insère un message pour dire que le joueur est de retour
                                        if (ListeJ[xd].team_id == frmSaisiesBoutons.equipe_id)
                                        {
                                            //Objet
                                            string sender = frmSaisiesBoutons.RM.GetString("EMAIL_PREPARATEUR");

                                            string sujet = frmSaisiesBoutons.RM.GetString("SUJET_RETOUR");
                                            
                                            // Message type 23 marks a return from injury, with the
                                            // player id in info_comple.
                                            IDbCommand retourblessure = new SqlCeCommand("INSERT INTO DYN_messages (auteur, sujet,message,date,type,info_comple,info2,info3) VALUES(@auteur, @suj, '', '" + frmSaisiesBoutons.aujourdhui.ToString(System.Globalization.CultureInfo.InvariantCulture) + "',23," + idj + ", 0,0)", connev);
                                            SqlCeParameter p1 = new SqlCeParameter("@auteur", System.Data.SqlDbType.NVarChar, 4000);
                                            p1.Value = sender;
                                            retourblessure.Parameters.Add(p1);
                                            SqlCeParameter p2 = new SqlCeParameter("@suj", System.Data.SqlDbType.NVarChar, 4000);
                                            p2.Value = sujet;
                                            retourblessure.Parameters.Add(p2);
                                            retourblessure.ExecuteNonQuery();
                                            retourblessure.Dispose();
                                        }

                                        //on insère dans l'historique le retour de blessure
                                        int ligueid = memoire_service.RechercherEquipeParId(ListeJ[xd].team_id).championnat_id;
                                        IDbCommand commhis = new SqlCeCommand("", connev);
                                        // League news type 9 records the return, with the player,
                                        // the team, the injury type and the duration.
                                        commhis.CommandText = "INSERT INTO DYN_info_ligue (ligue_id, type, date, info1, info2, info3, info4, info5, info6, info7, info8, info9) VALUES(" + ligueid + ", 9, '" + frmSaisiesBoutons.aujourdhui.ToString(System.Globalization.CultureInfo.InvariantCulture) + "', " + idj + ", " + ListeJ[xd].team_id + ", " + Convert.ToInt32(myBlessureReader["type_blessure"]) + "," + duree + ",0,0,0,0,0)";
                                        commhis.ExecuteNonQuery();
                                        commhis.Dispose();

                                    }


                                }
                                else
                                {
                                    //le joueur reçoit ses soins environ 10 jours avant la fin de sa blessure
                                    if (duree > 20)
                                    {

                                        // Treatment falls 8 to 12 days before the end. Next(-2, 3)
                                        // gives -2 to +2.
                                        int blessurenj = duree - 10 + hasard2.Next(-2, 3); // on le fait pas revenir plus tot trop souvent!

                                        DateTime dtfin = dtdebut.AddDays(blessurenj);
                                        if (dtfin.CompareTo(frmSaisiesBoutons.aujourdhui) <= 0) //si le joueur a reçu ses soins
                                        {
                                            //mettre la durée sur la moitié 
                                            int dureeblessure = Convert.ToInt32(myBlessureReader["combien"]) / 2;
                                            IDbCommand commandmodifBlessure = new SqlCeCommand("UPDATE DYN_joueur_fatigue SET combien=" + dureeblessure + " WHERE id=" + Convert.ToInt32(myBlessureReader["id"]), connev);
                                            commandmodifBlessure.ExecuteNonQuery();
                                            commandmodifBlessure.Dispose();
                                            //le mettre à 1 dans la memoire pour qu'il rentre
                                            memoire_service.UpdateBlessureJoueur(idj, 1, connev);





                                            //On insère un message pour dire que le joueur va bientot rentrer
                                            if (ListeJ[xd].team_id == frmSaisiesBoutons.equipe_id)
                                            {
                                                string sender = frmSaisiesBoutons.RM.GetString("EMAIL_PREPARATEUR");

                                                // The message type is 21 or 22, chosen at random.
                                                int typemessage = 21 + hasard2.Next(0, 2);
                                                string sujet = frmSaisiesBoutons.RM.GetString("SUJET_REPRISE");
                                                
                                                IDbCommand retourblessure = new SqlCeCommand("INSERT INTO DYN_messages (auteur, sujet,message,date,type,info_comple,info2,info3) VALUES(@auteur, @suj, '', '" + frmSaisiesBoutons.aujourdhui.ToString(System.Globalization.CultureInfo.InvariantCulture) + "'," + typemessage + "," + idj + ", 0,0)", connev);
                                                SqlCeParameter p1 = new SqlCeParameter("@auteur", System.Data.SqlDbType.NVarChar, 4000);
                                                p1.Value = sender;
                                                retourblessure.Parameters.Add(p1);
                                                SqlCeParameter p2 = new SqlCeParameter("@suj", System.Data.SqlDbType.NVarChar, 4000);
                                                p2.Value = sujet;
                                                retourblessure.Parameters.Add(p2);
                                                retourblessure.ExecuteNonQuery();
                                                retourblessure.Dispose();
                                            }
                                        }//fin if soigné
                                    }//fin si plus de 20 jours pour que le joueur ne reçoit pas l'avertissement seulement au début de sa blessure
                                }//fin si le joueur n'est pas guérie
                            }//fin des blessures trouvées
                            myBlessureReader.Dispose();
                        }//fin si le joueur est blessé
                    }
                    catch (Exception errblessur)
                    {
                        calculs.Erreur("Probleme pour reprendre l'entrainement gestion de la forme : " + errblessur.Message);
                    }

                    //50 % de chance que l'on vérifie si le joueur se blesse
                    // A player still injured (blesse 1 or 2) is not rolled: the branch above follows one injury
                    // at a time, and the end of the first would set him fit while the second stayed for ever.
                    if (ListeJ[xd].blesse == 0 && hasard2.Next(0, 2) == 0)
                    {
                        try
                        {
                            // Fatigue is summed again here because the recovery above has changed
                            // it since the first reading. Only the fatigue rows (type below 3) count:
                            // the player's own injury (type 3) is no fatigue to be injured by.
                            int fatigue2 = 0;
                            IDbCommand commandnbfatigue2 = new SqlCeCommand("SELECT COUNT(*) FROM DYN_joueur_fatigue WHERE type<3 AND id_joueur=" + idj, connev);
                            if (Convert.ToInt32(commandnbfatigue2.ExecuteScalar()) > 0)
                            {

                                IDbCommand commandfatigue2 = new SqlCeCommand("SELECT SUM(combien) FROM DYN_joueur_fatigue WHERE type<3 AND id_joueur=" + idj, connev);
                                fatigue2 = Convert.ToInt32(commandfatigue2.ExecuteScalar());
                                commandfatigue2.Dispose();
                                commandfatigue2 = null;

                            }



                            int[] blessure = calculBlessures(fatigue2, forme, nivprepa, freqblessure); //fatigue, forme, preparateur, frequence
                            if (blessure[1] > 0 && blessure[0] > 0)
                            {

                                //insérer dans l'historique
                                IDbCommand histo = new SqlCeCommand("INSERT INTO DYN_historique_blessure (idj, date, duree, type) VALUES(" + idj + ", '" + frmSaisiesBoutons.aujourdhui.ToString(System.Globalization.CultureInfo.InvariantCulture) + "'," + blessure[1] + ", " + blessure[0] + ")", connev);
                                histo.ExecuteNonQuery();




                                //modifier en mémoire
                                memoire_service.UpdateBlessureJoueur(idj, 2, connev);




                                //Insérer la blessure
                                histo.CommandText = "INSERT INTO DYN_joueur_fatigue (id_joueur, type, duree, debut_jour, debut_mois, debut_annee, combien, type_blessure) VALUES (" + idj + ", 3," + blessure[1] + ", " + frmSaisiesBoutons.aujourdhui.Day + ", " + frmSaisiesBoutons.aujourdhui.Month + ", " + frmSaisiesBoutons.aujourdhui.Year + ", 80," + blessure[0] + ")";
                                histo.ExecuteNonQuery();

                                //faire un message

                                if (ListeJ[xd].team_id == frmSaisiesBoutons.equipe_id)
                                {
                                    string sender = frmSaisiesBoutons.RM.GetString("EMAIL_PREPARATEUR");

                                    string sujet = frmSaisiesBoutons.RM.GetString("SUJET_BLESSURE");
                                    int typemessage = 19; //message pour une blessure
                                    
                                    IDbCommand commandmessageblessure = new SqlCeCommand("INSERT INTO DYN_messages (auteur, sujet,message,date,type,info_comple,info2,info3) VALUES(@auteur, @suj, '', '" + frmSaisiesBoutons.aujourdhui.ToString(System.Globalization.CultureInfo.InvariantCulture) + "'," + typemessage + "," + idj + ", " + blessure[0] + "," + blessure[1] + ")", connev);
                                    SqlCeParameter p1 = new SqlCeParameter("@auteur", System.Data.SqlDbType.NVarChar, 4000);
                                    p1.Value = sender;
                                    commandmessageblessure.Parameters.Add(p1);
                                    SqlCeParameter p2 = new SqlCeParameter("@suj", System.Data.SqlDbType.NVarChar, 4000);
                                    p2.Value = sujet;
                                    commandmessageblessure.Parameters.Add(p2);
                                    commandmessageblessure.ExecuteNonQuery();
                                    commandmessageblessure.Dispose();


                                }//fin préparer message

                                //Mettre l'histoire dans les infos de la ligue
                                int ligueid = memoire_service.RechercherEquipeParId(ListeJ[xd].team_id).championnat_id;

                                IDbCommand commhis = new SqlCeCommand("", connev);


                                commhis.CommandText = "INSERT INTO DYN_info_ligue (ligue_id, type, date, info1, info2, info3, info4, info5, info6, info7, info8, info9) VALUES(" + ligueid + ", 8, '" + frmSaisiesBoutons.aujourdhui.ToString(System.Globalization.CultureInfo.InvariantCulture) + "', " + idj + ", " + ListeJ[xd].team_id + ", " + blessure[0] + "," + blessure[1] + ",0,0,0,0,0)";
                                commhis.ExecuteNonQuery();
                                commhis.Dispose();

                                histo.Dispose();
                                histo = null;
                            }//fin si blessure supérieur à 0
                        }//fin try blessure
                        catch (Exception errb)
                        {
                            calculs.Erreur("Problème pour voir si il veut se blesser" + errb.Message);
                        }

                    }//fin si il blesse joueur


                    frmSaisiesBoutons.Avancement.Value += 1;
                    // Pumping the message loop keeps the form responsive and lets the progress bar
                    // repaint during the long loop.
                    System.Windows.Forms.Application.DoEvents();
                }




                //on enleve 4 de forme à tous les joueurs qui ont une forme > 4 et dont le dernier entrainement physique date d'au moins 5 jours
                IDbCommand command3b = new SqlCeCommand("UPDATE DYN_joueur_forme SET forme=forme-4 WHERE forme>4 AND dernier_physique<='" + frmSaisiesBoutons.aujourdhui.AddDays(-5).ToString(System.Globalization.CultureInfo.InvariantCulture) + "'", connev);
                command3b.ExecuteNonQuery();
                command3b.Dispose();
                command3b = null;



            }
            catch(Exception ec)
            {
                calculs.Erreur("Probleme dans la gestion de la forme" + ec.Message);
            }
        }//fin fonction calcul forme





        //Cette fonction sert à faire le compte en banque d'une équipe selon ses infos
        public static void FaireBanque(DateTime Dh)
        {
            try
            {
                SqlCeConnection conn = new SqlCeConnection(connexion_bdd.ConnexionString);
                conn.Open();

                // The bank entries settled belong to the previous month, so a run on 1 March
                // settles February.
                Dh = Dh.AddMonths(-1); //ca fait un changement de mois un jour trop tot donc on baisse d'un mois
                List<memoire_equipe> GrandeEquipe = memoire_service.RechercherToutesLesEquipe();
                for (int ikj = 0; ikj < GrandeEquipe.Count; ikj++)
                {
                    int idequipe = GrandeEquipe[ikj].id_equipe;

                    IDbCommand commanderecettesdepensesfait;

                    long budgetactuel = GrandeEquipe[ikj].budget;
                    commanderecettesdepensesfait = new SqlCeCommand("SELECT * FROM DYN_banque WHERE id_equipe=" + idequipe + " AND mois=" + Dh.Month + " AND annee=" + Dh.Year + " ORDER BY prix ASC", conn);

                    //recherche dans la banque
                    IDataReader myBanqueReader = commanderecettesdepensesfait.ExecuteReader();
                    int idbanque;
                    long prix;
                    while (myBanqueReader.Read()) //parcours vente tableau
                    {
                        idbanque = Convert.ToInt32(myBanqueReader["id"]);
                        prix = Convert.ToInt64(myBanqueReader["prix"]);

                        // Only entries not yet marked done are added to the budget, and every
                        // entry read is then marked done, so a rerun for the same month adds
                        // nothing twice.
                        if (Convert.ToInt32(myBanqueReader["fait"]) == 0)
                        {
                            budgetactuel += prix;
                        }

                        IDbCommand commandefait = new SqlCeCommand("UPDATE DYN_banque SET fait=1 WHERE id=" + idbanque, conn);
                        commandefait.ExecuteNonQuery();
                        commandefait.Dispose();
                    }//fin while banque
                    myBanqueReader.Dispose();

                    //on recupere l'argent du centre de formation
                    IDbCommand calculcfargent = new SqlCeCommand("SELECT argent FROM DYN_centre_formation WHERE id_equipe=" + idequipe, conn);
                    long valeurcrt = Convert.ToInt64(calculcfargent.ExecuteScalar());
                    budgetactuel -= valeurcrt / 12;

                    // Salaries are only charged when the team has players.
                    if (GrandeEquipe[ikj].Listej.Count > 0)
                    {
                        budgetactuel -= memoire_service.RechercherSalaireParEquipe(idequipe);
                    }

                    //on prend le budget
                    int saison;
                    // Seasons start in July: Dh in March 2013 reads the 2012 budget, and Dh in
                    // September 2013 reads the 2013 budget.
                    if (Dh.Month >= 7)
                    {
                        saison = Dh.Year;
                    }
                    else
                    {
                        saison = Dh.Year - 1;
                    }
                    IDbCommand commandebudget = new SqlCeCommand("SELECT * FROM DYN_budget WHERE saison=" + saison + " AND id_equipe=" + idequipe, conn);
                    IDataReader myBudgetReader = commandebudget.ExecuteReader();
                    long totalrevenu = 0;
                    while (myBudgetReader.Read())
                    {
                        // If several budget rows match, the last one read wins. With none, revenue
                        // stays 0 and the staff costs below are 0.
                        totalrevenu = Convert.ToInt64(myBudgetReader["sponsoring"]) + Convert.ToInt64(myBudgetReader["sponsoring_collectivite"]) + Convert.ToInt64(myBudgetReader["subventions"]) + Convert.ToInt64(myBudgetReader["droits_tv"]);
                    }
                    myBudgetReader.Dispose();


                    //enlever l'argent du staff
                    double cama = 0.05 * totalrevenu;
                    cama = cama / 12;
                    cama = System.Math.Round(cama, 0);
                    budgetactuel -= Convert.ToInt32(cama);



                    double camb = 0.17 * totalrevenu;
                    camb = camb / 12;
                    camb = System.Math.Round(camb, 0);
                    budgetactuel -= Convert.ToInt32(camb);




                    double camc = 0.39 * totalrevenu;
                    camc = camc / 12;
                    camc = System.Math.Round(camc, 0);
                    budgetactuel -= Convert.ToInt32(camc);



                    //on enlève les frais de la cdl
                    IDbCommand commandecdl = new SqlCeCommand("SELECT COUNT(*) FROM DYN_qualifie_coupe_europe WHERE id_equipe=" + idequipe, conn);
                    int nbfoiscdl = Convert.ToInt32(commandecdl.ExecuteScalar());
                    int sommecdl = 100000;
                    // A team listed exactly once for the European cup pays 200,000 a year. Every
                    // other count, 0 included, pays 100,000. Either way a twelfth is charged each
                    // month, for example 100,000 / 12 = 8,333.
                    if (nbfoiscdl == 1)
                    {
                        sommecdl = 200000;
                    }
                    budgetactuel -= sommecdl / 12;





                    //mise à jour du budget de l'équipe
                    IDbCommand inseretupdatebudget = new SqlCeCommand("UPDATE DYN_equipe SET budget=" + budgetactuel + " WHERE id_equipe=" + idequipe, conn);
                    inseretupdatebudget.ExecuteNonQuery();
                    inseretupdatebudget.Dispose();
                    memoire_service.MiseAJourBudgetEquipe(idequipe, budgetactuel);



                    //insérer nouveau comtpe du mois
                    DateTime moiscompte = Dh;
                    // The month's balance is filed under the month following Dh, which is the
                    // month the routine was called for.
                    moiscompte = moiscompte.AddMonths(1);
                    IDbCommand requeteinsertbql = new SqlCeCommand("INSERT INTO DYN_budget_mois (id_equipe, budget, mois, annee) VALUES(" + idequipe + ", " + budgetactuel + ", " + moiscompte.Month + ", " + moiscompte.Year + ")", conn);
                    requeteinsertbql.ExecuteNonQuery();
                    requeteinsertbql.Dispose();



                }//fin for équipe

                conn.Close();
                conn.Dispose();
            }
            catch (Exception e)
            {
                calculs.Erreur("insertion nouveau budget mois" + e.Message);
            }
        }//fin fonction faire banque
    }
}
