/*
 * Shows the pre-match screen for one match. The constructor reads the home and away team ids from
 * DYN_calendrier, and RemplirEquipe fills each side's name label and player grid. It uses the same
 * injury filter and average ordering as simulationIA.ChargerEquipe, so the five bold rows are the
 * players the engine starts. The grids come from Grille, called inside InitializeComponent. Any
 * database error goes to calculs.Erreur and leaves the screen partly filled.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

namespace FENSARA
{
	/// <summary>
	/// The pre-match screen of the manager's match: the two teams in TableLayoutPanel1 (home in column 0, away
	/// in column 7; the window puts the date in columns 1 to 6) and, under each, the players who can play
	/// (the first five start, in bold). button1..3 carry the match id in their Tag and start the match;
	/// checkBox1 closes the screen.
	/// </summary>
	public class prematch : UserControl
	{
		public TableLayoutPanel TableLayoutPanel1;
		private Label label_home;
		private Label label_away;
		private DataGridView joueurs_home;
		private DataGridView joueurs_away;
		public Button button1;
		public Button button2;
		public Button button3;
		public CheckBox checkBox1;

		public prematch(int id_match, Control.ControlCollection fenetre)
		{
			// This must run first: it creates the buttons, labels and grids that the following
			// lines and RemplirEquipe write to.
			InitializeComponent();
			// All three buttons carry the same match id, so whichever one is clicked, its handler
			// can read the match from its Tag.
			button1.Tag = id_match;
			button2.Tag = id_match;
			button3.Tag = id_match;
			button1.Text = frmSaisiesBoutons.RM.GetString("JOUER_MATCH");
			button2.Text = button1.Text;
			button3.Text = button1.Text;
			checkBox1.Text = frmSaisiesBoutons.RM.GetString("FERMER");
			try
			{
				SqlCeConnection con = new SqlCeConnection(connexion_bdd.ConnexionString);
				con.Open();
				SqlCeCommand cmd = new SqlCeCommand("SELECT equipe_home, equipe_away FROM DYN_calendrier WHERE match_id=@m", con);
				cmd.Parameters.AddWithValue("@m", id_match);
				IDataReader reader = cmd.ExecuteReader();
				// If the calendar has no row for this match, the labels and grids stay empty.
				while (reader.Read())
				{
					RemplirEquipe(con, Convert.ToInt32(reader["equipe_home"]), label_home, joueurs_home);
					RemplirEquipe(con, Convert.ToInt32(reader["equipe_away"]), label_away, joueurs_away);
				}
				reader.Dispose();
				con.Close();
			}
			catch (Exception ex)
			{
				calculs.Erreur("Avant match" + ex.Message);
			}
		}

		// Le nom de l'équipe et ses joueurs aptes, comme le moteur de match les aligne (les cinq premiers débutent)
		private void RemplirEquipe(SqlCeConnection con, int ide, Label nom, DataGridView joueurs)
		{
			SqlCeCommand cmd = new SqlCeCommand("SELECT nom_court_equipe FROM DYN_equipe WHERE id_equipe=@e", con);
			cmd.Parameters.AddWithValue("@e", ide);
			nom.Text = Convert.ToString(cmd.ExecuteScalar());
			// The same command is reused with new text. Its @e parameter still holds the team id,
			// and the scalar read has finished by now.
			cmd.CommandText = "SELECT joueur_prenom, joueur_nom, moyenne FROM DYN_joueur WHERE team_id=@e AND (blesse IS NULL OR blesse=0) ORDER BY moyenne DESC";
			IDataReader reader = cmd.ExecuteReader();
			while (reader.Read())
			{
				// Rows.Add returns the new row's index. Indices 0 to 4 are the five highest
				// averages, so the sixth player (index 5) stays in regular type. The average is
				// shown with one decimal, so 12.34 appears as "12.3".
				int i = joueurs.Rows.Add(reader["joueur_prenom"] + " " + reader["joueur_nom"], Convert.ToDouble(reader["moyenne"]).ToString("0.0"));
				if (i < 5)
					joueurs.Rows[i].DefaultCellStyle.Font = new Font(joueurs.Font, FontStyle.Bold);
			}
			reader.Dispose();
		}

		private static DataGridView Grille()
		{
			DataGridView g = new DataGridView();
			g.AllowUserToAddRows = false;
			g.AllowUserToDeleteRows = false;
			g.AllowUserToResizeRows = false;
			g.BackgroundColor = Color.White;
			g.ReadOnly = true;
			g.RowHeadersVisible = false;
			g.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			g.Columns.Add("joueur", frmSaisiesBoutons.RM.GetString("LISTE_NOM"));
			g.Columns.Add("moyenne", frmSaisiesBoutons.RM.GetString("TRANSFERT_MOYENNE"));
			// The two column widths (350 + 100) fit inside the 480-pixel grid.
			g.Columns[0].Width = 350;
			g.Columns[1].Width = 100;
			g.Size = new Size(480, 540);
			return g;
		}

		/// <summary>
		/// The middle six columns share 50 percent, about 8.33 percent each, with 25 percent on
		/// each side. The date that the window places there therefore sits between the two team
		/// names.
		/// </summary>
		private void InitializeComponent()
		{
			this.TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.label_home = new System.Windows.Forms.Label();
			this.label_away = new System.Windows.Forms.Label();
			this.joueurs_home = Grille();
			this.joueurs_away = Grille();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.TableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// TableLayoutPanel1 : domicile | la date (colonnes 1 à 6, mise par la fenêtre) | extérieur
			// 
			this.TableLayoutPanel1.ColumnCount = 8;
			for (int i = 0; i < 8; i++)
				this.TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, i == 0 || i == 7 ? 25F : 50F / 6));
			this.TableLayoutPanel1.RowCount = 1;
			this.TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.TableLayoutPanel1.Controls.Add(this.label_home, 0, 0);
			this.TableLayoutPanel1.Controls.Add(this.label_away, 7, 0);
			this.TableLayoutPanel1.BackColor = System.Drawing.Color.White;
			this.TableLayoutPanel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.TableLayoutPanel1.Location = new System.Drawing.Point(10, 10);
			this.TableLayoutPanel1.Name = "TableLayoutPanel1";
			this.TableLayoutPanel1.Size = new System.Drawing.Size(996, 60);
			this.label_home.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_home.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label_away.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_away.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// joueurs_home, joueurs_away, et sous chacune un bouton qui lance le match
			// 
			this.joueurs_home.Location = new System.Drawing.Point(10, 85);
			this.joueurs_away.Location = new System.Drawing.Point(526, 85);
			this.button1.Location = new System.Drawing.Point(150, 640);
			this.button1.Size = new System.Drawing.Size(200, 40);
			this.button2.Location = new System.Drawing.Point(666, 640);
			this.button2.Size = new System.Drawing.Size(200, 40);
			this.button3.Location = new System.Drawing.Point(408, 700);
			this.button3.Size = new System.Drawing.Size(200, 40);
			// 
			// checkBox1 : ferme l'écran
			// 
			this.checkBox1.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBox1.Location = new System.Drawing.Point(866, 700);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(140, 40);
			this.checkBox1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// prematch
			// 
			this.BackColor = System.Drawing.Color.FromArgb(191, 199, 255);
			this.Controls.Add(this.TableLayoutPanel1);
			this.Controls.Add(this.joueurs_home);
			this.Controls.Add(this.joueurs_away);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.checkBox1);
			this.Name = "prematch";
			this.Size = new System.Drawing.Size(1024, 768);
			this.TableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
