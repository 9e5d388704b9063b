using System;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
namespace FENSARA
{
	public partial class entrainement : System.Windows.Forms.UserControl
	{

		//Comportements
		private void changer_poste(object sender, System.EventArgs e)
		{
			// While GrilleChargee is 0, changing a combo writes nothing.
			if ((GrilleChargee > 0)) {
				ComboBox comboBoxe = ((ComboBox)(sender));
				// Tag holds the player id; a combo without one is ignored.
				if (comboBoxe.Tag != null) {
					SqlCeConnection laconnexion = new SqlCeConnection(connexion_bdd.ConnexionString);
					try {
						laconnexion.Open();
						int joueur = Convert.ToInt32(comboBoxe.Tag);
						int session = comboBox3.SelectedIndex;
						SqlCeCommand myCommand = null;
						// A player's session row is keyed by player, Creneau and JourAffiche, and
						// its count decides between update and insert.
						myCommand = new SqlCeCommand("SELECT COUNT(*) AS Nbr FROM DYN_equipe_session WHERE joueur_id=@joueur AND heure=@heure AND date_jour=@jour AND date_mois=@mois AND date_annee=@annee", laconnexion);
						myCommand.Parameters.AddWithValue("@joueur", joueur);
						parametres_date(myCommand);
						int verif = Convert.ToInt32(myCommand.ExecuteScalar());
						myCommand.Dispose();
						// For an existing row only type changes. Then every team slot row at this
						// hour and day is set back to type 3 with the largest autre among them.
						if ((verif > 0)) {
							SqlCeCommand myCommand1 = null;
							myCommand1 = new SqlCeCommand("UPDATE DYN_equipe_session SET type=@valeur WHERE joueur_id=@joueur AND heure=@heure AND date_jour=@jour AND date_mois=@mois AND date_annee=@annee", laconnexion);
							myCommand1.Parameters.AddWithValue("@valeur", comboBoxe.SelectedIndex);
							myCommand1.Parameters.AddWithValue("@joueur", joueur);
							parametres_date(myCommand1);
							myCommand1.ExecuteNonQuery();

							// ExecuteScalar returns the first row's column, so ORDER BY autre DESC
							// yields the largest session number. With no row it returns null,
							// which Convert.ToInt32 turns into 0.
							myCommand = new SqlCeCommand("SELECT autre FROM DYN_equipe_train WHERE equipe_id=@equipe AND heure=@heure AND quand_jour=@jour AND quand_mois=@mois AND quand_annee=@annee ORDER BY autre DESC", laconnexion);
							myCommand.Parameters.AddWithValue("@equipe", frmSaisiesBoutons.equipe_id);
							parametres_date(myCommand);
							int session_numb = Convert.ToInt32(myCommand.ExecuteScalar());

							SqlCeCommand myCommand2 = null;
							myCommand2 = new SqlCeCommand("UPDATE DYN_equipe_train SET type=3, autre=@autre WHERE equipe_id=@equipe AND heure=@heure AND quand_jour=@jour AND quand_mois=@mois AND quand_annee=@annee", laconnexion);
							myCommand2.Parameters.AddWithValue("@autre", session_numb);
							myCommand2.Parameters.AddWithValue("@equipe", frmSaisiesBoutons.equipe_id);
							parametres_date(myCommand2);
							myCommand2.ExecuteNonQuery();

							myCommand1.Dispose();
							myCommand2.Dispose();
							myCommand.Dispose();
						} else {
							// There is no row for this player yet, so the session number comes
							// from the team's slot, which is created when it does not exist.
							SqlCeCommand myCommand1 = new SqlCeCommand("SELECT COUNT(*) AS Nbr FROM DYN_equipe_train WHERE equipe_id=@equipe AND heure=@heure AND quand_jour=@jour AND quand_mois=@mois AND quand_annee=@annee", laconnexion);
							myCommand1.Parameters.AddWithValue("@equipe", frmSaisiesBoutons.equipe_id);
							parametres_date(myCommand1);
							int existe = Convert.ToInt32(myCommand1.ExecuteScalar());
							myCommand1.Dispose();
							int session_numb = 0;
							if ((existe > 0)) {
								SqlCeCommand myCommand3 = new SqlCeCommand("SELECT autre FROM DYN_equipe_train WHERE equipe_id=@equipe AND heure=@heure AND quand_jour=@jour AND quand_mois=@mois AND quand_annee=@annee ORDER BY autre DESC", laconnexion);
								myCommand3.Parameters.AddWithValue("@equipe", frmSaisiesBoutons.equipe_id);
								parametres_date(myCommand3);
								session_numb = Convert.ToInt32(myCommand3.ExecuteScalar());
								myCommand3.Dispose();
								myCommand = new SqlCeCommand("UPDATE DYN_equipe_train SET type=3, autre=@autre WHERE equipe_id=@equipe AND heure=@heure AND quand_jour=@jour AND quand_mois=@mois AND quand_annee=@annee", laconnexion);
								myCommand.Parameters.AddWithValue("@autre", session_numb);
								myCommand.Parameters.AddWithValue("@equipe", frmSaisiesBoutons.equipe_id);
								parametres_date(myCommand);
								myCommand.ExecuteNonQuery();
								myCommand.Dispose();
							} else {
								// A new number is the team's largest autre over all slots plus 1:
								// slots at 4 and 7 give 8, and no slot at all gives 0 + 1 = 1.
								myCommand = new SqlCeCommand("SELECT autre FROM DYN_equipe_train WHERE equipe_id=@equipe ORDER BY autre DESC", laconnexion);
								myCommand.Parameters.AddWithValue("@equipe", frmSaisiesBoutons.equipe_id);
								session_numb = Convert.ToInt32(myCommand.ExecuteScalar()) + 1;
								myCommand.Dispose();
								SqlCeCommand myCommand2 = new SqlCeCommand("INSERT INTO DYN_equipe_train (equipe_id, type,quand_jour, quand_mois, quand_annee, autre, heure,autre2) VALUES(@equipe,3, @jour, @mois, @annee,@autre,@heure, 0)", laconnexion);
								myCommand2.Parameters.AddWithValue("@equipe", frmSaisiesBoutons.equipe_id);
								myCommand2.Parameters.AddWithValue("@autre", session_numb);
								parametres_date(myCommand2);
								myCommand2.ExecuteNonQuery();
								myCommand2.Dispose();
							}

                            // The new row takes this combo's index as type and 0 as intensity;
                            // changer_intensite stores the reverse.
                            SqlCeCommand myCommand5 = new SqlCeCommand("INSERT INTO DYN_equipe_session (session_id, joueur_id, type, intensite, date_annee, date_mois, date_jour, heure) VALUES(@autre, @joueur, @valeur, 0, @annee, @mois, @jour, @heure)", laconnexion);
							myCommand5.Parameters.AddWithValue("@autre", session_numb);
							myCommand5.Parameters.AddWithValue("@joueur", joueur);
							myCommand5.Parameters.AddWithValue("@valeur", comboBoxe.SelectedIndex);
							parametres_date(myCommand5);
							myCommand5.ExecuteNonQuery();
							myCommand5.Dispose();
						}

						// This runs after the writes, so comboBox6_SelectedIndexChanged redraws
						// from saved rows. Starting from index 0, both assignments change the
						// index, so the handler runs twice.
						int combo6 = comboBox6.SelectedIndex;
						comboBox6.SelectedIndex = 1;
						comboBox6.SelectedIndex = combo6;

						laconnexion.Close();
						laconnexion.Dispose();
					} catch (Exception ex) {
						laconnexion.Dispose();
						calculs.Erreur("entrainement 456789," + ex.Message);
					}
				}
			}
		}

		/// <summary>
		/// The same steps as changer_poste, with intensite in place of type.
		/// </summary>
		private void changer_intensite(object sender, System.EventArgs e)
		{
			if ((GrilleChargee > 0)) {
				ComboBox comboBoxe = ((ComboBox)(sender));
				if (comboBoxe.Tag != null) {
					SqlCeConnection laconnexion = new SqlCeConnection(connexion_bdd.ConnexionString);
					try {
						laconnexion.Open();
						int joueur = Convert.ToInt32(comboBoxe.Tag);
						int session = comboBox3.SelectedIndex;

                        SqlCeCommand myCommand = new SqlCeCommand("SELECT COUNT(*) AS Nbr FROM DYN_equipe_session WHERE joueur_id=@joueur AND heure=@heure AND date_jour=@jour AND date_mois=@mois AND date_annee=@annee", laconnexion);
						myCommand.Parameters.AddWithValue("@joueur", joueur);
						parametres_date(myCommand);
						int verif = Convert.ToInt32(myCommand.ExecuteScalar());
						myCommand.Dispose();
						if ((verif > 0)) {
                            SqlCeCommand myCommand1 = new SqlCeCommand("UPDATE DYN_equipe_session SET intensite=@valeur WHERE joueur_id=@joueur AND heure=@heure AND date_jour=@jour AND date_mois=@mois AND date_annee=@annee", laconnexion);
							myCommand1.Parameters.AddWithValue("@valeur", comboBoxe.SelectedIndex);
							myCommand1.Parameters.AddWithValue("@joueur", joueur);
							parametres_date(myCommand1);
							myCommand1.ExecuteNonQuery();

                            SqlCeCommand myCommand3 = new SqlCeCommand("SELECT autre FROM DYN_equipe_train WHERE equipe_id=@equipe AND heure=@heure AND quand_jour=@jour AND quand_mois=@mois AND quand_annee=@annee ORDER BY autre DESC", laconnexion);
							myCommand3.Parameters.AddWithValue("@equipe", frmSaisiesBoutons.equipe_id);
							parametres_date(myCommand3);
							int session_numb = Convert.ToInt32(myCommand3.ExecuteScalar());

                            SqlCeCommand myCommand2 = new SqlCeCommand("UPDATE DYN_equipe_train SET type=3, autre=@autre WHERE equipe_id=@equipe AND heure=@heure AND quand_jour=@jour AND quand_mois=@mois AND quand_annee=@annee", laconnexion);
							myCommand2.Parameters.AddWithValue("@autre", session_numb);
							myCommand2.Parameters.AddWithValue("@equipe", frmSaisiesBoutons.equipe_id);
							parametres_date(myCommand2);
							myCommand2.ExecuteNonQuery();

							myCommand1.Dispose();
							myCommand2.Dispose();
							myCommand3.Dispose();
						} else {
                            SqlCeCommand myCommand1 = new SqlCeCommand("SELECT COUNT(*) AS Nbr FROM DYN_equipe_train WHERE equipe_id=@equipe AND heure=@heure AND quand_jour=@jour AND quand_mois=@mois AND quand_annee=@annee", laconnexion);
							myCommand1.Parameters.AddWithValue("@equipe", frmSaisiesBoutons.equipe_id);
							parametres_date(myCommand1);
							int existe = Convert.ToInt32(myCommand1.ExecuteScalar());
							myCommand1.Dispose();
							int session_numb = 0;
							if ((existe > 0)) {
                                SqlCeCommand myCommand3 = new SqlCeCommand("SELECT autre FROM DYN_equipe_train WHERE equipe_id=@equipe AND heure=@heure AND quand_jour=@jour AND quand_mois=@mois AND quand_annee=@annee ORDER BY autre DESC", laconnexion);
								myCommand3.Parameters.AddWithValue("@equipe", frmSaisiesBoutons.equipe_id);
								parametres_date(myCommand3);
								session_numb = Convert.ToInt32(myCommand3.ExecuteScalar());
								myCommand3.Dispose();
								myCommand = new SqlCeCommand("UPDATE DYN_equipe_train SET type=3, autre=@autre WHERE equipe_id=@equipe AND heure=@heure AND quand_jour=@jour AND quand_mois=@mois AND quand_annee=@annee", laconnexion);
								myCommand.Parameters.AddWithValue("@autre", session_numb);
								myCommand.Parameters.AddWithValue("@equipe", frmSaisiesBoutons.equipe_id);
								parametres_date(myCommand);
								myCommand.ExecuteNonQuery();
								myCommand.Dispose();
							} else {
                                myCommand = new SqlCeCommand("SELECT autre FROM DYN_equipe_train WHERE equipe_id=@equipe ORDER BY autre DESC", laconnexion);
								myCommand.Parameters.AddWithValue("@equipe", frmSaisiesBoutons.equipe_id);
								session_numb = Convert.ToInt32(myCommand.ExecuteScalar()) + 1;
								myCommand.Dispose();
								SqlCeCommand myCommand2 = new SqlCeCommand("INSERT INTO DYN_equipe_train (equipe_id, type,quand_jour, quand_mois, quand_annee, autre, heure,autre2) VALUES(@equipe,3, @jour, @mois, @annee,@autre,@heure, 0)", laconnexion);
								myCommand2.Parameters.AddWithValue("@equipe", frmSaisiesBoutons.equipe_id);
								myCommand2.Parameters.AddWithValue("@autre", session_numb);
								parametres_date(myCommand2);
								myCommand2.ExecuteNonQuery();
								myCommand2.Dispose();
							}

                            // A new row stores type 0 alongside the intensity.
                            SqlCeCommand myCommand5 = new SqlCeCommand("INSERT INTO DYN_equipe_session (session_id, joueur_id, type, intensite, date_annee, date_mois, date_jour, heure) VALUES(@autre, @joueur, 0, @valeur, @annee, @mois, @jour, @heure)", laconnexion);
							myCommand5.Parameters.AddWithValue("@autre", session_numb);
							myCommand5.Parameters.AddWithValue("@joueur", joueur);
							myCommand5.Parameters.AddWithValue("@valeur", comboBoxe.SelectedIndex);
							parametres_date(myCommand5);
							myCommand5.ExecuteNonQuery();
							myCommand5.Dispose();
						}

						int combo6 = comboBox6.SelectedIndex;
						comboBox6.SelectedIndex = 1;
						comboBox6.SelectedIndex = combo6;

						laconnexion.Close();
						laconnexion.Dispose();
					} catch (Exception ex) {
						laconnexion.Dispose();
						calculs.Erreur("entrainement etre," + ex.Message);
					}
				}
			}
		}

		private static void parametres_date(SqlCeCommand commande)
		{
			commande.Parameters.AddWithValue("@heure", Creneau);
			commande.Parameters.AddWithValue("@jour", JourAffiche.Day);
			commande.Parameters.AddWithValue("@mois", JourAffiche.Month);
			commande.Parameters.AddWithValue("@annee", JourAffiche.Year);
		}
	}
}
