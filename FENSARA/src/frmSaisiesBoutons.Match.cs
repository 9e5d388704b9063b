using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace FENSARA
{
	/// <summary>
	/// The window's side of the manager's match (lancer_match_click, depart_match): the pre-match screen and
	/// the two handlers that close the match overlay (fond_composition).
	/// </summary>
	public partial class frmSaisiesBoutons : System.Windows.Forms.Form
	{
		private prematch ShowPrematch;

		// L'écran d'avant-match est fermé : le fond du match s'en va
		private void Enlever_prematch(object sender, EventArgs e)
		{
			Controls.Remove(fond_composition);
		}

		// Le match est fini et enregistré : le fond s'en va, le classement et les écrans suivent, puis la messagerie
		// s'ouvre, comme après le match simulé de jour_suivant_Click
		private void RetourMatch(object sender, EventArgs e)
		{
			Controls.Remove(fond_composition);
			try
			{
				SqlCeConnection myConnection = new SqlCeConnection(connexion_bdd.ConnexionString);
				myConnection.Open();
				evenements.ListeClassement(myConnection, 0);
				Calendrier_a_change = 1;
				MAJ_TOUT(myConnection);
				MAJ_cal_bas(myConnection, -1);
				MAJ_Non_lu(myConnection);
				myConnection.Close();
				afficher_messagerie(this, EventArgs.Empty);
				ActuelArriere++;
				MAJArriere();
				ArrayArriere[ActuelArriere] = "afficher_messagerie_back";
				AppelMessagerie("auteur_sujet_ItemSelectionChanged");
			}
			catch (Exception ex)
			{
				calculs.Erreur("Retour du match" + ex.Message);
			}
		}
	}
}
