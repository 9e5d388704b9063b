using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

namespace FENSARA
{
	/// <summary>
	/// The screens that the window opens in panel_centre from its entries (calendar, league news,
	/// training) and the signals those screens send back through their hidden checkboxes.
	/// </summary>
	public partial class frmSaisiesBoutons : System.Windows.Forms.Form
	{
		/// <summary>News filter of info_ligue, one per news type: 1 = shown.</summary>
		public static int[] FiltreInfos = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
		/// <summary>Subject of each news type.</summary>
		public static string[] SujetsInfos = new string[10];
		/// <summary>Team clicked in a screen.</summary>
		public static int Equipei;
		/// <summary>Match clicked in a screen, to show its statistics.</summary>
		public static int Matchi;

		private calendrier_equipe show_calendrier;
		private info_ligue show_info_ligue;

		static frmSaisiesBoutons()
		{
			for (int i = 0; i < SujetsInfos.Length; i++)
				SujetsInfos[i] = RM.GetString("INFO_LIGUE_SUJET_" + i);
		}

		private void afficher_calendrier(object sender, EventArgs e)
		{
			afficher_calendrier_equipe(equipe_id);
		}

		private void afficher_calendrier_equipe(int idt)
		{
			panel_centre.Controls.Clear();
			show_calendrier = new calendrier_equipe(idt);
			show_calendrier.checkBox1.CheckedChanged += new EventHandler(calendrier_Equipe_clic);
			show_calendrier.checkBox2.CheckedChanged += new EventHandler(calendrier_Match_clic);
			panel_centre.Controls.Add(show_calendrier);
		}

		// Un nom d'équipe cliqué dans le calendrier : son calendrier
		private void calendrier_Equipe_clic(object sender, EventArgs e)
		{
			afficher_calendrier_equipe(Equipei);
		}

		// Un score cliqué dans le calendrier : les statistiques du match (DYN_stat)
		private void calendrier_Match_clic(object sender, EventArgs e)
		{
			DataGridView stats = new DataGridView();
			stats.Dock = DockStyle.Fill;
			stats.ReadOnly = true;
			stats.AllowUserToAddRows = false;
			stats.RowHeadersVisible = false;
			string[] colonnes = { "joueur_nom", "minute", "points", "tir_reussi", "tir_tente", "trois_pts_reussi", "trois_pts_tente", "lf_reussi", "lf_tente", "rebond_def", "rebond_off", "passe_decisive", "interception", "contre", "faute", "balle_perdue", "eval" };
			foreach (string c in colonnes)
				stats.Columns.Add(c, c);
			try
			{
				SqlCeConnection connev = new SqlCeConnection(connexion_bdd.ConnexionString);
				connev.Open();
				SqlCeCommand cmd = new SqlCeCommand("SELECT " + string.Join(",", colonnes) + " FROM DYN_stat, DYN_joueur WHERE DYN_stat.joueur_id=DYN_joueur.joueur_id AND match_id=@match ORDER BY DYN_stat.equipe_id, points DESC", connev);
				cmd.Parameters.AddWithValue("@match", Matchi);
				IDataReader reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					object[] ligne = new object[colonnes.Length];
					reader.GetValues(ligne);
					stats.Rows.Add(ligne);
				}
				reader.Dispose();
				connev.Close();
			}
			catch (Exception ex)
			{
				calculs.Erreur("Statistiques du match" + ex.Message);
			}
			panel_centre.Controls.Clear();
			panel_centre.Controls.Add(stats);
		}

		private void afficher_info_ligue(object sender, EventArgs e)
		{
			panel_centre.Controls.Clear();
			show_info_ligue = new info_ligue(0, 1);
			show_info_ligue.auteur_sujet.CellClick += new DataGridViewCellEventHandler(info_ligue_CellClick);
			panel_centre.Controls.Add(show_info_ligue);
		}

		// La nouvelle cliquée s'affiche comme un message : sujet, texte et date
		private void info_ligue_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
				return;
			DataGridViewRow ligne = show_info_ligue.auteur_sujet.Rows[e.RowIndex];
			try
			{
				SqlCeConnection connev = new SqlCeConnection(connexion_bdd.ConnexionString);
				connev.Open();
				SqlCeCommand cmd = new SqlCeCommand("SELECT type, date FROM DYN_info_ligue WHERE info_id=@id", connev);
				cmd.Parameters.AddWithValue("@id", ligne.Tag);
				IDataReader reader = cmd.ExecuteReader();
				if (reader.Read())
				{
					show_info_ligue.label_sujet.Text = SujetsInfos[Convert.ToInt32(reader["type"])];
					show_info_ligue.label_le.Text = Convert.ToDateTime(reader["date"]).ToShortDateString();
					show_info_ligue.linkLabel_message.Text = Convert.ToString(ligne.Cells[0].Value);
				}
				reader.Dispose();
				connev.Close();
			}
			catch (Exception ex)
			{
				calculs.Erreur("Info ligue" + ex.Message);
			}
		}

		private void afficher_entrainement(object sender, EventArgs e)
		{
			panel_centre.Controls.Clear();
			panel_centre.Controls.Add(new entrainement());
		}
	}
}
