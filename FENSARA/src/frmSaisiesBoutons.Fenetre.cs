using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.DirectX.AudioVideoPlayback;

namespace FENSARA
{
	/// <summary>
	/// The window itself: its controls, its start on the new-career screen (choose_team), the in-game
	/// window that change_design_to_game builds, and the message screen.
	/// </summary>
	public partial class frmSaisiesBoutons : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private Panel panel_gauche;
		private Panel panel_centre;
		private Panel panel1;
		private Panel Non_lu;
		private Label nb;
		private Button jour_suivant;
		public static ProgressBar Avancement;
		public static ProgressBar Avancement2;

		// La date du jeu (DYN_date)
		private int date_jour, date_mois, date_annee;
		// Jours à simuler par clic (0 = un jour, -1 = jusqu'au prochain match)
		private int NBSIMU;
		private Thread thread1, thread2;
		private choisir_equipe choose_team;
		// La base de la partie que lit l'écran de nouvelle carrière
		private string info_db;
		private messagerie show_messagerie;
		private Panel fond_composition;
		private int WIDTH = 1024, HEIGHT = 768;
		private Audio MyAudio;
		// L'historique des écrans : des noms de méthodes appelées par AppelMethode
		private int ActuelArriere;
		private string[] ArrayArriere = new string[50];
		private int Ligue_a_change, Calendrier_a_change;
		private bool EntrainementOn;

		public frmSaisiesBoutons()
		{
			InitializeComponent();
			info_db = connexion_bdd.ConnexionString;
			try
			{
				SqlCeConnection con = new SqlCeConnection(connexion_bdd.ConnexionString);
				con.Open();
				LireDate(con);
				con.Close();
			}
			catch (Exception ex)
			{
				calculs.Erreur("Lecture de la date" + ex.Message);
			}
			choose_team = new choisir_equipe(info_db);
			choose_team.Location = new Point(0, 25);
			choose_team.valider.Click += new EventHandler(valider_choix_equipe);
			panel_centre.Controls.Add(choose_team);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel_gauche = new System.Windows.Forms.Panel();
			this.panel_centre = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.Non_lu = new System.Windows.Forms.Panel();
			this.nb = new System.Windows.Forms.Label();
			this.jour_suivant = new System.Windows.Forms.Button();
			Avancement = new System.Windows.Forms.ProgressBar();
			Avancement2 = new System.Windows.Forms.ProgressBar();
			this.panel_gauche.SuspendLayout();
			this.Non_lu.SuspendLayout();
			this.SuspendLayout();
			// 
			// Avancement
			// 
			Avancement.Location = new System.Drawing.Point(25, 25);
			Avancement.Size = new System.Drawing.Size(200, 23);
			Avancement.Visible = false;
			// 
			// Avancement2
			// 
			Avancement2.Location = new System.Drawing.Point(25, 58);
			Avancement2.Size = new System.Drawing.Size(200, 23);
			Avancement2.Visible = false;
			// 
			// panel1 : les entrées des écrans du jeu
			// 
			this.panel1.Location = new System.Drawing.Point(10, 100);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(215, 400);
			this.panel1.Visible = false;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// panel_centre
			// 
			this.panel_centre.Location = new System.Drawing.Point(240, 30);
			this.panel_centre.Name = "panel_centre";
			this.panel_centre.Size = new System.Drawing.Size(545, 600);
			this.panel_centre.BackColor = System.Drawing.Color.White;
			// 
			// nb
			// 
			this.nb.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nb.BackColor = System.Drawing.Color.Transparent;
			this.nb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.nb.ForeColor = System.Drawing.Color.White;
			this.nb.Font = new System.Drawing.Font("Verdana", 15F, System.Drawing.FontStyle.Bold);
			this.nb.Click += new System.EventHandler(this.afficher_messagerie);
			this.nb.MouseEnter += new System.EventHandler(this.Non_lu_MouseEnter);
			this.nb.MouseLeave += new System.EventHandler(this.Non_lu_MouseLeave);
			// 
			// Non_lu : le badge des messages non lus
			// 
			this.Non_lu.Controls.Add(this.nb);
			this.Non_lu.Location = new System.Drawing.Point(728, 645);
			this.Non_lu.Name = "Non_lu";
			this.Non_lu.Size = new System.Drawing.Size(43, 34);
			this.Non_lu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Non_lu.Visible = false;
			this.Non_lu.Click += new System.EventHandler(this.afficher_messagerie);
			// 
			// jour_suivant
			// 
			this.jour_suivant.Location = new System.Drawing.Point(790, 642);
			this.jour_suivant.Name = "jour_suivant";
			this.jour_suivant.Size = new System.Drawing.Size(200, 40);
			this.jour_suivant.Text = "Jour suivant";
			this.jour_suivant.Visible = false;
			this.jour_suivant.Click += new System.EventHandler(this.jour_suivant_Click);
			// 
			// panel_gauche
			// 
			this.panel_gauche.BackColor = System.Drawing.Color.FromArgb(191, 199, 255);
			this.panel_gauche.Controls.Add(Avancement);
			this.panel_gauche.Controls.Add(Avancement2);
			this.panel_gauche.Controls.Add(this.panel1);
			this.panel_gauche.Controls.Add(this.panel_centre);
			this.panel_gauche.Controls.Add(this.Non_lu);
			this.panel_gauche.Controls.Add(this.jour_suivant);
			this.panel_gauche.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel_gauche.Name = "panel_gauche";
			// 
			// frmSaisiesBoutons
			// 
			this.ClientSize = new System.Drawing.Size(WIDTH, HEIGHT);
			this.Controls.Add(this.panel_gauche);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "frmSaisiesBoutons";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FENSARA";
			this.Non_lu.ResumeLayout(false);
			this.panel_gauche.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		// La date du jeu : date_jour, date_mois, date_annee et aujourdhui (à 1 h, comme jour_suivant_Click)
		private void LireDate(SqlCeConnection connev)
		{
			SqlCeCommand cmd = new SqlCeCommand("SELECT date_jour, date_mois, date_annee FROM DYN_date", connev);
			IDataReader reader = cmd.ExecuteReader();
			while (reader.Read())
			{
				date_jour = reader.GetInt32(0);
				date_mois = reader.GetInt32(1);
				date_annee = reader.GetInt32(2);
			}
			reader.Dispose();
			aujourdhui = new DateTime(date_annee, date_mois, date_jour, 1, 0, 0);
		}

		#region Passage au jeu
		private void change_design_to_game()
		{
			try
			{
				SqlCeConnection connev = new SqlCeConnection(connexion_bdd.ConnexionString);
				connev.Open();
				SqlCeCommand cmd = new SqlCeCommand("SELECT equipe_id FROM DYN_coach WHERE attribut_controle_user=1", connev);
				equipe_id = Convert.ToInt32(cmd.ExecuteScalar());
				cmd.Dispose();
				LireDate(connev);
				ChargerParams(connev);
				RemplirTableauChampionnatsAutorises(connev);
				RemplirSystemes(connev);
				MAJ_Non_lu(connev);
				// Les vues du jeu que chaque jour rafraîchit (frmSaisiesBoutons.Jour.cs), dès l'entrée dans la partie
				Calendrier_a_change = 1;
				MAJ_TOUT(connev);
				MAJ_cal_bas(connev, 0);
				connev.Close();
			}
			catch (Exception ex)
			{
				calculs.Erreur("Chargement de la partie" + ex.Message);
			}

			// Les écrans du jeu, un bouton chacun : { texte, méthode de la fenêtre qui ouvre l'écran (par AppelMethode) }.
			// Une méthode null : l'écran n'est pas encore joint à la fenêtre, son bouton reste inactif.
			List<string[]> ecrans = new List<string[]>();
			ecrans.Add(new string[] { "Messagerie", "afficher_messagerie" });
			ecrans.Add(new string[] { "Calendrier", "afficher_calendrier" });
			ecrans.Add(new string[] { "Infos de la ligue", "afficher_info_ligue" });
			if (EntrainementOn)
				ecrans.Add(new string[] { "Entraînement", "afficher_entrainement" });
			ecrans.Add(new string[] { "Transferts", "afficher_transferts" });
			ecrans.Add(new string[] { "Tactiques", "afficher_tactiques" });

			panel1.Controls.Clear();
			for (int i = 0; i < ecrans.Count; i++)
			{
				Button entree = new Button();
				entree.Text = ecrans[i][0];
				entree.Tag = ecrans[i][1];
				entree.Enabled = ecrans[i][1] != null;
				entree.Location = new Point(5, 5 + i * 45);
				entree.Size = new Size(200, 40);
				entree.Click += new EventHandler(ecran_Click);
				panel1.Controls.Add(entree);
			}
			panel_centre.Controls.Clear();
			panel1.Visible = true;
			Non_lu.Visible = true;
			jour_suivant.Visible = true;
		}

		private void ecran_Click(object sender, EventArgs e)
		{
			AppelMethode((string)((Button)sender).Tag);
		}

		// Le badge : le nombre de messages non lus et son image (comme le refait jour_suivant_Click chaque jour)
		private void MAJ_Non_lu(SqlCeConnection connev)
		{
			SqlCeCommand cmd = new SqlCeCommand("SELECT COUNT(*) FROM DYN_messages WHERE lu=0", connev);
			int nonlus = Convert.ToInt32(cmd.ExecuteScalar());
			cmd.Dispose();
			Non_lu.BackgroundImage = new Bitmap(nonlus == 0 ? "images/design/in game/lu.bmp" : "images/design/in game/non_lu.bmp");
			Non_lu.Cursor = nonlus == 0 ? Cursors.Default : Cursors.Hand;
			nb.Text = Convert.ToString(nonlus);
		}
		#endregion

		#region Messagerie
		private void afficher_messagerie(object sender, EventArgs e)
		{
			panel_centre.Controls.Clear();
			show_messagerie = new messagerie();
			show_messagerie.Location = new Point(0, 0);
			show_messagerie.Dock = DockStyle.Fill;
			show_messagerie.auteur_sujet.CellClick += new DataGridViewCellEventHandler(auteur_sujet_ItemSelectionChanged);
			panel_centre.Controls.Add(show_messagerie);
		}

		private void Non_lu_MouseEnter(object sender, EventArgs e)
		{
			nb.ForeColor = Color.Yellow;
		}

		private void Non_lu_MouseLeave(object sender, EventArgs e)
		{
			nb.ForeColor = Color.White;
		}

		// Le message cliqué est affiché (et lu) ; le badge suit
		private void auteur_sujet_ItemSelectionChanged(object sender, DataGridViewCellEventArgs e)
		{
			show_messagerie.auteur_sujet_ItemSelectionChanged(sender, e);
			try
			{
				SqlCeConnection connev = new SqlCeConnection(connexion_bdd.ConnexionString);
				connev.Open();
				MAJ_Non_lu(connev);
				connev.Close();
			}
			catch (Exception ex)
			{
				calculs.Erreur("Messages non lus" + ex.Message);
			}
		}

		// Appelle la méthode de la fenêtre qui porte ce nom, comme un clic : (sender, EventArgs)
		private void AppelMethode(string nom)
		{
			GetType().GetMethod(nom, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, new object[] { this, EventArgs.Empty });
		}

		// Appelle le gestionnaire de la messagerie qui porte ce nom (celui de la fenêtre, branché sur auteur_sujet.CellClick,
		// qui tient aussi le badge à jour) sur son premier message
		private void AppelMessagerie(string nom)
		{
			GetType().GetMethod(nom, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, new object[] { show_messagerie.auteur_sujet, new DataGridViewCellEventArgs(0, 0) });
		}

		// L'historique grandit quand ActuelArriere arrive au bout
		private void MAJArriere()
		{
			if (ActuelArriere >= ArrayArriere.Length)
				Array.Resize(ref ArrayArriere, ArrayArriere.Length * 2);
		}
		#endregion
	}
}
