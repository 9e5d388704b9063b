/*
 * Recomputes the rank column of league standings. League ids are collected from
 * frmSaisiesBoutons.ClassementChamp under a lock, and their flags are cleared there. Each league's
 * teams are then read by points, wins and fewest losses, and written back as ranks 1, 2, 3 in that
 * order. The lock covers only the flag scan, so the database work runs outside it. An exception is
 * reported through calculs.Erreur and skips the leagues after it, whose flags are already cleared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

namespace FENSARA
{
    partial class evenements
    {
        //Classement des championnats : tous (tous=1) ou ceux qui ont eu un match (ClassementChamp, remis à 0)
        public static void ListeClassement(SqlCeConnection connev, int tous)
        {
            try
            {
                List<int> Ligues = new List<int>();
                lock (frmSaisiesBoutons.ClassementChamp)
                {
                    for (int i = 0; i < frmSaisiesBoutons.ClassementChamp.Length; i++)
                    {
                        if (tous == 1 || frmSaisiesBoutons.ClassementChamp[i] == 1)
                        {
                            Ligues.Add(i);
                            // Because the flag is cleared inside the lock, a league flagged again
                            // while ranks are being written is picked up by the next call.
                            frmSaisiesBoutons.ClassementChamp[i] = 0;
                        }
                    }
                }
                for (int l = 0; l < Ligues.Count; l++)
                {
                    // The competition 44 keeps its standings in DYN_classement_divisions (idt/idl)
                    string table = "DYN_classement", equipe = "id_equipe", ligue = "id_champ";
                    if (Ligues[l] == 44)
                    {
                        table = "DYN_classement_divisions"; equipe = "idt"; ligue = "idl";
                    }
                    // Teams tied on points, wins and losses have no further key, so their ranks
                    // follow whatever order the engine returns.
                    IDbCommand cmd = new SqlCeCommand("SELECT " + equipe + " FROM " + table + " WHERE " + ligue + "=@l ORDER BY points DESC, victoire DESC, defaite ASC", connev);
                    cmd.Parameters.Add(new SqlCeParameter("@l", Ligues[l]));
                    IDataReader reader = cmd.ExecuteReader();
                    List<int> Ordre = new List<int>();
                    while (reader.Read())
                    {
                        Ordre.Add(Convert.ToInt32(reader[equipe]));
                    }
                    reader.Dispose();
                    // The command is reused: @l stays at index 0 with its league value, and @r and
                    // @e are added at 1 and 2, which the loop's indexes rely on.
                    cmd.CommandText = "UPDATE " + table + " SET rang=@r WHERE " + ligue + "=@l AND " + equipe + "=@e";
                    cmd.Parameters.Add(new SqlCeParameter("@r", 0));
                    cmd.Parameters.Add(new SqlCeParameter("@e", 0));
                    // Teams read as 7, 3, 9 get rang 1, 2 and 3 respectively, with one UPDATE
                    // each.
                    for (int r = 0; r < Ordre.Count; r++)
                    {
                        ((SqlCeParameter)cmd.Parameters[1]).Value = r + 1;
                        ((SqlCeParameter)cmd.Parameters[2]).Value = Ordre[r];
                        cmd.ExecuteNonQuery();
                    }
                    cmd.Dispose();
                }
            }
            catch (Exception ex)
            {
                calculs.Erreur("Probleme classement" + ex.Message);
            }
        }
    }
}
