/*
 * Turns a tactics file into a stored scenario. The XML is parsed fully first. Then one row is
 * inserted into the systems database, and only after that does the game database mark the system
 * and pass its open connection to frmSaisiesBoutons.AjouterSysteme. The two connections are opened
 * one after the other, never at the same time. Any exception, from a missing file to a failed
 * insert, is reported through calculs.Erreur and stops the remaining steps, while whatever was
 * already written stays written.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Xml;

namespace FENSARA
{
    /// <summary>
    /// Makes the scenario of a new tactical system from its file tactiques/systemes/&lt;nom&gt;.xml (written by the
    /// tactics editor, children read by position): one Infos_scenarios row (systems database) for the defence the system
    /// faces, with its last ball image (information, 7th child), its shot (Fin) and its images (milliseconde 1 to
    /// maximum + 1, 38 integers each). The system is then marked scenario=1 and loaded into memory.
    /// </summary>
    static class creation_scenario
    {
        public static void Create_Scenario(int id_systeme, int defense, string nom)
        {
            try
            {
                XmlDocument fichier = new XmlDocument();
                fichier.Load("tactiques/systemes/" + nom + ".xml");
                string[] information = Enfants(fichier.SelectSingleNode("//information[@id='1']"));
                // information[6] is the 7th element child. With maximum 40, images with id 1 to 41
                // are kept and later ones are dropped.
                int maximum = Convert.ToInt32(information[6]);
                string[] fin = Enfants(fichier.SelectSingleNode("//Fin[@id='1']"));
                SortedDictionary<int, string> Images = new SortedDictionary<int, string>();
                // The SortedDictionary orders images by id whatever their order in the file, and a
                // repeated id keeps the last one read.
                foreach (XmlNode milliseconde in fichier.SelectNodes("//milliseconde"))
                {
                    // A milliseconde node without an id attribute throws here and ends the whole
                    // creation in the catch.
                    int id = Convert.ToInt32(milliseconde.Attributes["id"].Value);
                    if (id <= maximum + 1)
                    {
                        // Element children 3, 5 and 7 become the string "3,5,7".
                        Images[id] = String.Join(",", Enfants(milliseconde));
                    }
                }

                SqlCeConnection connev2 = new SqlCeConnection(connexion_bdd.ConnexionSysteme);
                connev2.Open();
                SqlCeCommand commandescenario = new SqlCeCommand("INSERT INTO Infos_scenarios (id_systeme, numero, defense, maximum, debut_x, debut_y, fin_x, fin_y, images) VALUES (@systeme, 1, @defense, @maximum, @debutx, @debuty, @finx, @finy, @images)", connev2);
                commandescenario.Parameters.AddWithValue("@systeme", id_systeme);
                commandescenario.Parameters.AddWithValue("@defense", defense);
                commandescenario.Parameters.AddWithValue("@maximum", maximum);
                // fin is read by position: the first two values are the start coordinates and the
                // next two the end ones, and fewer than four children throws an index error that
                // is caught below.
                commandescenario.Parameters.AddWithValue("@debutx", Convert.ToInt32(fin[0]));
                commandescenario.Parameters.AddWithValue("@debuty", Convert.ToInt32(fin[1]));
                commandescenario.Parameters.AddWithValue("@finx", Convert.ToInt32(fin[2]));
                commandescenario.Parameters.AddWithValue("@finy", Convert.ToInt32(fin[3]));
                // Images are separated by ';' and their values by ','. Ids 1 and 2 holding "1,2"
                // and "3,4" give "1,2;3,4", and a gap in ids leaves no empty entry.
                commandescenario.Parameters.AddWithValue("@images", String.Join(";", new List<string>(Images.Values).ToArray()));
                commandescenario.ExecuteNonQuery();
                commandescenario.Dispose();
                connev2.Close();

                SqlCeConnection connev = new SqlCeConnection(connexion_bdd.ConnexionString);
                connev.Open();
                SqlCeCommand commandesysteme = new SqlCeCommand("UPDATE DYN_systemes SET scenario=1 WHERE id=@id", connev);
                commandesysteme.Parameters.AddWithValue("@id", id_systeme);
                commandesysteme.ExecuteNonQuery();
                commandesysteme.Dispose();
                // This receives the still-open connection, so it has to run after the UPDATE and
                // before Close.
                frmSaisiesBoutons.AjouterSysteme(connev, id_systeme);
                connev.Close();
            }
            catch (Exception e)
            {
                calculs.Erreur("Création des scénarios " + e.Message);
            }
        }

        //Les valeurs des éléments enfants, dans l'ordre
        private static string[] Enfants(XmlNode noeud)
        {
            List<string> valeurs = new List<string>();
            // Only element children count, so whitespace and comments between them do not shift
            // the positions callers read by index.
            foreach (XmlNode enfant in noeud.ChildNodes)
            {
                if (enfant.NodeType == XmlNodeType.Element)
                {
                    // Trim strips the indentation around each value so that Convert.ToInt32 gets a
                    // bare number.
                    valeurs.Add(enfant.InnerText.Trim());
                }
            }
            return valeurs.ToArray();
        }
    }
}
