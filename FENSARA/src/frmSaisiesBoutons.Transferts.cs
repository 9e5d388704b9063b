using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

namespace FENSARA
{
	/// <summary>
	/// The transfers in the window: the overview (page_transfert) and, beside it, the players that the card can make an
	/// offer to; from the menu of the overview's lists or a click in that list, the card of the player (transfert,
	/// Joueuri), each in panel_centre.
	/// </summary>
	public partial class frmSaisiesBoutons
	{
		private void afficher_transferts(object sender, EventArgs e)
		{
			panel_centre.Controls.Clear();
			page_transfert show_transferts = new page_transfert();
			show_transferts.Location = new Point(0, 0);
			show_transferts.contextMenuStrip1.Items.Add(RM.GetString("TRANSFERT_VOIR_JOUEUR"), null, new EventHandler(afficher_joueur_transfert));
			TabControl onglets = new TabControl();
			onglets.Size = panel_centre.Size;
			onglets.TabPages.Add(RM.GetString("TRANSFERT_ONGLET_SUIVI"));
			onglets.TabPages[0].Controls.Add(show_transferts);
			onglets.TabPages.Add(RM.GetString("TRANSFERT_ONGLET_DISPONIBLES"));
			onglets.TabPages[1].Controls.Add(Joueurs_disponibles());
			panel_centre.Controls.Add(onglets);
		}

		// Les joueurs à qui la fiche peut faire une offre (transfert.TypeContrat 0 et 1) : les agents libres et ceux
		// dont le contrat en cours finit dans les trois mois, les siens compris. Un clic ouvre la fiche du joueur.
		private DataGridView Joueurs_disponibles()
		{
			DataGridView liste = new DataGridView();
			liste.Name = "joueurs_disponibles";
			liste.Dock = DockStyle.Fill;
			liste.ReadOnly = true;
			liste.AllowUserToAddRows = false;
			liste.RowHeadersVisible = false;
			liste.BackgroundColor = Color.White;
			liste.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			liste.Columns.Add("nom", RM.GetString("LISTE_NOM"));
			liste.Columns.Add("equipe", RM.GetString("LISTE_EQUIPE"));
			liste.Columns.Add("moyenne", RM.GetString("TRANSFERT_MOYENNE"));
			try
			{
				SqlCeConnection connev = new SqlCeConnection(connexion_bdd.ConnexionString);
				connev.Open();
				SqlCeCommand cmd = new SqlCeCommand("SELECT joueur_id, joueur_nom, joueur_prenom, moyenne, team_id, nom_court_equipe FROM DYN_joueur LEFT JOIN DYN_equipe ON DYN_equipe.id_equipe=DYN_joueur.team_id"
					+ " WHERE team_id=0 OR joueur_id IN (SELECT id_joueur FROM DYN_contrat WHERE accepte=4 AND id_equipe=DYN_joueur.team_id AND fin_annee*10000+fin_mois*100+fin_jour<=@limite) ORDER BY moyenne DESC", connev);
				cmd.Parameters.AddWithValue("@limite", gestion_contrats.DateEntier(aujourdhui.AddMonths(3)));
				IDataReader reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					string equipe = Convert.ToInt32(reader["team_id"]) == 0 ? RM.GetString("TRANSFERT_AGENT_LIBRE") : Convert.ToString(reader["nom_court_equipe"]);
					int i = liste.Rows.Add(reader["joueur_nom"] + " " + reader["joueur_prenom"], equipe, Convert.ToDouble(reader["moyenne"]).ToString("0.00"));
					liste.Rows[i].Tag = Convert.ToInt32(reader["joueur_id"]);
				}
				reader.Dispose();
				connev.Close();
			}
			catch (Exception ex)
			{
				calculs.Erreur("Joueurs disponibles" + ex.Message);
			}
			liste.CellClick += delegate(object s, DataGridViewCellEventArgs a)
			{
				if (a.RowIndex >= 0)
				{
					Joueuri = (int)liste.Rows[a.RowIndex].Tag;
					afficher_joueur_transfert(s, a);
				}
			};
			return liste;
		}

		private void afficher_joueur_transfert(object sender, EventArgs e)
		{
			panel_centre.Controls.Clear();
			transfert show_transfert = new transfert(Joueuri);
			show_transfert.Location = new Point(0, 0);
			panel_centre.Controls.Add(show_transfert);
		}
	}
}
