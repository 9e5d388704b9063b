using System;
using System.Data;
using System.Data.SqlServerCe;

namespace FENSARA
{
    //Les traitements de la base qui ne dépendent d'aucun écran
    class DataAccess
    {
        //Le 2 juillet : la nouvelle saison, son classement, ses budgets et l'événement qui fera son calendrier
        public static void initNouvelleSaison(SqlCeConnection connev)
        {
            try
            {
                // A season whose matches are not yet archived (the first one, whose calendar
                // the new game makes on its first day) has already begun.
                IDbCommand commandeencours = new SqlCeCommand("SELECT COUNT(*) FROM DYN_calendrier WHERE archives=0", connev);
                if (Convert.ToInt32(commandeencours.ExecuteScalar()) > 0)
                {
                    return;
                }
                int saison = frmSaisiesBoutons.aujourdhui.Year;

                // Standings start again from zero, with the leagues the teams are in after the
                // promotions and relegations of 28 June.
                IDbCommand commandeclassement = new SqlCeCommand("DELETE FROM DYN_classement", connev);
                commandeclassement.ExecuteNonQuery();
                commandeclassement.CommandText = "INSERT INTO DYN_classement (id_equipe, id_champ, victoire, defaite, points) SELECT id_equipe, championnat_id, 0, 0, 0 FROM DYN_equipe WHERE championnat_id<>44 AND championnat_id IN (SELECT id FROM DYN_championnat)";
                commandeclassement.ExecuteNonQuery();
                commandeclassement.CommandText = "UPDATE DYN_classement_divisions SET victoire=0, defaite=0, points=0";
                commandeclassement.ExecuteNonQuery();
                commandeclassement.CommandText = "DELETE FROM DYN_playoff_correspondance";
                commandeclassement.ExecuteNonQuery();
                // Every player is a year older.
                commandeclassement.CommandText = "UPDATE DYN_joueur SET age=age+1";
                commandeclassement.ExecuteNonQuery();
                commandeclassement.Dispose();

                // Each team keeps last season's revenues for the new one.
                SqlCeCommand commandebudget = new SqlCeCommand("INSERT INTO DYN_budget (saison, id_equipe, sponsoring, sponsoring_collectivite, subventions, droits_tv) SELECT @saison, id_equipe, sponsoring, sponsoring_collectivite, subventions, droits_tv FROM DYN_budget WHERE saison=@precedente AND id_equipe NOT IN (SELECT id_equipe FROM DYN_budget WHERE saison=@saison)", connev);
                commandebudget.Parameters.AddWithValue("@saison", saison);
                commandebudget.Parameters.AddWithValue("@precedente", saison - 1);
                commandebudget.ExecuteNonQuery();

                // The calendar is made tomorrow: today's events have already been read.
                DateTime demain = frmSaisiesBoutons.aujourdhui.AddDays(1);
                evenements.AjouterEvenement(connev, demain, "calendrier", 0, 0, 0, 0, 0);
            }
            catch (Exception e)
            {
                calculs.Erreur("Nouvelle saison " + e.Message);
            }
        }//fin fonction nouvelle saison
    }
}
