using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace FENSARA
{
	/// <summary>
	/// The in-game views that jour_suivant_Click (frmSaisiesBoutons.JourSuivant.cs) refreshes every day, in the column right of
	/// panel_centre: the standings of the manager's league, his players' statistics and his season's calendar; the strip
	/// of his coming matches below panel_centre; and the season's objectives settled on 30 June.
	/// </summary>
	public partial class frmSaisiesBoutons : System.Windows.Forms.Form
	{
		private DataGridView classement, stats, calendrier;
		private Label cal_bas, date_du_jour;

		// Une grille en lecture seule de la colonne de droite, créée au premier appel puis vidée
		private DataGridView Grille(DataGridView grille, int y, int hauteur, params string[] colonnes)
		{
			if (grille == null)
			{
				grille = new DataGridView();
				grille.Location = new Point(792, y);
				grille.Size = new Size(226, hauteur);
				grille.ReadOnly = true;
				grille.AllowUserToAddRows = false;
				grille.AllowUserToDeleteRows = false;
				grille.AllowUserToResizeRows = false;
				grille.RowHeadersVisible = false;
				grille.BackgroundColor = Color.White;
				grille.Font = new Font("Verdana", 7f);
				grille.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
				for (int i = 0; i < colonnes.Length; i++)
				{
					grille.Columns.Add("c" + i, colonnes[i]);
					grille.Columns[i].FillWeight = i == 1 ? 200 : 100;
				}
				panel_gauche.Controls.Add(grille);
			}
			grille.Rows.Clear();
			return grille;
		}

		// Le classement du championnat du manager, dans l'ordre de evenements.ListeClassement
		private void MAJ_Classement(SqlCeConnection connev)
		{
			try
			{
				classement = Grille(classement, 30, 175, "#", "Equipe", "V", "D", "Pts");
				SqlCeCommand cmd = new SqlCeCommand("SELECT DYN_classement.id_equipe, nom_court_equipe, victoire, defaite, points FROM DYN_classement INNER JOIN DYN_equipe ON DYN_equipe.id_equipe=DYN_classement.id_equipe WHERE id_champ=(SELECT championnat_id FROM DYN_equipe WHERE id_equipe=@equipe) ORDER BY points DESC, victoire DESC, defaite ASC", connev);
				cmd.Parameters.AddWithValue("@equipe", equipe_id);
				IDataReader reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					int i = classement.Rows.Add(classement.Rows.Count + 1, reader["nom_court_equipe"], reader["victoire"], reader["defaite"], reader["points"]);
					if (Convert.ToInt32(reader["id_equipe"]) == equipe_id)
						classement.Rows[i].DefaultCellStyle.Font = new Font(classement.Font, FontStyle.Bold);
				}
				reader.Dispose();
			}
			catch (Exception ex)
			{
				calculs.Erreur("Affichage classement" + ex.Message);
			}
		}

		// Les statistiques de la saison (matchs non archivés) des joueurs du manager, par match, tirées de DYN_stat
		private void MAJ_stats(SqlCeConnection connev)
		{
			try
			{
				stats = Grille(stats, 420, 210, "MJ", "Joueur", "Pts", "Reb", "Pd");
				SqlCeCommand cmd = new SqlCeCommand("SELECT joueur_nom, COUNT(*) AS mj, AVG(DYN_stat.points) AS pts, AVG(rebond_def+rebond_off) AS reb, AVG(passe_decisive) AS pd FROM DYN_stat INNER JOIN DYN_joueur ON DYN_joueur.joueur_id=DYN_stat.joueur_id INNER JOIN DYN_calendrier ON DYN_calendrier.match_id=DYN_stat.match_id WHERE DYN_joueur.team_id=@equipe AND archives=0 GROUP BY DYN_stat.joueur_id, joueur_nom ORDER BY AVG(DYN_stat.points) DESC", connev);
				cmd.Parameters.AddWithValue("@equipe", equipe_id);
				IDataReader reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					stats.Rows.Add(reader["mj"], reader["joueur_nom"], Convert.ToDouble(reader["pts"]).ToString("0.0"), Convert.ToDouble(reader["reb"]).ToString("0.0"), Convert.ToDouble(reader["pd"]).ToString("0.0"));
				}
				reader.Dispose();
			}
			catch (Exception ex)
			{
				calculs.Erreur("Affichage stats" + ex.Message);
			}
		}

		// Le calendrier de la saison du manager avec les résultats joués, sous la date du jour ; refait seulement quand il a changé
		private void MAJ_Calendrier(SqlCeConnection connev)
		{
			try
			{
				if (date_du_jour == null)
				{
					date_du_jour = new Label();
					date_du_jour.Location = new Point(792, 5);
					date_du_jour.Size = new Size(226, 20);
					date_du_jour.Font = new Font("Verdana", 9f, FontStyle.Bold);
					panel_gauche.Controls.Add(date_du_jour);
				}
				date_du_jour.Text = aujourdhui.ToString("D", CultureInfo.CurrentCulture);
				calendrier = Grille(calendrier, 215, 195, "Date", "Match", "Score");
				foreach (string[] match in Matchs(connev, DateTime.MinValue, 100))
					calendrier.Rows.Add(match);
				Calendrier_a_change = 0;
			}
			catch (Exception ex)
			{
				calculs.Erreur("Affichage calendrier" + ex.Message);
			}
		}

		// Le bandeau du bas : les prochains matchs du manager à partir du jour aujourdhui + jours (-1 : la veille, dont le match vient d'être joué)
		private void MAJ_cal_bas(SqlCeConnection connev, int jours)
		{
			try
			{
				if (cal_bas == null)
				{
					cal_bas = new Label();
					cal_bas.Location = new Point(240, 640);
					cal_bas.Size = new Size(480, 120);
					cal_bas.Font = new Font("Verdana", 8f);
					panel_gauche.Controls.Add(cal_bas);
				}
				string texte = "";
				foreach (string[] match in Matchs(connev, aujourdhui.AddDays(jours).Date, 5))
					texte += string.Join("   ", match) + Environment.NewLine;
				cal_bas.Text = texte;
			}
			catch (Exception ex)
			{
				calculs.Erreur("Affichage cal bas" + ex.Message);
			}
		}

		// Les matchs de la saison du manager à partir de debut (au plus nombre) : date, équipes, score s'il est joué
		private List<string[]> Matchs(SqlCeConnection connev, DateTime debut, int nombre)
		{
			List<string[]> matchs = new List<string[]>();
			SqlCeCommand cmd = new SqlCeCommand("SELECT DYN_calendrier.date, home.abrev_nom AS home, away.abrev_nom AS away, home_score, away_score FROM DYN_calendrier INNER JOIN DYN_equipe AS home ON home.id_equipe=equipe_home INNER JOIN DYN_equipe AS away ON away.id_equipe=equipe_away LEFT JOIN DYN_resultat ON DYN_resultat.id_match=DYN_calendrier.match_id WHERE (equipe_home=@equipe OR equipe_away=@equipe) AND archives=0 AND DYN_calendrier.date>=@debut ORDER BY DYN_calendrier.date", connev);
			cmd.Parameters.AddWithValue("@equipe", equipe_id);
			cmd.Parameters.AddWithValue("@debut", debut);
			IDataReader reader = cmd.ExecuteReader();
			while (reader.Read() && matchs.Count < nombre)
			{
				string score = reader.IsDBNull(3) ? "" : reader["home_score"] + "-" + reader["away_score"];
				matchs.Add(new string[] { Convert.ToDateTime(reader["date"]).ToString("dd/MM", CultureInfo.CurrentCulture), reader["home"] + " - " + reader["away"], score });
			}
			reader.Dispose();
			return matchs;
		}

		// Le 30 juin : l'objectif de la saison, la place que promet au club la moyenne de ses joueurs dans son championnat,
		// est comparé à sa place finale (rang) ; le président l'écrit au manager
		private void FinirObjectifsSaison(SqlCeConnection connev)
		{
			try
			{
				SqlCeCommand cmd = new SqlCeCommand("SELECT id_champ, rang FROM DYN_classement WHERE id_equipe=@equipe", connev);
				cmd.Parameters.AddWithValue("@equipe", equipe_id);
				IDataReader reader = cmd.ExecuteReader();
				int champ = 0, place = 0;
				while (reader.Read())
				{
					champ = Convert.ToInt32(reader["id_champ"]);
					place = Convert.ToInt32(reader["rang"]);
				}
				reader.Dispose();
				cmd = new SqlCeCommand("SELECT COUNT(*) FROM DYN_classement WHERE id_champ=@champ AND (SELECT AVG(moyenne) FROM DYN_joueur WHERE team_id=DYN_classement.id_equipe)>(SELECT AVG(moyenne) FROM DYN_joueur WHERE team_id=@equipe)", connev);
				cmd.Parameters.AddWithValue("@champ", champ);
				cmd.Parameters.AddWithValue("@equipe", equipe_id);
				int objectif = Convert.ToInt32(cmd.ExecuteScalar()) + 1;
				cmd = new SqlCeCommand("INSERT INTO DYN_messages (auteur, sujet, message, date, type, info_comple, info2, info3) VALUES (@auteur, @sujet, @message, @date, 1, 0, 0, 0)", connev);
				cmd.Parameters.AddWithValue("@auteur", RM.GetString("TITRE_DIRIGEANT"));
				cmd.Parameters.AddWithValue("@sujet", RM.GetString("SUJET_OBJECTIFS"));
				cmd.Parameters.AddWithValue("@message", string.Format(RM.GetString(place <= objectif ? "MESSAGE_OBJECTIFS_ATTEINTS" : "MESSAGE_OBJECTIFS_MANQUES"), place, objectif));
				cmd.Parameters.AddWithValue("@date", aujourdhui);
				cmd.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				calculs.Erreur("Objectifs de la saison" + ex.Message);
			}
		}

		// L'entrée « messagerie » de l'historique des écrans, rouverte par AppelMethode
		private void afficher_messagerie_back(object sender, EventArgs e)
		{
			afficher_messagerie(sender, e);
		}
	}
}
