/*
 * Handles the three outcomes of a request to enlarge an arena. Each method opens its own
 * connection from connexion_bdd.ConnexionString. Only the accepted case changes DYN_equipe, and it
 * then hands the budget it reads back to memoire_service. Messages go through
 * gestion_contrats.EnvoyerMessage only when the team is the manager's, so a computer team's
 * refusal has no visible effect. Any exception is reported through calculs.Erreur and goes no
 * further.
 */
using System;
using System.Data.SqlServerCe;

namespace FENSARA
{
    /// <summary>
    /// Outcome of a request to enlarge a team's arena, on the day of its DYN_evenement row: refused for want of budget,
    /// done (the places are added to DYN_equipe.capacite_salle, the stands are those of arg_id10, the cost comes off the
    /// budget) or refused. The manager is told by message: 55 budget too low, 56 arena enlarged, 57 refused.
    /// </summary>
    static class SimuSalle
    {
        /// <summary>
        /// The budget is left unchanged; cout is only formatted into the message and passed as its
        /// last argument.
        /// </summary>
        public static void simuAgrandissementSalleBudgetInsufisant(int equipe, int cout)
        {
            try
            {
                SqlCeConnection connev = new SqlCeConnection(connexion_bdd.ConnexionString);
                connev.Open();
                // Computer teams get no message in any of the three cases.
                if (equipe == frmSaisiesBoutons.equipe_id)
                {
                    gestion_contrats.EnvoyerMessage(connev, "TITRE_DIRIGEANT", "SUJET_SALLE_BUDGET", String.Format(frmSaisiesBoutons.RM.GetString("MESSAGE_SALLE_BUDGET"), cout), 55, equipe, cout);
                }
                connev.Close();
            }
            catch (Exception e)
            {
                calculs.Erreur("Agrandissement salle budget " + e.Message);
            }
        }

        public static void simuAgrandissementSalleAccepte(int equipe, string tribunes, int places, int cout)
        {
            try
            {
                SqlCeConnection connev = new SqlCeConnection(connexion_bdd.ConnexionString);
                connev.Open();
                // One statement adds the places, replaces the stands and takes off the cost; for
                // example, 3000 seats with 500 more gives 3500, and a budget of 200000 with a cost
                // of 80000 leaves 120000.
                SqlCeCommand commandesalle = new SqlCeCommand("UPDATE DYN_equipe SET capacite_salle=capacite_salle+@places, tribunes_salle=@tribunes, budget=budget-@cout WHERE id_equipe=@equipe", connev);
                commandesalle.Parameters.AddWithValue("@places", places);
                commandesalle.Parameters.AddWithValue("@tribunes", tribunes);
                commandesalle.Parameters.AddWithValue("@cout", cout);
                commandesalle.Parameters.AddWithValue("@equipe", equipe);
                commandesalle.ExecuteNonQuery();
                // Reuses the command and its @equipe parameter, reading the budget after the
                // update so that memoire_service receives the stored value.
                commandesalle.CommandText = "SELECT budget FROM DYN_equipe WHERE id_equipe=@equipe";
                memoire_service.MiseAJourBudgetEquipe(equipe, Convert.ToInt64(commandesalle.ExecuteScalar()));
                commandesalle.Dispose();
                if (equipe == frmSaisiesBoutons.equipe_id)
                {
                    // Here the last argument is the number of places, whereas the budget case
                    // passes the cost.
                    gestion_contrats.EnvoyerMessage(connev, "TITRE_DIRIGEANT", "SUJET_SALLE_ACCEPTE", String.Format(frmSaisiesBoutons.RM.GetString("MESSAGE_SALLE_ACCEPTE"), places, cout), 56, equipe, places);
                }
                connev.Close();
            }
            catch (Exception e)
            {
                calculs.Erreur("Agrandissement salle " + e.Message);
            }
        }

        /// <summary>
        /// Nothing is changed, and the message's last argument is 0.
        /// </summary>
        public static void simuAgrandissementSalleRefuse(int equipe)
        {
            try
            {
                SqlCeConnection connev = new SqlCeConnection(connexion_bdd.ConnexionString);
                connev.Open();
                if (equipe == frmSaisiesBoutons.equipe_id)
                {
                    gestion_contrats.EnvoyerMessage(connev, "TITRE_DIRIGEANT", "SUJET_SALLE_REFUSE", frmSaisiesBoutons.RM.GetString("MESSAGE_SALLE_REFUSE"), 57, equipe, 0);
                }
                connev.Close();
            }
            catch (Exception e)
            {
                calculs.Erreur("Agrandissement salle refusé " + e.Message);
            }
        }
    }
}
