/*
 * Plain data holders for a game: a ball's movement and possession state, a hall's crowd figures,
 * and a contract's terms. memoire_contrat fills its fields either from the current row of an
 * IDataReader or by copying a Class_contrat, converting every column to int except the long
 * release clause. Each filling constructor wraps its work in one try block, so any failure is
 * passed to calculs.Erreur with a constructor tag and the object is still returned. balle and
 * salle only hold public fields, and balle can be zeroed for reuse through Initialise.
 */
using System;
using System.Data;
using System.Windows.Forms;
using GlacialComponents.Controls;
using Microsoft.VisualBasic.PowerPacks;

namespace FENSARA
{
    /// <summary>
    /// Mutable state of one ball: three double coefficients, plus int timing, player, side and
    /// start/reception position fields.
    /// </summary>
    public class balle
    {
        /// <summary>
        /// These three are the only double fields; every other field of balle is an int.
        /// </summary>
        public double CoeffxCarre;
        public double Coeffx;
        public double CoeffxOrdonne;
        public int DureeDeplacement;
        public int JoueurQuiRecoit;
        public int JoueurQuiALaBalle;
        public int DebutDeplacement;
        public int Home;
        public int Away;
        public int PositionXReception;
        public int PositionYReception;
        public int PositionXDebut;
        public int PositionYDebut;

        /// <summary>
        /// Sets all thirteen fields back to zero, giving the same state as a freshly constructed
        /// balle, so one instance can be reused without values left from earlier use.
        /// </summary>
        public void Initialise()
        {
            Coeffx = 0;
            CoeffxCarre = 0;
            CoeffxOrdonne = 0;
            DebutDeplacement = 0;
            DureeDeplacement = 0;
            JoueurQuiALaBalle = 0;
            JoueurQuiRecoit = 0;
            Home = 0;
            Away = 0;
            PositionXDebut = 0;
            PositionXReception = 0;
            PositionYDebut = 0;
            PositionYReception = 0;
        }
    }

    /// <summary>
    /// Crowd data for a hall; it has no methods, so callers read and write the fields directly.
    /// </summary>
    public class salle
    {
        public int CapaciteSalle;
        /// <summary>
        /// Starts at 50, as does PourcentageBruit, while CapaciteSalle and NombreSupporter start at
        /// 0.
        /// </summary>
        public int MoralSupporter = 50;
        public int NombreSupporter;
        public int PourcentageBruit = 50;
    }

    /// <summary>
    /// Flat copy of one contract's terms, loaded from a database row or from a Class_contrat.
    /// </summary>
    public class memoire_contrat
    {
        public int accepte;
        public int augmentation_annuelle;
        public int debut_annee;
        public int debut_jour;
        public int debut_mois;
        public int duree;
        public int emission_annee;
        public int emission_jour;
        public int emission_mois;
        public int fin_annee;
        public int fin_jour;
        public int fin_mois;
        public int id_equipe;
        public int liberation_non_qualification_europe;
        public int liberation_relegation;
        public int logement;
        public int prime;
        public int promesse;
        public int responsabilite;
        public int salaire;
        public int statut;
        public int victoire_championnat;
        public int victoire_coupe;
        public int voiture;
        /// <summary>
        /// The only long field, read with Convert.ToInt64, so it can hold amounts beyond the int
        /// range that every other column is limited to.
        /// </summary>
        public long clause_liberatoire;

        /// <summary>
        /// The reader must already be positioned on a row that has every named column.
        /// </summary>
        public memoire_contrat(IDataReader r)
        {
            // Fields are assigned one after another, so a throw partway through keeps the values
            // read so far and leaves the remaining fields at 0. For example, if the salaire column
            // holds DBNull, Convert.ToInt32 throws InvalidCastException and voiture through
            // liberation_relegation stay 0.
            try
            {
                id_equipe = Convert.ToInt32(r["id_equipe"]);
                duree = Convert.ToInt32(r["duree"]);
                debut_jour = Convert.ToInt32(r["debut_jour"]);
                debut_mois = Convert.ToInt32(r["debut_mois"]);
                debut_annee = Convert.ToInt32(r["debut_annee"]);
                fin_jour = Convert.ToInt32(r["fin_jour"]);
                fin_mois = Convert.ToInt32(r["fin_mois"]);
                fin_annee = Convert.ToInt32(r["fin_annee"]);
                salaire = Convert.ToInt32(r["salaire"]);
                voiture = Convert.ToInt32(r["voiture"]);
                logement = Convert.ToInt32(r["logement"]);
                statut = Convert.ToInt32(r["statut"]);
                responsabilite = Convert.ToInt32(r["responsabilite"]);
                promesse = Convert.ToInt32(r["promesse"]);
                accepte = Convert.ToInt32(r["accepte"]);
                emission_jour = Convert.ToInt32(r["emission_jour"]);
                emission_mois = Convert.ToInt32(r["emission_mois"]);
                emission_annee = Convert.ToInt32(r["emission_annee"]);
                prime = Convert.ToInt32(r["prime"]);
                victoire_championnat = Convert.ToInt32(r["victoire_championnat"]);
                victoire_coupe = Convert.ToInt32(r["victoire_coupe"]);
                liberation_non_qualification_europe =
                    Convert.ToInt32(r["liberation_non_qualification_europe"]);
                augmentation_annuelle = Convert.ToInt32(r["augmentation_annuelle"]);
                clause_liberatoire = Convert.ToInt64(r["clause_liberatoire"]);
                liberation_relegation = Convert.ToInt32(r["liberation_relegation"]);
            }
            catch (Exception exception)
            {
                // The exception is not rethrown, so the caller gets a partly filled contract with
                // no signal other than this call.
                calculs.Erreur("constructeur memoire_contrat," + exception.Message);
            }
        }

        /// <summary>
        /// Same column mapping as the constructor above, except that accepte comes from the
        /// argument and any accepte column in the row is ignored.
        /// </summary>
        public memoire_contrat(IDataReader r, int accepte)
        {
            try
            {
                id_equipe = Convert.ToInt32(r["id_equipe"]);
                duree = Convert.ToInt32(r["duree"]);
                debut_jour = Convert.ToInt32(r["debut_jour"]);
                debut_mois = Convert.ToInt32(r["debut_mois"]);
                debut_annee = Convert.ToInt32(r["debut_annee"]);
                fin_jour = Convert.ToInt32(r["fin_jour"]);
                fin_mois = Convert.ToInt32(r["fin_mois"]);
                fin_annee = Convert.ToInt32(r["fin_annee"]);
                salaire = Convert.ToInt32(r["salaire"]);
                voiture = Convert.ToInt32(r["voiture"]);
                logement = Convert.ToInt32(r["logement"]);
                statut = Convert.ToInt32(r["statut"]);
                responsabilite = Convert.ToInt32(r["responsabilite"]);
                promesse = Convert.ToInt32(r["promesse"]);
                // Uses this. because the parameter has the same name as the field.
                this.accepte = accepte;
                emission_jour = Convert.ToInt32(r["emission_jour"]);
                emission_mois = Convert.ToInt32(r["emission_mois"]);
                emission_annee = Convert.ToInt32(r["emission_annee"]);
                prime = Convert.ToInt32(r["prime"]);
                victoire_championnat = Convert.ToInt32(r["victoire_championnat"]);
                victoire_coupe = Convert.ToInt32(r["victoire_coupe"]);
                liberation_non_qualification_europe =
                    Convert.ToInt32(r["liberation_non_qualification_europe"]);
                augmentation_annuelle = Convert.ToInt32(r["augmentation_annuelle"]);
                clause_liberatoire = Convert.ToInt64(r["clause_liberatoire"]);
                liberation_relegation = Convert.ToInt32(r["liberation_relegation"]);
            }
            catch (Exception exception)
            {
                // Uses the same message prefix as the first reader constructor, so the text alone
                // does not tell which of the two failed.
                calculs.Erreur("constructeur memoire_contrat," + exception.Message);
            }
        }

        /// <summary>
        /// Leaves every field at its default of 0, for callers that set the fields themselves.
        /// </summary>
        public memoire_contrat()
        {
        }

        /// <summary>
        /// Copies the fields one by one instead of reading a row. Only the Europe release flag has
        /// a different source name.
        /// </summary>
        public memoire_contrat(Class_contrat contrat)
        {
            try
            {
                // If contrat is null, this first read throws, and the catch below reports it with
                // every field left at 0.
                id_equipe = contrat.id_equipe;
                duree = contrat.duree;
                debut_jour = contrat.debut_jour;
                debut_mois = contrat.debut_mois;
                debut_annee = contrat.debut_annee;
                fin_jour = contrat.fin_jour;
                fin_mois = contrat.fin_mois;
                fin_annee = contrat.fin_annee;
                salaire = contrat.salaire;
                voiture = contrat.voiture;
                logement = contrat.logement;
                statut = contrat.statut;
                // The Europe release flag is named liberation_europe there; the mapping has to
                // follow that name exactly.
                responsabilite = contrat.responsabilite;
                promesse = contrat.promesse;
                accepte = contrat.accepte;
                emission_jour = contrat.emission_jour;
                emission_mois = contrat.emission_mois;
                emission_annee = contrat.emission_annee;
                prime = contrat.prime;
                victoire_championnat = contrat.victoire_championnat;
                victoire_coupe = contrat.victoire_coupe;
                liberation_non_qualification_europe = contrat.liberation_europe;
                augmentation_annuelle = contrat.augmentation_annuelle;
                clause_liberatoire = contrat.clause_liberatoire;
                liberation_relegation = contrat.liberation_relegation;
            }
            catch (Exception exception)
            {
                // The "3" in the tag separates failures in this copy constructor from failures in
                // the two reader constructors.
                calculs.Erreur("constructeur memoire_contrat 3," + exception.Message);
            }
        }
    }
}
