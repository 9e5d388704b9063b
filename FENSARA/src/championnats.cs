/*
 * Builds a league record from the current row of a data reader by copying its columns into public
 * fields. The columns creation, president and sous_ligue are each read in their own try block, so
 * a missing or unconvertible value falls back to 1960, an empty string or 0 without stopping the
 * load. Any other failure goes to the outer handler and is passed to calculs.Erreur. Fields read
 * before the failure keep their values, and the rest keep their defaults.
 */
using System;
using System.Data;

namespace FENSARA
{
    public class championnats
    {
        public int id;
        public int championnats_pays;
        public string nom_ligue = "";
        public string Abrev_champ = "";
        public string NomChamp = "";
        public int Division;
        public int creation;
        public string president = "";
        public string AbrevLogo = "";
        public int SousLigue;
        public int joue;
        public championnats(IDataReader r)
        {
             try
             {
                id = System.Convert.ToInt32(r["id"]);
                championnats_pays = System.Convert.ToInt32(r["championnat_pays"]);
                nom_ligue = System.Convert.ToString(r["nom_ligue"]);
                Abrev_champ = System.Convert.ToString(r["abreviation_championnat"]);
                NomChamp = System.Convert.ToString(r["nom_championnat"]);
                Division = System.Convert.ToInt32(r["division"]);
                try
                {
                    creation = System.Convert.ToInt32(r["creation"]);
                }
                catch
                {
                    creation = 1960;
                }
                try
                {
                    president = System.Convert.ToString(r["president"]);
                }
                catch
                {
                    president = "";
                }
                AbrevLogo = System.Convert.ToString(r["abreviation_logo"]);
                try
                {
                    SousLigue = System.Convert.ToInt32(r["sous_ligue"]);
                }
                catch
                {
                    SousLigue = 0;
                }
                joue = System.Convert.ToInt32(r["joue"]);
    
            }
            catch (Exception Ex)
            {
                calculs.Erreur(Ex.Message);
            }
        }
    }
}
