/*
 * Runs the contract side of the game: computer teams' offers to players, each player's answer,
 * yearly pay rises, and the academy cycle of youths from intake to first contract. Every method
 * works on an open SqlCeConnection that the caller owns. The steps are joined by DYN_evenement
 * rows rather than direct calls: EnvoyerA_Contrat writes offers and PlanifierChoix books a
 * 'Choisir_contrat' event, EnvoyerA_Contrat_espoir books 'Espoir_choix' events, and a youth who
 * signs goes through EspoirToPro. Dates kept as day, month and year columns are compared in SQL
 * through DateEntier, and the public entry points report errors through calculs.Erreur instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

namespace FENSARA
{
    /// <summary>
    /// Contracts of the players (DYN_contrat) and of the academy youths (DYN_centre_formation2).
    /// DYN_contrat.accepte: 0 offer waiting for the player's answer, 1 offer accepted (signed, starts at debut_*),
    /// 2 offer refused by the player (Class_contrat set its refus), 3 offer passed over for a better one, 4 running contract.
    /// The player answers on his 'Choisir_contrat' event (arg_id = joueur_id), a youth on his 'Espoir_choix' event
    /// (arg_id = espoir_id). Messages to the manager: 50 offer accepted, 51 offer refused, 52 end of the academy year,
    /// 53 a youth signs his first contract, 54 a youth refuses it.
    /// </summary>
    static class gestion_contrats
    {
        // Délai de réponse du joueur à ses offres, en jours
        const int DelaiReponse = 7;

        // Les colonnes communes à DYN_centre_formation2 et DYN_joueur: l'espoir devient joueur avec elles
        static readonly string[] Colonnes = { "joueur_nom", "joueur_prenom", "jour_naissance", "mois_naissance", "annee_naissance", "age", "nationalite", "taille",
            "aptitude_meneur", "aptitude_arriere", "aptitude_ailier", "aptitude_interieur", "aptitude_pivot",
            "attribut_experience", "attribut_cache_regularite", "attribut_influence", "attribut_placement", "attribut_sang_froid", "attribut_collectif",
            "attribut_explosivite", "attribut_acc", "attribut_puissance", "attribut_detente", "attribut_endurance", "attribut_vitesse", "attribut_contre",
            "attribut_rebond_def", "attribut_rebond_off", "attribut_interception", "attribut_defense_ext", "attribut_defense_int", "attribut_creation_shoot",
            "attribut_tir_interieur", "attribut_penetration", "attribut_passe", "attribut_dribble", "attribut_3_points", "attribut_2_ponts", "attribut_lancer_franc",
            "cache_motivation", "cache_potentiel", "cache_frequence_blessure" };
        // Index de la première aptitude et du premier attribut dans Colonnes (26 attributs)
        const int Aptitudes = 8;
        /// <summary>
        /// Colonnes holds 42 names, so indexes 13 to 38 are the 26 attributes used for averages and
        /// yearly progress. The last three (motivation, potential, injury frequency, indexes 39 to
        /// 41) stay out of those averages and are set only at intake.
        /// </summary>
        const int Attributs = 13;

        //Chaque jour, les équipes de l'ordinateur font des offres aux joueurs libres et à ceux dont le contrat finit dans les 3 mois
        public static void EnvoyerA_Contrat(SqlCeConnection connev)
        {
            // The whole pass is one try, so an exception stops the remaining teams while offers
            // already written stay in DYN_contrat.
            try
            {
                // Date drops the time of day, so comparisons with the contract ends built from
                // columns (at midnight) are day-exact.
                DateTime aujourdhui = frmSaisiesBoutons.aujourdhui.Date;
                // Contracts whose yyyymmdd end is at or before this value count as ending soon,
                // which makes the player open to offers.
                int limite = DateEntier(aujourdhui.AddMonths(3));
                // Les contrats: signés pour la suite, en cours (leur fin), offres en attente et masse des salaires de chaque équipe
                Dictionary<int, int> Signe = new Dictionary<int, int>();
                Dictionary<int, DateTime> Fin = new Dictionary<int, DateTime>();
                List<string> Offres = new List<string>();
                Dictionary<int, long> Salaires = new Dictionary<int, long>();
                // One read fills all four collections, so pending offers (0) and signed future
                // contracts (1) weigh on a team's pay total just like running ones (4).
                SqlCeCommand commandecontrats = new SqlCeCommand("SELECT id_joueur, id_equipe, accepte, salaire, fin_jour, fin_mois, fin_annee FROM DYN_contrat WHERE accepte=0 OR accepte=1 OR accepte=4", connev);
                IDataReader myContratReader = commandecontrats.ExecuteReader();
                while (myContratReader.Read())
                {
                    int idj = Convert.ToInt32(myContratReader["id_joueur"]);
                    int ide = Convert.ToInt32(myContratReader["id_equipe"]);
                    int accepte = Convert.ToInt32(myContratReader["accepte"]);
                    // A second row of the same kind for a player overwrites the first in Signe or
                    // Fin.
                    if (accepte == 1)
                    {
                        Signe[idj] = ide;
                    }
                    else if (accepte == 4)
                    {
                        Fin[idj] = new DateTime(Convert.ToInt32(myContratReader["fin_annee"]), Convert.ToInt32(myContratReader["fin_mois"]), Convert.ToInt32(myContratReader["fin_jour"]));
                    }
                    else
                    {
                        // Pending offers are keyed by the string "team-player", which is what the
                        // Contains checks below look up.
                        Offres.Add(ide + "-" + idj);
                    }
                    if (!Salaires.ContainsKey(ide))
                    {
                        Salaires[ide] = 0;
                    }
                    // Salaries are monthly; the budget checks multiply them by 12 to compare with
                    // the yearly masse_salariale.
                    Salaires[ide] += Convert.ToInt64(myContratReader["salaire"]);
                }
                myContratReader.Dispose();

                // Chaque joueur, du meilleur au moins bon, et l'équipe où il jouera: la sienne s'il y reste, celle qu'il a signée,
                // ou 0 s'il est libre ou que son contrat finit bientôt sans suite (on peut alors l'engager)
                List<JoueurIAcontrat> Joueurs = new List<JoueurIAcontrat>();
                // These lists run parallel to Joueurs, index for index, and the ORDER BY moyenne
                // DESC makes the search below try the best players first.
                List<int> Prochaine = new List<int>();
                List<int> Ages = new List<int>();
                List<long> Valeurs = new List<long>();
                List<DateTime> Debuts = new List<DateTime>();
                SqlCeCommand commandejoueurs = new SqlCeCommand("SELECT joueur_id, team_id, age, joueur_valeur, moyenne, aptitude_meneur, aptitude_arriere, aptitude_ailier, aptitude_interieur, aptitude_pivot FROM DYN_joueur ORDER BY moyenne DESC", connev);
                IDataReader myJoueurReader = commandejoueurs.ExecuteReader();
                while (myJoueurReader.Read())
                {
                    int idj = Convert.ToInt32(myJoueurReader["joueur_id"]);
                    double moyenne = Convert.ToDouble(myJoueurReader["moyenne"]);
                    // Le statut offert est celui que sa moyenne lui donne (les seuils de Class_contrat), pour qu'il ne le refuse pas
                    int statut = 5;
                    if (moyenne > 13)
                    {
                        statut = 1;
                    }
                    else if (moyenne > 12)
                    {
                        statut = 2;
                    }
                    else if (moyenne > 11)
                    {
                        statut = 3;
                    }
                    Joueurs.Add(new JoueurIAcontrat(idj, Convert.ToInt32(myJoueurReader["aptitude_meneur"]), Convert.ToInt32(myJoueurReader["aptitude_arriere"]), Convert.ToInt32(myJoueurReader["aptitude_ailier"]), Convert.ToInt32(myJoueurReader["aptitude_interieur"]), Convert.ToInt32(myJoueurReader["aptitude_pivot"]), statut));
                    Ages.Add(Convert.ToInt32(myJoueurReader["age"]));
                    Valeurs.Add(Convert.ToInt64(myJoueurReader["joueur_valeur"]));
                    int equipe = Convert.ToInt32(myJoueurReader["team_id"]);
                    // Without a running contract to wait for, a new contract would start the next
                    // day.
                    DateTime debut = aujourdhui.AddDays(1);
                    // A player who already signed elsewhere counts for the signing team and is not
                    // open to offers. One who has a running contract ending after the limit falls
                    // in the empty branch and stays counted for his team.
                    if (Signe.ContainsKey(idj))
                    {
                        equipe = Signe[idj];
                    }
                    else if (equipe != 0 && Fin.ContainsKey(idj) && DateEntier(Fin[idj]) > limite)
                    {
                        // il reste dans son équipe
                    }
                    else
                    {
                        // le nouveau contrat commence au lendemain de la fin de l'actuel
                        if (equipe != 0 && Fin.ContainsKey(idj) && Fin[idj] >= aujourdhui)
                        {
                            // A running contract that ends inside the window pushes the start to
                            // the day after its end. One whose end has already passed leaves the
                            // start at tomorrow.
                            debut = Fin[idj].AddDays(1);
                        }
                        // Zero marks the player as open to offers. This also covers a player with
                        // a team_id but no running contract in Fin.
                        equipe = 0;
                    }
                    Prochaine.Add(equipe);
                    Debuts.Add(debut);
                }
                myJoueurReader.Dispose();

                // The manager's own team is left out; only computer teams make offers here.
                SqlCeCommand commandeequipes = new SqlCeCommand("SELECT id_equipe, masse_salariale FROM DYN_equipe WHERE id_equipe<>@equipe", connev);
                commandeequipes.Parameters.AddWithValue("@equipe", frmSaisiesBoutons.equipe_id);
                IDataReader myEquipeReader = commandeequipes.ExecuteReader();
                while (myEquipeReader.Read())
                {
                    int ide = Convert.ToInt32(myEquipeReader["id_equipe"]);
                    long masse = Convert.ToInt64(myEquipeReader["masse_salariale"]);
                    // Une étape de la barre de progression par équipe (jour_suivant_Click la compte)
                    frmSaisiesBoutons.Avancement.Value += 1;
                    System.Windows.Forms.Application.DoEvents();
                    // L'effectif de la saison qui vient (joueurs qui restent, signés, et offres en attente) et ses joueurs par poste
                    int effectif = 0;
                    // Positions are indexed meneur, arriere, ailier, interieur, pivot, the same
                    // order as AptitudesJoueur.
                    int[] postes = new int[5];
                    for (int i = 0; i < Joueurs.Count; i++)
                    {
                        // The squad of next season counts players staying or signed and also
                        // players this team already has a pending offer to, so a team does not
                        // chase more players than it needs.
                        if (Prochaine[i] == ide || Offres.Contains(ide + "-" + Joueurs[i].idj))
                        {
                            effectif++;
                            int[] apt = AptitudesJoueur(Joueurs[i]);
                            for (int p = 0; p < 5; p++)
                            {
                                // A player with aptitude 80 or more at several positions counts
                                // once at each of them.
                                if (apt[p] >= 80)
                                {
                                    postes[p]++;
                                }
                            }
                        }
                    }
                    // Une équipe complète (12 joueurs, 2 par poste) ne cherche personne
                    if (effectif >= 12 && Math.Min(Math.Min(postes[0], postes[1]), Math.Min(Math.Min(postes[2], postes[3]), postes[4])) >= 2)
                    {
                        // For example 12 players with counts {3,2,2,1,4} still search, because one
                        // position has fewer than 2.
                        continue;
                    }
                    // A team with no contract rows starts from a pay total of 0.
                    long salaires = Salaires.ContainsKey(ide) ? Salaires[ide] : 0;
                    // Les postes les moins fournis d'abord; une seule offre par équipe et par jour
                    int[] ordre = { 0, 1, 2, 3, 4 };
                    // Array.Sort orders ordre by the cloned counts, so postes keeps its values;
                    // with {3,2,2,1,4} interieur (3) comes first and pivot (4) last.
                    Array.Sort((int[])postes.Clone(), ordre);
                    // envoye ends both loops after the first offer written, so a team makes at
                    // most one offer per pass.
                    bool envoye = false;
                    for (int k = 0; k < 5 && !envoye; k++)
                    {
                        int p = ordre[k];
                        for (int i = 0; i < Joueurs.Count && !envoye; i++)
                        {
                            // Skips players who are not open to offers, are weak at this position,
                            // or already have this team's offer. It also skips any whose base
                            // monthly pay (value / 13 / 12, for example 1,560,000 gives 10,000)
                            // would push the yearly total over the budget.
                            if (Prochaine[i] != 0 || AptitudesJoueur(Joueurs[i])[p] < 80 || Offres.Contains(ide + "-" + Joueurs[i].idj) || (salaires + Valeurs[i] / 13 / 12) * 12 > masse)
                            {
                                continue;
                            }
                            // OffreIA may raise the pay above that base, so the budget is checked
                            // again on the offer it returns.
                            Class_contrat offre = OffreIA(connev, Joueurs[i], ide, masse, Ages[i], Valeurs[i], Debuts[i]);
                            // L'équipe ne dépasse pas sa masse salariale (annuelle) avec les salaires (mensuels) déjà engagés
                            if (offre.refus == 0 && (salaires + offre.salaire) * 12 <= masse)
                            {
                                EnregistrerOffre(connev, offre);
                                PlanifierChoix(connev, Joueurs[i].idj);
                                // Recording the pair stops this team from offering to the same
                                // player again in this pass.
                                Offres.Add(ide + "-" + Joueurs[i].idj);
                                envoye = true;
                            }
                        }
                    }
                }
                myEquipeReader.Dispose();
            }
            catch (Exception e)
            {
                calculs.Erreur("Envoyer contrats " + e.Message);
            }
        }//fin fonction envoyer contrats

        private static int[] AptitudesJoueur(JoueurIAcontrat j)
        {
            // The order matches the postes array, so index p means the same position in both.
            return new int[] { j.aptitude_meneur, j.aptitude_arriere, j.aptitude_ailier, j.aptitude_interieur, j.aptitude_pivot };
        }

        //L'offre d'une équipe de l'ordinateur: le salaire que vaut le joueur, monté de 10% tant que Class_contrat le trouve trop bas
        private static Class_contrat OffreIA(SqlCeConnection connev, JoueurIAcontrat joueur, int equipe, long masse, int age, long valeur, DateTime debut)
        {
            DateTime aujourdhui = frmSaisiesBoutons.aujourdhui;
            // Players under 30 get 24 months, others 12, and the end falls the day before the same
            // date duree months after the start.
            int duree = age < 30 ? 24 : 12;
            DateTime fin = debut.AddMonths(duree).AddDays(-1);
            // Teams with a budget above 2,000,000 add car and housing (both set to 1) to the
            // offer.
            int confort = masse > 2000000 ? 1 : 0;
            // Monthly pay is the value spread over 13 × 12; a value of 1,560,000 starts at 10,000.
            int salaire = Convert.ToInt32(valeur / 13 / 12);
            Class_contrat offre = new Class_contrat();
            // At most six tries. A final offer still refused for pay (refus 2) is returned as is,
            // and the caller's refus check drops it.
            for (int essai = 0; essai < 6; essai++)
            {
                offre = new Class_contrat();
                // Read against the argument order that Choisir_contrat fills from the columns,
                // this gives responsabilite and promesse 0, no bonus, 10,000 and 5,000 for winning
                // the league and the cup, a release clause equal to the value, no release terms,
                // and a 2% yearly raise only on 24-month contracts.
                offre.Create(connev, joueur.idj, equipe, duree, debut.Day, debut.Month, debut.Year, fin.Day, fin.Month, fin.Year, salaire, confort, confort, joueur.statut, 0, 0, 0,
                    aujourdhui.Day, aujourdhui.Month, aujourdhui.Year, 0, 10000, 5000, valeur, 0, 0, duree > 20 ? 2 : 0);
                if (offre.refus != 2)
                {
                    break;
                }
                // Integer growth of 10% per try: 10,000 becomes 11,000, then 12,100.
                salaire += salaire / 10;
            }
            return offre;
        }

        //Une offre (accepte 0) écrite dans DYN_contrat avec les termes de Class_contrat
        private static void EnregistrerOffre(SqlCeConnection connev, Class_contrat c)
        {
            // The offer is written with accepte 0, which is the state Choisir_contrat reads back
            // on the answer day.
            SqlCeCommand commandeoffre = new SqlCeCommand("INSERT INTO DYN_contrat (id_joueur, id_equipe, duree, debut_jour, debut_mois, debut_annee, fin_jour, fin_mois, fin_annee, salaire, voiture, logement, statut, responsabilite, promesse, accepte, emission_jour, emission_mois, emission_annee, prime, victoire_championnat, victoire_coupe, liberation_non_qualification_europe, augmentation_annuelle, clause_liberatoire, liberation_relegation) VALUES (@joueur, @equipe, @duree, @dj, @dm, @da, @fj, @fm, @fa, @salaire, @voiture, @logement, @statut, @responsabilite, @promesse, 0, @ej, @em, @ea, @prime, @championnat, @coupe, @europe, @augmentation, @clause, @relegation)", connev);
            commandeoffre.Parameters.AddWithValue("@joueur", c.id_joueur);
            commandeoffre.Parameters.AddWithValue("@equipe", c.id_equipe);
            commandeoffre.Parameters.AddWithValue("@duree", c.duree);
            commandeoffre.Parameters.AddWithValue("@dj", c.debut_jour);
            commandeoffre.Parameters.AddWithValue("@dm", c.debut_mois);
            commandeoffre.Parameters.AddWithValue("@da", c.debut_annee);
            commandeoffre.Parameters.AddWithValue("@fj", c.fin_jour);
            commandeoffre.Parameters.AddWithValue("@fm", c.fin_mois);
            commandeoffre.Parameters.AddWithValue("@fa", c.fin_annee);
            commandeoffre.Parameters.AddWithValue("@salaire", c.salaire);
            commandeoffre.Parameters.AddWithValue("@voiture", c.voiture);
            commandeoffre.Parameters.AddWithValue("@logement", c.logement);
            commandeoffre.Parameters.AddWithValue("@statut", c.statut);
            commandeoffre.Parameters.AddWithValue("@responsabilite", c.responsabilite);
            commandeoffre.Parameters.AddWithValue("@promesse", c.promesse);
            commandeoffre.Parameters.AddWithValue("@ej", c.emission_jour);
            commandeoffre.Parameters.AddWithValue("@em", c.emission_mois);
            commandeoffre.Parameters.AddWithValue("@ea", c.emission_annee);
            commandeoffre.Parameters.AddWithValue("@prime", c.prime);
            commandeoffre.Parameters.AddWithValue("@championnat", c.victoire_championnat);
            commandeoffre.Parameters.AddWithValue("@coupe", c.victoire_coupe);
            // The field liberation_europe goes to the column liberation_non_qualification_europe.
            commandeoffre.Parameters.AddWithValue("@europe", c.liberation_europe);
            commandeoffre.Parameters.AddWithValue("@augmentation", c.augmentation_annuelle);
            commandeoffre.Parameters.AddWithValue("@clause", c.clause_liberatoire);
            commandeoffre.Parameters.AddWithValue("@relegation", c.liberation_relegation);
            commandeoffre.ExecuteNonQuery();
            commandeoffre.Dispose();
        }

        //Le joueur répondra à toutes ses offres DelaiReponse jours plus tard, sauf si sa réponse est déjà prévue
        internal static void PlanifierChoix(SqlCeConnection connev, int joueur)
        {
            // Counts answer events for this player dated strictly after today. An event dated
            // today is not counted, so an offer made on the answer day gets its own event a week
            // later.
            SqlCeCommand commandeevt = new SqlCeCommand("SELECT COUNT(*) FROM DYN_evenement WHERE fonction='Choisir_contrat' AND arg_id=@joueur AND date_annee*10000+date_mois*100+date_jour>@jour", connev);
            commandeevt.Parameters.AddWithValue("@joueur", joueur);
            commandeevt.Parameters.AddWithValue("@jour", DateEntier(frmSaisiesBoutons.aujourdhui));
            // When an answer is already booked, the new offer waits and is weighed with the others
            // on that day.
            if (Convert.ToInt32(commandeevt.ExecuteScalar()) == 0)
            {
                evenements.AjouterEvenement(connev, frmSaisiesBoutons.aujourdhui.AddDays(DelaiReponse), "Choisir_contrat", joueur, 0, 0, 0, 0);
            }
            commandeevt.Dispose();
        }

        //Le jour de son événement 'Choisir_contrat', le joueur pèse chacune de ses offres avec Class_contrat et signe la meilleure
        public static void Choisir_contrat(SqlCeConnection connev, int joueur)
        {
            try
            {
                // Offres and Ids run parallel, so Ids[i] is the DYN_contrat row of Offres[i].
                List<Class_contrat> Offres = new List<Class_contrat>();
                List<int> Ids = new List<int>();
                SqlCeCommand commandeoffres = new SqlCeCommand("SELECT * FROM DYN_contrat WHERE id_joueur=@joueur AND accepte=0", connev);
                commandeoffres.Parameters.AddWithValue("@joueur", joueur);
                IDataReader myOffreReader = commandeoffres.ExecuteReader();
                while (myOffreReader.Read())
                {
                    Class_contrat offre = new Class_contrat();
                    // Each offer is rebuilt through Class_contrat so that its refus and calcul are
                    // worked out against the player again on the answer day.
                    offre.Create(connev, joueur, Convert.ToInt32(myOffreReader["id_equipe"]), Convert.ToInt32(myOffreReader["duree"]),
                        Convert.ToInt32(myOffreReader["debut_jour"]), Convert.ToInt32(myOffreReader["debut_mois"]), Convert.ToInt32(myOffreReader["debut_annee"]),
                        Convert.ToInt32(myOffreReader["fin_jour"]), Convert.ToInt32(myOffreReader["fin_mois"]), Convert.ToInt32(myOffreReader["fin_annee"]),
                        Convert.ToInt32(myOffreReader["salaire"]), Convert.ToInt32(myOffreReader["voiture"]), Convert.ToInt32(myOffreReader["logement"]),
                        Convert.ToInt32(myOffreReader["statut"]), Convert.ToInt32(myOffreReader["responsabilite"]), Convert.ToInt32(myOffreReader["promesse"]), 0,
                        Convert.ToInt32(myOffreReader["emission_jour"]), Convert.ToInt32(myOffreReader["emission_mois"]), Convert.ToInt32(myOffreReader["emission_annee"]),
                        Convert.ToInt32(myOffreReader["prime"]), Convert.ToInt32(myOffreReader["victoire_championnat"]), Convert.ToInt32(myOffreReader["victoire_coupe"]),
                        Convert.ToInt64(myOffreReader["clause_liberatoire"]), Convert.ToInt32(myOffreReader["liberation_non_qualification_europe"]),
                        Convert.ToInt32(myOffreReader["liberation_relegation"]), Convert.ToInt32(myOffreReader["augmentation_annuelle"]));
                    Offres.Add(offre);
                    // The row id is kept to update exactly this offer below.
                    Ids.Add(Convert.ToInt32(myOffreReader["id"]));
                }
                myOffreReader.Dispose();
                commandeoffres.Dispose();

                // Une offre qu'il refuse (refus 1: statut au-dessus de son niveau, 2: salaire trop bas) ne peut pas gagner,
                // même avec le plus grand calcul
                int meilleure = -1;
                // The strict > keeps the first of two equal scores. If every offer has a refus,
                // meilleure stays -1 and none is accepted.
                for (int i = 0; i < Offres.Count; i++)
                {
                    if (Offres[i].refus == 0 && (meilleure == -1 || Offres[i].calcul > Offres[meilleure].calcul))
                    {
                        meilleure = i;
                    }
                }
                // Every pending offer of the player gets an answer, so none stays at 0 after this
                // day.
                for (int i = 0; i < Offres.Count; i++)
                {
                    // An acceptable offer that lost to a better one becomes 3, and a refused one
                    // becomes 2.
                    int accepte = 3;
                    if (i == meilleure)
                    {
                        accepte = 1;
                    }
                    else if (Offres[i].refus != 0)
                    {
                        accepte = 2;
                    }
                    SqlCeCommand commandereponse = new SqlCeCommand("UPDATE DYN_contrat SET accepte=@accepte WHERE id=@id", connev);
                    commandereponse.Parameters.AddWithValue("@accepte", accepte);
                    commandereponse.Parameters.AddWithValue("@id", Ids[i]);
                    commandereponse.ExecuteNonQuery();
                    commandereponse.Dispose();
                    // Le manager apprend la réponse à sa propre offre
                    if (Offres[i].id_equipe == frmSaisiesBoutons.equipe_id)
                    {
                        if (accepte == 1)
                        {
                            EnvoyerMessage(connev, "EMAIL_AGENT", "SUJET_CONTRAT_ACCEPTE", String.Format(frmSaisiesBoutons.RM.GetString("MESSAGE_CONTRAT_ACCEPTE"), NomJoueur(connev, joueur)), 50, joueur, 0);
                        }
                        else
                        {
                            // A passed-over offer (3) also sends message 51, with refus 0 as its
                            // second info, while a real refusal carries its refus code 1 or 2.
                            EnvoyerMessage(connev, "EMAIL_AGENT", "SUJET_CONTRAT_REFUSE", String.Format(frmSaisiesBoutons.RM.GetString("MESSAGE_CONTRAT_REFUSE"), NomJoueur(connev, joueur)), 51, joueur, Offres[i].refus);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                calculs.Erreur("Choisir contrat " + e.Message);
            }
        }//fin fonction choisir contrat

        //Le 1er juillet, le salaire de chaque contrat en cours commencé avant ce jour monte de son augmentation annuelle (en %)
        public static void AugmenterSalaire(SqlCeConnection connev)
        {
            try
            {
                // Only running contracts that started before today rise; for example 10,000 at 2%
                // becomes 10,200. Contracts starting today or later keep their agreed pay.
                SqlCeCommand commandesalaire = new SqlCeCommand("UPDATE DYN_contrat SET salaire=salaire+salaire*augmentation_annuelle/100 WHERE accepte=4 AND augmentation_annuelle>0 AND debut_annee*10000+debut_mois*100+debut_jour<@jour", connev);
                commandesalaire.Parameters.AddWithValue("@jour", DateEntier(frmSaisiesBoutons.aujourdhui));
                commandesalaire.ExecuteNonQuery();
                commandesalaire.Dispose();
                // La masse salariale en mémoire (FaireBanque, VerserSalaires) suit
                memoire_service.Charger(connev);
            }
            catch (Exception e)
            {
                calculs.Erreur("Augmenter salaires " + e.Message);
            }
        }//fin fonction augmenter salaire

        //Le 15 juin, le manager apprend la fin de l'année de son centre de formation; le rapport de chaque espoir suit le lendemain
        public static void MessageEspoir(SqlCeConnection connev)
        {
            try
            {
                // Only the manager's club is read here; other clubs' youths get no report.
                SqlCeCommand commandeespoirs = new SqlCeCommand("SELECT espoir_id FROM DYN_centre_formation2 WHERE id_equipe=@equipe", connev);
                commandeespoirs.Parameters.AddWithValue("@equipe", frmSaisiesBoutons.equipe_id);
                IDataReader myEspoirReader = commandeespoirs.ExecuteReader();
                int nb = 0;
                while (myEspoirReader.Read())
                {
                    // Each youth gets his own report event for the next day, with his espoir_id as
                    // argument.
                    evenements.AjouterEvenement(connev, frmSaisiesBoutons.aujourdhui.AddDays(1), "Rapport_espoir_fin", Convert.ToInt32(myEspoirReader["espoir_id"]), 0, 0, 0, 0);
                    nb++;
                }
                myEspoirReader.Dispose();
                // No message is sent when the academy is empty. The count goes both into the text
                // and into the info column.
                if (nb > 0)
                {
                    EnvoyerMessage(connev, "EMAIL_CENTRE_FORMATION", "SUJET_FIN_FORMATION", String.Format(frmSaisiesBoutons.RM.GetString("MESSAGE_FIN_FORMATION"), nb), 52, nb, 0);
                }
            }
            catch (Exception e)
            {
                calculs.Erreur("Message espoirs " + e.Message);
            }
        }//fin fonction message espoir

        //Le 15 juin, chaque club propose un premier contrat aux espoirs de troisième année qui valent ses joueurs; chacun répondra 10 jours plus tard
        public static void EnvoyerA_Contrat_espoir(SqlCeConnection connev)
        {
            try
            {
                // All clubs' third-year youths are read here, not only the manager's.
                SqlCeCommand commandeespoirs = new SqlCeCommand("SELECT * FROM DYN_centre_formation2 WHERE annee=3", connev);
                IDataReader myEspoirReader = commandeespoirs.ExecuteReader();
                while (myEspoirReader.Read())
                {
                    double moyenne = 0;
                    // Sums the 26 attributes, indexes 13 to 38 of Colonnes.
                    for (int i = Attributs; i < Attributs + 26; i++)
                    {
                        moyenne += Convert.ToInt32(myEspoirReader[Colonnes[i]]);
                    }
                    // This average is not rounded, unlike the moyenne EspoirToPro stores.
                    moyenne = moyenne / 26;
                    // Son club le garde s'il vaut au moins le plus faible de ses joueurs moins un point, ou si son potentiel est grand
                    SqlCeCommand commandeplusfaible = new SqlCeCommand("SELECT moyenne FROM DYN_joueur WHERE team_id=@equipe ORDER BY moyenne ASC", connev);
                    commandeplusfaible.Parameters.AddWithValue("@equipe", Convert.ToInt32(myEspoirReader["id_equipe"]));
                    // With ORDER BY moyenne ASC, ExecuteScalar returns the first row, the weakest
                    // player of the club.
                    double plusfaible = Convert.ToDouble(commandeplusfaible.ExecuteScalar());
                    commandeplusfaible.Dispose();
                    // For example, with a weakest player at 10.4, a youth needs at least 9.4, or
                    // potential 15 or more. A youth who fails both gets no event and so no offer.
                    if (moyenne >= plusfaible - 1 || Convert.ToInt32(myEspoirReader["cache_potentiel"]) >= 15)
                    {
                        evenements.AjouterEvenement(connev, frmSaisiesBoutons.aujourdhui.AddDays(10), "Espoir_choix", Convert.ToInt32(myEspoirReader["espoir_id"]), 0, 0, 0, 0);
                    }
                }
                myEspoirReader.Dispose();
            }
            catch (Exception e)
            {
                calculs.Erreur("Envoyer contrats espoirs " + e.Message);
            }
        }//fin fonction envoyer contrat espoir

        //L'espoir répond à l'offre de son club: il signe (d'autant plus sûrement qu'il est motivé) et passe professionnel,
        //ou refuse et quittera le centre libre le 15 juillet
        public static void Espoir_choix(SqlCeConnection connev, int espoir_id)
        {
            try
            {
                // A new generator seeded from the clock is made on each call.
                Random hasard = new Random((int)DateTime.Now.Ticks);
                SqlCeCommand commandeespoir = new SqlCeCommand("SELECT id_equipe, joueur_nom, joueur_prenom, cache_motivation FROM DYN_centre_formation2 WHERE espoir_id=@id", connev);
                commandeespoir.Parameters.AddWithValue("@id", espoir_id);
                IDataReader myEspoirReader = commandeespoir.ExecuteReader();
                while (myEspoirReader.Read())
                {
                    int equipe = Convert.ToInt32(myEspoirReader["id_equipe"]);
                    string nom = Convert.ToString(myEspoirReader["joueur_prenom"]) + " " + Convert.ToString(myEspoirReader["joueur_nom"]);
                    // Next(0, 20) gives 0 to 19, so motivation 10 signs on 15 of the 20 values
                    // (75%), and motivation 15 or more always signs.
                    bool signe = hasard.Next(0, 20) < Convert.ToInt32(myEspoirReader["cache_motivation"]) + 5;
                    if (signe)
                    {
                        // The youth row is copied into DYN_joueur and then deleted, which is why
                        // his name was read before this call.
                        EspoirToPro(connev, espoir_id, equipe);
                    }
                    // Only the manager's club is told of the answer, and the youth's espoir_id
                    // goes into the message info.
                    if (equipe == frmSaisiesBoutons.equipe_id)
                    {
                        if (signe)
                        {
                            EnvoyerMessage(connev, "EMAIL_CENTRE_FORMATION", "SUJET_ESPOIR_SIGNE", String.Format(frmSaisiesBoutons.RM.GetString("MESSAGE_ESPOIR_SIGNE"), nom), 53, espoir_id, 0);
                        }
                        else
                        {
                            EnvoyerMessage(connev, "EMAIL_CENTRE_FORMATION", "SUJET_ESPOIR_REFUSE", String.Format(frmSaisiesBoutons.RM.GetString("MESSAGE_ESPOIR_REFUSE"), nom), 54, espoir_id, 0);
                        }
                    }
                }
                myEspoirReader.Dispose();
            }
            catch (Exception e)
            {
                calculs.Erreur("Choix espoir " + e.Message);
            }
        }//fin fonction choix espoir

        //L'espoir devient joueur (DYN_joueur) de l'équipe donnée, avec un contrat en cours de 3 ans au statut espoir (6),
        //ou joueur libre quand equipe vaut 0 (fin de sa troisième année sans contrat, le 15 juillet)
        public static void EspoirToPro(SqlCeConnection connev, int espoir_id, int equipe)
        {
            try
            {
                // The same column list is used on both sides, so DYN_joueur receives each value
                // under the same name it had in the academy.
                string colonnes = String.Join(", ", Colonnes);
                // INSERT … SELECT copies the row inside the database; team, value, average and
                // contract are added afterwards.
                SqlCeCommand commandepro = new SqlCeCommand("INSERT INTO DYN_joueur (" + colonnes + ") SELECT " + colonnes + " FROM DYN_centre_formation2 WHERE espoir_id=@id", connev);
                commandepro.Parameters.AddWithValue("@id", espoir_id);
                commandepro.ExecuteNonQuery();
                commandepro.Dispose();
                SqlCeCommand commandeid = new SqlCeCommand("SELECT joueur_id FROM DYN_joueur ORDER BY joueur_id DESC", connev);
                // The new player is taken to be the row with the highest joueur_id.
                int idj = Convert.ToInt32(commandeid.ExecuteScalar());
                commandeid.CommandText = "SELECT * FROM DYN_joueur WHERE joueur_id=" + idj;
                IDataReader dr = commandeid.ExecuteReader();
                while (dr.Read())
                {
                    double moyenne = 0;
                    for (int i = Attributs; i < Attributs + 26; i++)
                    {
                        moyenne += Convert.ToInt32(dr[Colonnes[i]]);
                    }
                    // The stored average is rounded to two decimals, the same 26 attributes as in
                    // EnvoyerA_Contrat_espoir.
                    moyenne = Math.Round(moyenne / 26d, 2);
                    // Sa valeur comme au début d'une carrière (frmSaisiesBoutons.cs)
                    int val = 13 * (int)calculs.CalculValeur(moyenne, Convert.ToInt32(dr["taille"]), (int)dr["aptitude_meneur"], (int)dr["aptitude_arriere"],
                        (int)dr["aptitude_ailier"], (int)dr["aptitude_interieur"], (int)dr["aptitude_pivot"],
                        (int)dr["attribut_3_points"], (int)dr["attribut_2_ponts"], (int)dr["attribut_lancer_franc"],
                        (int)dr["attribut_dribble"], (int)dr["attribut_passe"], (int)dr["attribut_penetration"],
                        (int)dr["attribut_tir_interieur"], (int)dr["attribut_creation_shoot"], (int)dr["attribut_defense_int"],
                        (int)dr["attribut_defense_ext"], (int)dr["attribut_interception"], (int)dr["attribut_rebond_off"],
                        (int)dr["attribut_rebond_def"], (int)dr["attribut_contre"], (int)dr["attribut_vitesse"],
                        (int)dr["attribut_endurance"], (int)dr["attribut_detente"], (int)dr["attribut_puissance"],
                        (int)dr["attribut_acc"], (int)dr["attribut_explosivite"], (int)dr["attribut_collectif"],
                        (int)dr["attribut_sang_froid"], (int)dr["attribut_placement"], (int)dr["attribut_influence"],
                        (int)dr["attribut_cache_regularite"], (int)dr["attribut_experience"], (int)dr["cache_motivation"],
                        (int)dr["cache_potentiel"], (int)dr["cache_frequence_blessure"]);
                    // The value is 13 × CalculValeur; the 13 is divided back out for the monthly
                    // pay below.
                    SqlCeCommand commandejoueur = new SqlCeCommand("UPDATE DYN_joueur SET team_id=@equipe, joueur_valeur=@valeur, moyenne=@moy, blesse=0 WHERE joueur_id=@joueur", connev);
                    commandejoueur.Parameters.AddWithValue("@equipe", equipe);
                    commandejoueur.Parameters.AddWithValue("@valeur", val);
                    commandejoueur.Parameters.AddWithValue("@moy", moyenne);
                    commandejoueur.Parameters.AddWithValue("@joueur", idj);
                    commandejoueur.ExecuteNonQuery();
                    commandejoueur.CommandText = "INSERT INTO DYN_joueur_forme (idj, forme, dernier_physique) VALUES (@joueur, 0, @date)";
                    // A fresh form row starts at 0 with today as the date of the last physical
                    // update.
                    commandejoueur.Parameters.AddWithValue("@date", frmSaisiesBoutons.aujourdhui);
                    commandejoueur.ExecuteNonQuery();
                    // A free player (equipe 0) gets no contract row.
                    if (equipe != 0)
                    {
                        DateTime debut = frmSaisiesBoutons.aujourdhui.Date;
                        // 36 months from today, ending the day before, with emission dated the
                        // same as the start.
                        DateTime fin = debut.AddMonths(36).AddDays(-1);
                        // Statut 6 and accepte 4 make it a running contract straight away, with a
                        // release clause equal to the value.
                        commandejoueur.CommandText = "INSERT INTO DYN_contrat (id_joueur, id_equipe, duree, debut_jour, debut_mois, debut_annee, fin_jour, fin_mois, fin_annee, salaire, statut, accepte, emission_jour, emission_mois, emission_annee, clause_liberatoire) VALUES (@joueur, @equipe, 36, @dj, @dm, @da, @fj, @fm, @fa, @salaire, 6, 4, @dj, @dm, @da, @valeur)";
                        commandejoueur.Parameters.AddWithValue("@dj", debut.Day);
                        commandejoueur.Parameters.AddWithValue("@dm", debut.Month);
                        commandejoueur.Parameters.AddWithValue("@da", debut.Year);
                        commandejoueur.Parameters.AddWithValue("@fj", fin.Day);
                        commandejoueur.Parameters.AddWithValue("@fm", fin.Month);
                        commandejoueur.Parameters.AddWithValue("@fa", fin.Year);
                        // For example a value of 1,560,000 gives a monthly salary of 10,000.
                        commandejoueur.Parameters.AddWithValue("@salaire", val / 13 / 12);
                        commandejoueur.ExecuteNonQuery();
                    }
                    commandejoueur.Dispose();
                }
                dr.Dispose();
                // The academy row is removed once copied, so the youth exists only in DYN_joueur
                // from here on.
                commandeid.CommandText = "DELETE FROM DYN_centre_formation2 WHERE espoir_id=" + espoir_id;
                commandeid.ExecuteNonQuery();
                commandeid.Dispose();
                // Le nouveau joueur entre dans la mémoire du jeu
                memoire_service.Charger(connev);
            }
            catch (Exception e)
            {
                calculs.Erreur("Espoir devient pro " + e.Message);
            }
        }//fin fonction espoir to pro

        //Le 15 juillet, les espoirs passent à l'année suivante (un point de plus à chaque attribut) et chaque centre de formation
        //en accueille de nouveaux: un, plus un par 150 000 de son budget, d'autant meilleurs que ce budget est grand
        public static void Generer_espoir(SqlCeConnection connev)
        {
            try
            {
                // The rise applies to every youth in DYN_centre_formation2, across all clubs.
                string progres = "annee=annee+1, age=age+1";
                for (int i = Attributs; i < Attributs + 26; i++)
                {
                    // Each of the 26 attributes gains one point, capped at 20. The hidden values
                    // (indexes 39 to 41) are left unchanged.
                    progres += ", " + Colonnes[i] + "=CASE WHEN " + Colonnes[i] + "<20 THEN " + Colonnes[i] + "+1 ELSE 20 END";
                }
                SqlCeCommand commandeannee = new SqlCeCommand("UPDATE DYN_centre_formation2 SET " + progres, connev);
                commandeannee.ExecuteNonQuery();
                commandeannee.Dispose();

                // A new generator seeded from the clock is made on each call.
                Random hasard = new Random((int)DateTime.Now.Ticks);
                // Les noms et prénoms des nouveaux sont pris parmi ceux des joueurs
                List<string> Noms = new List<string>();
                List<string> Prenoms = new List<string>();
                // First and last names are drawn separately, so new youths get mixed combinations
                // of existing players' names.
                SqlCeCommand commandenoms = new SqlCeCommand("SELECT joueur_nom, joueur_prenom FROM DYN_joueur", connev);
                IDataReader myNomReader = commandenoms.ExecuteReader();
                while (myNomReader.Read())
                {
                    Noms.Add(Convert.ToString(myNomReader["joueur_nom"]));
                    Prenoms.Add(Convert.ToString(myNomReader["joueur_prenom"]));
                }
                myNomReader.Dispose();
                commandenoms.Dispose();

                // Aptitudes (le poste à 100, ses voisins moins) et tailles de chaque poste, du meneur au pivot
                int[] voisinage = { 100, 70, 40, 20, 20 };
                // Base height by position from meneur to pivot; a random 0 to 9 cm is added.
                int[] tailles = { 180, 188, 195, 201, 206 };
                // Only clubs that have a DYN_centre_formation row get new youths, and each youth
                // takes his club's country as nationality.
                SqlCeCommand commandecentres = new SqlCeCommand("SELECT DYN_centre_formation.id_equipe, argent, pays_id FROM DYN_centre_formation, DYN_equipe WHERE DYN_equipe.id_equipe=DYN_centre_formation.id_equipe", connev);
                IDataReader myCentreReader = commandecentres.ExecuteReader();
                while (myCentreReader.Read())
                {
                    frmSaisiesBoutons.Avancement.Value += 1;
                    System.Windows.Forms.Application.DoEvents();
                    // One progress-bar step per academy, as in EnvoyerA_Contrat.
                    long argent = Convert.ToInt64(myCentreReader["argent"]);
                    // Integer division: a budget of 320,000 gives 1 + 2 = 3 new youths.
                    int nb = 1 + (int)(argent / 150000);
                    // The same 320,000 gives a base level of 5 + 3 = 8.
                    int niveau = 5 + (int)(argent / 100000);
                    for (int k = 0; k < nb; k++)
                    {
                        // Next's upper bound is exclusive, so the age is 15 or 16.
                        int age = hasard.Next(15, 17);
                        int poste = hasard.Next(0, 5);
                        object[] valeurs = new object[Colonnes.Length];
                        valeurs[0] = Noms[hasard.Next(0, Noms.Count)];
                        valeurs[1] = Prenoms[hasard.Next(0, Prenoms.Count)];
                        // Days stop at 28 so that every month gives a valid birth date.
                        valeurs[2] = hasard.Next(1, 29);
                        valeurs[3] = hasard.Next(1, 13);
                        valeurs[4] = frmSaisiesBoutons.aujourdhui.Year - age;
                        valeurs[5] = age;
                        valeurs[6] = Convert.ToInt32(myCentreReader["pays_id"]);
                        valeurs[7] = tailles[poste] + hasard.Next(0, 10);
                        for (int p = 0; p < 5; p++)
                        {
                            // Aptitude falls with distance from the chosen position; for an ailier
                            // (2) the five values are 40, 70, 100, 70, 40.
                            valeurs[Aptitudes + p] = voisinage[Math.Abs(p - poste)];
                        }
                        for (int i = Attributs; i < Colonnes.Length; i++)
                        {
                            // The loop runs to the end of Colonnes, so motivation and injury
                            // frequency also get level ±3, kept within 1 to 20; at level 8
                            // attributes lie from 5 to 11.
                            valeurs[i] = Math.Max(1, Math.Min(20, niveau + hasard.Next(-3, 4)));
                        }
                        // Index 40 is cache_potentiel, drawn from level + 3 up to 20; level 8
                        // gives 11 to 20, and a level of 17 or more always gives 20.
                        valeurs[Colonnes.Length - 2] = hasard.Next(Math.Min(20, niveau + 3), 21);
                        // Parameter names are the column names with @ in front, and annee is
                        // always 1 for a new youth.
                        SqlCeCommand commandeespoir = new SqlCeCommand("INSERT INTO DYN_centre_formation2 (id_equipe, annee, " + String.Join(", ", Colonnes) + ") VALUES (@equipe, 1, @" + String.Join(", @", Colonnes) + ")", connev);
                        commandeespoir.Parameters.AddWithValue("@equipe", Convert.ToInt32(myCentreReader["id_equipe"]));
                        for (int i = 0; i < Colonnes.Length; i++)
                        {
                            commandeespoir.Parameters.AddWithValue("@" + Colonnes[i], valeurs[i]);
                        }
                        commandeespoir.ExecuteNonQuery();
                        commandeespoir.Dispose();
                    }
                }
                myCentreReader.Dispose();
                commandecentres.Dispose();
            }
            catch (Exception e)
            {
                calculs.Erreur("Génération espoirs " + e.Message);
            }
        }//fin fonction générer espoir

        internal static string NomJoueur(SqlCeConnection connev, int joueur)
        {
            SqlCeCommand commandenom = new SqlCeCommand("SELECT joueur_prenom, joueur_nom FROM DYN_joueur WHERE joueur_id=@joueur", connev);
            commandenom.Parameters.AddWithValue("@joueur", joueur);
            IDataReader dr = commandenom.ExecuteReader();
            string nom = "";
            while (dr.Read())
            {
                nom = Convert.ToString(dr["joueur_prenom"]) + " " + Convert.ToString(dr["joueur_nom"]);
            }
            dr.Dispose();
            commandenom.Dispose();
            // Returns an empty string when no player has this id.
            return nom;
        }

        //Une date en entier aaaammjj, pour comparer en SQL les dates rangées en jour, mois, année
        internal static int DateEntier(DateTime d)
        {
            // Month and day take the low four digits (at most 1231), so ordering these integers
            // orders the dates, in C# or in the SQL that builds the same expression from columns.
            return d.Year * 10000 + d.Month * 100 + d.Day;
        }

        //Un message au manager (DYN_messages); auteur et sujet sont des clés de frmSaisiesBoutons.RM
        internal static void EnvoyerMessage(SqlCeConnection connev, string auteur, string sujet, string message, int type, int info, int info2)
        {
            // Author and subject are translated from resource keys here, while the message text
            // arrives already formatted. info3 is always written as 0.
            SqlCeCommand commandemessage = new SqlCeCommand("INSERT INTO DYN_messages (auteur, sujet, message, date, type, info_comple, info2, info3) VALUES (@auteur, @suj, @message, @date, @type, @info, @info2, 0)", connev);
            commandemessage.Parameters.AddWithValue("@auteur", frmSaisiesBoutons.RM.GetString(auteur));
            commandemessage.Parameters.AddWithValue("@suj", frmSaisiesBoutons.RM.GetString(sujet));
            commandemessage.Parameters.AddWithValue("@message", message);
            commandemessage.Parameters.AddWithValue("@date", frmSaisiesBoutons.aujourdhui);
            commandemessage.Parameters.AddWithValue("@type", type);
            commandemessage.Parameters.AddWithValue("@info", info);
            commandemessage.Parameters.AddWithValue("@info2", info2);
            commandemessage.ExecuteNonQuery();
            commandemessage.Dispose();
        }
    }
}
