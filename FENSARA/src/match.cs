using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

namespace FENSARA
{
	/// <summary>
	/// The manager's match played live: the match engine (simulationIA) plays it possession by possession while
	/// timer1 runs the clock shown (Vitesse milliseconds of play per millisecond); the score, the quarter, the
	/// players on court and the comments kept in the engine's score appear when the clock reaches them.
	/// The manager may call a time-out while he has one left (score.TempsmortHome / TempsmortAway): TempsMort
	/// opens over the match, in the window, and the match goes on once its checkBox1 is checked.
	/// At the end the result is saved (MAJResultat) and button_fin checks checkBox1, which gives the window back.
	/// </summary>
	public class match : UserControl
	{
		public CheckBox checkBox1;
		private Label label_home;
		private Label label_away;
		private Label label_score_home;
		private Label label_score_away;
		private Label label_quart;
		private Label label_temps;
		private Label label_info_home;
		private Label label_info_away;
		private DataGridView joueurs_home;
		private DataGridView joueurs_away;
		private ListBox commentaires;
		private Button button_tm;
		private Button button_fin;
		private Timer timer1;
		private System.ComponentModel.IContainer components = null;

		public simulationIA Sim;
		public info_match Info;
		/// <summary>Millisecondes de jeu par milliseconde du timer.</summary>
		public int Vitesse = 20;
		/// <summary>Le temps de jeu affiché, en millisecondes depuis le début du match.</summary>
		public int TempsAffiche;
		private TempsMort Tm;
		private Control.ControlCollection Fenetre;
		private int Decalage;
		// Après chaque possession : temps écoulé, score et fautes des deux équipes
		private List<int[]> Etats = new List<int[]>();
		private const int Prolongation = 300000;

		public match(int id_match, Control.ControlCollection fenetre, int decalage)
		{
			InitializeComponent();
			Fenetre = fenetre;
			Decalage = decalage;
			button_tm.Text = frmSaisiesBoutons.RM.GetString("TEMPS_MORT");
			button_fin.Text = frmSaisiesBoutons.RM.GetString("QUITTER_MATCH");
			try
			{
				SqlCeConnection con = new SqlCeConnection(connexion_bdd.ConnexionString);
				con.Open();
				// Les règles de la ligue (une coupe garde 10 minutes et 5 fautes), comme SimulationNormale
				int quart_max = 10;
				int faute_max = 5;
				SqlCeCommand cmd = new SqlCeCommand("SELECT r.quart_temps, r.faute_max FROM DYN_regles r, DYN_calendrier c WHERE c.match_id=@m AND c.coupe=0 AND r.ligue_id=c.competition_id", con);
				cmd.Parameters.AddWithValue("@m", id_match);
				IDataReader regles = cmd.ExecuteReader();
				while (regles.Read())
				{
					quart_max = Convert.ToInt32(regles["quart_temps"]);
					faute_max = Convert.ToInt32(regles["faute_max"]);
				}
				regles.Dispose();
				Sim = new simulationIA(id_match, con, quart_max, faute_max);
				Info = new info_match(Sim.Score, Sim.T);
				Sim.Score.UserId = Sim.T[0].Id == frmSaisiesBoutons.equipe_id ? 0 : 1;
				cmd.CommandText = "SELECT nom_court_equipe FROM DYN_equipe WHERE id_equipe=@m";
				cmd.Parameters[0].Value = Sim.T[0].Id;
				label_home.Text = Convert.ToString(cmd.ExecuteScalar());
				cmd.Parameters[0].Value = Sim.T[1].Id;
				label_away.Text = Convert.ToString(cmd.ExecuteScalar());
				con.Close();
				Afficher();
				timer1.Start();
			}
			catch (Exception ex)
			{
				calculs.Erreur("Chargement du match" + ex.Message);
			}
		}

		// Le moteur joue jusqu'à être en avance sur l'horloge affichée ; la fin du match s'affiche quand l'horloge y arrive
		private void timer1_Tick(object sender, EventArgs e)
		{
			try
			{
				TempsAffiche += timer1.Interval * Vitesse;
				bool enCours = true;
				while (enCours && Sim.Score.TempsEcoule <= TempsAffiche)
				{
					enCours = Sim.JouerPossession();
					Etats.Add(new int[] { Sim.Score.TempsEcoule, Sim.Score.ScoreHome, Sim.Score.ScoreAway, Sim.Score.FauteHome, Sim.Score.FauteAway });
				}
				if (Sim.Score.TempsEcoule <= TempsAffiche)
				{
					TempsAffiche = Sim.Score.TempsEcoule;
					Afficher();
					Finir();
					return;
				}
				Afficher();
			}
			catch (Exception ex)
			{
				timer1.Stop();
				calculs.Erreur("Probleme pendant le match" + ex.Message);
			}
		}

		private void Afficher()
		{
			int[] etat = new int[5];
			for (int i = Etats.Count - 1; i >= 0; i--)
			{
				if (Etats[i][0] <= TempsAffiche)
				{
					etat = Etats[i];
					break;
				}
			}
			label_score_home.Text = etat[1].ToString();
			label_score_away.Text = etat[2].ToString();
			label_info_home.Text = string.Format(frmSaisiesBoutons.RM.GetString("INFO_EQUIPE_MATCH"), Sim.Score.TempsmortHome, etat[3]);
			label_info_away.Text = string.Format(frmSaisiesBoutons.RM.GetString("INFO_EQUIPE_MATCH"), Sim.Score.TempsmortAway, etat[4]);
			int reste;
			label_quart.Text = Quart(TempsAffiche, out reste);
			label_temps.Text = Horloge(reste);
			// Les commentaires que l'horloge a atteints, le dernier en haut
			while (Sim.Score.CommentaireIdAffiche < Sim.Score.LastCommentaire && Sim.Score.CommentaireTime[Sim.Score.CommentaireIdAffiche] <= TempsAffiche)
			{
				Quart(Sim.Score.CommentaireTime[Sim.Score.CommentaireIdAffiche], out reste);
				commentaires.Items.Insert(0, Horloge(reste) + "  " + Sim.Score.ListeCommentaire[Sim.Score.CommentaireIdAffiche]);
				Sim.Score.CommentaireIdAffiche++;
			}
			AfficherJoueurs(Sim.T[0], joueurs_home);
			AfficherJoueurs(Sim.T[1], joueurs_away);
		}

		// Le quart-temps (après le quatrième, la prolongation de 5 minutes) au temps de jeu donné, et ce qu'il lui reste
		private string Quart(int temps, out int reste)
		{
			int t = Math.Max(0, temps - 1);
			int reglementaire = 4 * Sim.Score.QuartTempsTime;
			if (t < reglementaire)
			{
				int q = t / Sim.Score.QuartTempsTime + 1;
				reste = q * Sim.Score.QuartTempsTime - temps;
				return string.Format(frmSaisiesBoutons.RM.GetString("QUART"), q);
			}
			int p = (t - reglementaire) / Prolongation + 1;
			reste = reglementaire + p * Prolongation - temps;
			return string.Format(frmSaisiesBoutons.RM.GetString("PROLONGATION"), p);
		}

		// Les cinq joueurs sur le terrain
		private static void AfficherJoueurs(equipe_match equipe, DataGridView joueurs)
		{
			joueurs.Rows.Clear();
			for (int k = 0; k < 5 && k < equipe.NbJoueurs; k++)
			{
				joueur_match p = equipe.j[k];
				joueurs.Rows.Add(p.Nom, p.Stat.Points, p.Stat.Faute, p.Fatigue, p.Mental);
			}
		}

		private static string Horloge(int ms)
		{
			int s = Math.Max(0, ms) / 1000;
			return (s / 60).ToString("00") + ":" + (s % 60).ToString("00");
		}

		// Fin du match : le résultat, les statistiques des joueurs et le classement (la ligue marquée comme par SimulerMatch)
		private void Finir()
		{
			timer1.Stop();
			button_tm.Enabled = false;
			try
			{
				SqlCeConnection con = new SqlCeConnection(connexion_bdd.ConnexionString);
				con.Open();
				Sim.MAJResultat(con);
				con.Close();
				if (Sim.Score.Coupe == 0)
				{
					lock (frmSaisiesBoutons.ClassementChamp)
					{
						frmSaisiesBoutons.ClassementChamp[Sim.Score.Competitionid] = 1;
					}
				}
			}
			catch (Exception ex)
			{
				calculs.Erreur("Fin du match" + ex.Message);
			}
			button_fin.Enabled = true;
		}

		// Temps mort du manager, s'il lui en reste : pris à la fin de la possession en cours
		private void button_tm_Click(object sender, EventArgs e)
		{
			if (Tm != null || Sim.Score.MatchFin == 1)
				return;
			if (Sim.Score.UserId == 0 && Sim.Score.TempsmortHome > 0)
				Sim.Score.TempsmortHome--;
			else if (Sim.Score.UserId == 1 && Sim.Score.TempsmortAway > 0)
				Sim.Score.TempsmortAway--;
			else
				return;
			timer1.Stop();
			TempsAffiche = Sim.Score.TempsEcoule;
			Afficher();
			Sim.Score.TempsMortDemande = Sim.Score.UserId;
			Sim.Score.TempsMortOk = 0;
			Tm = new TempsMort(1, Info);
			Tm.checkBox1.CheckedChanged += new EventHandler(FinTempsMort);
			Fenetre.Add(Tm);
			// En bas du match, sur les commentaires
			Tm.Location = new Point(Decalage + 4, Bottom - Tm.Height);
			Tm.BringToFront();
			Tm.ActiverTm();
		}

		private void FinTempsMort(object sender, EventArgs e)
		{
			Tm.timer4.Enabled = false;
			Fenetre.Remove(Tm);
			Tm = null;
			Sim.Score.TempsMortOk = 1;
			Sim.Score.TempsMortDemande = -1;
			Afficher();
			timer1.Start();
		}

		private void button_fin_Click(object sender, EventArgs e)
		{
			checkBox1.Checked = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private static DataGridView Grille(string nom)
		{
			DataGridView g = new DataGridView();
			g.AllowUserToAddRows = false;
			g.AllowUserToDeleteRows = false;
			g.AllowUserToResizeRows = false;
			g.BackgroundColor = Color.White;
			g.Name = nom;
			g.ReadOnly = true;
			g.RowHeadersVisible = false;
			g.Columns.Add("joueur", frmSaisiesBoutons.RM.GetString("LISTE_NOM"));
			g.Columns.Add("points", frmSaisiesBoutons.RM.GetString("POINTS"));
			g.Columns.Add("fautes", frmSaisiesBoutons.RM.GetString("FAUTES"));
			g.Columns.Add("forme", frmSaisiesBoutons.RM.GetString("FORME"));
			g.Columns.Add("mental", frmSaisiesBoutons.RM.GetString("MENTAL"));
			g.Columns[0].Width = 210;
			for (int i = 1; i < 5; i++)
				g.Columns[i].Width = 65;
			g.Size = new Size(490, 150);
			return g;
		}

		private static Label Texte(string nom, float taille, int x, int y, int largeur, int hauteur)
		{
			Label l = new Label();
			l.Font = new Font("Microsoft Sans Serif", taille, FontStyle.Bold);
			l.Location = new Point(x, y);
			l.Name = nom;
			l.Size = new Size(largeur, hauteur);
			l.TextAlign = ContentAlignment.MiddleCenter;
			return l;
		}

		private void InitializeComponent()
		{
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.label_home = Texte("label_home", 16F, 10, 10, 300, 40);
			this.label_score_home = Texte("label_score_home", 32F, 320, 5, 110, 60);
			this.label_quart = Texte("label_quart", 12F, 433, 5, 150, 25);
			this.label_temps = Texte("label_temps", 24F, 433, 30, 150, 40);
			this.label_score_away = Texte("label_score_away", 32F, 586, 5, 110, 60);
			this.label_away = Texte("label_away", 16F, 706, 10, 300, 40);
			this.label_info_home = Texte("label_info_home", 9F, 10, 55, 300, 20);
			this.label_info_away = Texte("label_info_away", 9F, 706, 55, 300, 20);
			this.joueurs_home = Grille("joueurs_home");
			this.joueurs_away = Grille("joueurs_away");
			this.commentaires = new System.Windows.Forms.ListBox();
			this.button_tm = new System.Windows.Forms.Button();
			this.button_fin = new System.Windows.Forms.Button();
			this.components = new System.ComponentModel.Container();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// checkBox1 : la fin du match, que la fenêtre attend
			// 
			this.checkBox1.Location = new System.Drawing.Point(933, 80);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Visible = false;
			// 
			// joueurs_home, joueurs_away : les joueurs sur le terrain ; commentaires : le match
			// 
			this.joueurs_home.Location = new System.Drawing.Point(10, 90);
			this.joueurs_away.Location = new System.Drawing.Point(516, 90);
			this.commentaires.Location = new System.Drawing.Point(10, 255);
			this.commentaires.Name = "commentaires";
			this.commentaires.Size = new System.Drawing.Size(996, 430);
			// 
			// button_tm, button_fin
			// 
			this.button_tm.Location = new System.Drawing.Point(10, 705);
			this.button_tm.Name = "button_tm";
			this.button_tm.Size = new System.Drawing.Size(200, 40);
			this.button_tm.Click += new System.EventHandler(this.button_tm_Click);
			this.button_fin.Enabled = false;
			this.button_fin.Location = new System.Drawing.Point(806, 705);
			this.button_fin.Name = "button_fin";
			this.button_fin.Size = new System.Drawing.Size(200, 40);
			this.button_fin.Click += new System.EventHandler(this.button_fin_Click);
			// 
			// timer1 : l'horloge du match
			// 
			this.timer1.Interval = 100;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// match
			// 
			this.BackColor = System.Drawing.Color.FromArgb(191, 199, 255);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.label_home);
			this.Controls.Add(this.label_score_home);
			this.Controls.Add(this.label_quart);
			this.Controls.Add(this.label_temps);
			this.Controls.Add(this.label_score_away);
			this.Controls.Add(this.label_away);
			this.Controls.Add(this.label_info_home);
			this.Controls.Add(this.label_info_away);
			this.Controls.Add(this.joueurs_home);
			this.Controls.Add(this.joueurs_away);
			this.Controls.Add(this.commentaires);
			this.Controls.Add(this.button_tm);
			this.Controls.Add(this.button_fin);
			this.Name = "match";
			this.Size = new System.Drawing.Size(1016, 760);
			this.ResumeLayout(false);
		}
	}
}
