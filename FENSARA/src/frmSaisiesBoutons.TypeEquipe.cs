/*
 * Recomputes every player's attribute average, then gives each team except one a play-style code,
 * writing both back to the database. definir_type_equipe opens one connection and walks the teams.
 * For each team it first rewrites DYN_joueur.moyenne, then gathers contract counts, the coach
 * style, the rounded team mean, the spread of player averages and the best lead and pivot
 * averages. Those values feed a nested decision tree that ends in at most one UPDATE of
 * DYN_equipe.type_jeu per team. A progress bar chosen by the caller advances once per team, and a
 * failure for one team is logged without stopping the others.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Data.SqlServerCe;
using System.Runtime.CompilerServices;

namespace FENSARA
{
	public partial class frmSaisiesBoutons
	{
		/// <summary>
		/// id_equipe_non is the one team id left out of both team queries. choose_t picks the
		/// progress display: 0 drives choose_team.progressBar1, whose maximum is set to the number
		/// of teams processed; any other value drives Avancement2, which keeps its own maximum and
		/// wraps. Nothing is returned; the results are the moyenne column of DYN_joueur and the
		/// type_jeu column of DYN_equipe. connexion_bdd, aujourdhui, gestion_contrats and calculs
		/// must be usable before the call, since the method reads all four.
		/// </summary>
		private void definir_type_equipe(int id_equipe_non, int choose_t)
		{
			// Holds the id of the team being processed so both catch blocks can put it in their
			// log text. It stays 0 if a failure happens before the first team row is read, so a
			// logged 0 means the problem came from opening the connection or running the team
			// queries.
			int rs_e_id = 0;


			// The outer handler covers opening the connection, the count, the team query and the
			// progress updates. An exception that reaches it ends the whole run: it is logged with
			// the last team id and the remaining teams are not processed.
			try
			{
				// This one connection is used by every query and update in the method, including
				// the per-team ones run while the team reader is still open. It is closed only
				// after the team loop ends normally.
				SqlCeConnection sql_connexion = new SqlCeConnection(connexion_bdd.ConnexionString);
				sql_connexion.Open();
				// Counts the teams the loop will visit, with the same WHERE clause as the team
				// query below. The bar maximum therefore matches the number of increments: with 12
				// teams and one excluded the count is 11 and the loop adds 1 eleven times. The
				// query runs in both progress modes, but its result is used only when choose_t is
				// 0.
				IDbCommand request_progress = new SqlCeCommand("SELECT COUNT(*) FROM DYN_equipe WHERE id_equipe!=" + id_equipe_non, sql_connexion);
				// traitement des résultats
				if (choose_t == 0)
				{
					// Only the choose_team bar is given a maximum here. Avancement2 keeps whatever
					// maximum it already has, which is why its branch below resets the value
					// instead of relying on the count.
					choose_team.progressBar1.Maximum = Convert.ToInt32(request_progress.ExecuteScalar());
				}
				// The count command is needed only for the maximum, so it is disposed before the
				// team reader is opened.
				request_progress.Dispose();

				// Teams are visited in ascending id order. The excluded id is placed into the SQL
				// text as a number, so the same team is skipped here and in the count above.
				IDbCommand requete_equipe = new SqlCeCommand("SELECT * FROM DYN_equipe WHERE id_equipe!=" + id_equipe_non + " ORDER BY id_equipe ASC", sql_connexion);
				IDataReader rs_equipe = requete_equipe.ExecuteReader();
				// One iteration per team: advance the progress display, read the id, then run the
				// whole per-team calculation inside the inner try below.
				while (rs_equipe.Read())
				{
					if (choose_t == 0)
					{
						// Adds one per team. Because the maximum equals the number of teams from
						// the count above, the bar reaches its maximum on the last team.
						choose_team.progressBar1.Value += 1;
						// Application.DoEvents processes pending window messages so the bar
						// repaints and the form stays responsive while this long loop runs on the
						// UI thread.
						Application.DoEvents();
					}
					else
					{
						// Wraps the second bar instead of letting it overflow. Example: with a
						// maximum of 10, a value of 10 is reset to 0 and the next line makes it 1,
						// so the value stays within 0..Maximum however many teams there are.
						if (Avancement2.Value >= Avancement2.Maximum)
						{
							Avancement2.Value = 0;
						}
						Avancement2.Value += 1;
						// Same repaint step as in the first branch, done after the second bar
						// moves.
						Application.DoEvents();
					}

					// The id is read outside the inner try, so the inner catch can still report
					// which team failed even if the very first player query throws.
					rs_e_id = Convert.ToInt32(rs_equipe["id_equipe"]);
					// Everything for one team runs inside this try. If any query, conversion or
					// update throws, the error is logged and the loop moves on to the next team.
					// Updates already executed for the failing team, such as player averages, stay
					// in the database.
					try
					{
						// Moyenne joueur
						IDbCommand requete_j = new SqlCeCommand("SELECT * FROM DYN_joueur WHERE team_id=" + rs_e_id, sql_connexion);
						// Every player whose team_id matches is recomputed, whether or not that
						// player has a started contract. The contract filters used later do not
						// apply here.
						IDataReader rs_j = requete_j.ExecuteReader();
						// For each player, the next statement adds 26 attribute columns converted
						// with Convert.ToInt32. A null attribute makes Convert.ToInt32 throw
						// InvalidCastException, which ends this team's processing in the inner
						// catch after the players already updated.
						while (rs_j.Read())
						{
							// Moyenne
							double moyenne_j = Convert.ToInt32(rs_j["attribut_experience"]) + Convert.ToInt32(rs_j["attribut_cache_regularite"]) + Convert.ToInt32(rs_j["attribut_influence"]) + Convert.ToInt32(rs_j["attribut_placement"]) + Convert.ToInt32(rs_j["attribut_sang_froid"]) + Convert.ToInt32(rs_j["attribut_collectif"]) + Convert.ToInt32(rs_j["attribut_explosivite"]) + Convert.ToInt32(rs_j["attribut_acc"]) + Convert.ToInt32(rs_j["attribut_puissance"]) + Convert.ToInt32(rs_j["attribut_detente"]) + Convert.ToInt32(rs_j["attribut_endurance"]) + Convert.ToInt32(rs_j["attribut_vitesse"]) + Convert.ToInt32(rs_j["attribut_contre"]) + Convert.ToInt32(rs_j["attribut_rebond_def"]) + Convert.ToInt32(rs_j["attribut_rebond_off"]) + Convert.ToInt32(rs_j["attribut_interception"]) + Convert.ToInt32(rs_j["attribut_defense_ext"]) + Convert.ToInt32(rs_j["attribut_defense_int"]) + Convert.ToInt32(rs_j["attribut_creation_shoot"]) + Convert.ToInt32(rs_j["attribut_tir_interieur"]) + Convert.ToInt32(rs_j["attribut_penetration"]) + Convert.ToInt32(rs_j["attribut_passe"]) + Convert.ToInt32(rs_j["attribut_dribble"]) + Convert.ToInt32(rs_j["attribut_3_points"]) + Convert.ToInt32(rs_j["attribut_2_ponts"]) + Convert.ToInt32(rs_j["attribut_lancer_franc"]);
							// Turns the integer sum into an average over 26 attributes. Example:
							// 25 attributes at 50 and one at 76 sum to 1326, and 1326 / 26 = 51.0.
							// A sum of 1300 gives exactly 50.0.
							moyenne_j /= 26;
							// Keeps two decimals. Math.Round without a rounding mode sends a
							// midpoint to the even digit, so 51.125 becomes 51.12 while 51.135
							// becomes 51.14.
							moyenne_j = Math.Round(moyenne_j, 2);
							// The average is passed as a Float parameter. The player id, read from
							// the same row, is written into the SQL text as an integer.
							SqlCeParameter sp_m = new SqlCeParameter("@moy", SqlDbType.Float);
							sp_m.Value = moyenne_j;
							IDbCommand modif_j = new SqlCeCommand("UPDATE DYN_joueur SET moyenne=@moy WHERE joueur_id=" + Convert.ToInt32(rs_j["joueur_id"]), sql_connexion);
							modif_j.Parameters.Add(sp_m);
							// Each average is written at once, before the team-level queries run.
							// The AVG, spread and best-lead queries below therefore read the
							// values just computed rather than the previous ones.
							modif_j.ExecuteNonQuery();
						}
						// Closes the player reader before the contract and coach queries reuse the
						// connection for this team.
						rs_j.Dispose();

						// Définition du type de jeu
						// Nombre de joueur
						IDbCommand request_nb = new SqlCeCommand("SELECT COUNT(*) FROM DYN_contrat WHERE id_equipe=" + rs_e_id + " AND debut_annee*10000+debut_mois*100+debut_jour<=@jour AND statut<=2", sql_connexion);
						// The SQL builds an integer from the contract start as year*10000 +
						// month*100 + day. For example, year 20, month 3, day 15 gives 200315. The
						// value DateEntier returns for aujourdhui is compared against that
						// integer. Only contracts with statut 0, 1 or 2 are counted.
						request_nb.Parameters.Add(new SqlCeParameter("@jour", gestion_contrats.DateEntier(aujourdhui)));
						// nb_j is the number of counted contracts for the team. It picks the first
						// level of the decision tree: fewer than 3, 3 or 4, or 5 and more.
						int nb_j = Convert.ToInt32(request_nb.ExecuteScalar());
						request_nb.Dispose();

						// Style de jeu
						IDbCommand requete_c = new SqlCeCommand("SELECT type_jeu FROM DYN_coach WHERE equipe_id=" + rs_e_id, sql_connexion);
						// Reads the coach's style for the team. coach_type_jeu starts at 0, so a
						// team with no coach row, or whose rows are all null, is treated as style
						// 0.
						IDataReader rs_c = requete_c.ExecuteReader();
						int coach_type_jeu = default(int);
						int test_c = default(int);
						// test_c lets only the first non-null row set the style; later rows are
						// read but ignored.
						while (rs_c.Read())
						{
							// & evaluates both operands; with two plain bool tests it gives the
							// same result as &&. The value is not taken from the reader row but
							// from ExecuteScalar, which runs the query again and returns the first
							// column of the first row.
							if (!rs_c.IsDBNull(0) & test_c == 0)
							{
								try
								{
									coach_type_jeu = Convert.ToInt32(requete_c.ExecuteScalar());
								}
								catch
								{
									// Fallback to style 2 when the scalar cannot be converted. For
									// example, if the first coach row is null and a later one is
									// not, the reader enters this block but ExecuteScalar returns
									// DBNull, and Convert.ToInt32 throws on it.
									coach_type_jeu = 2;
								}
								test_c += 1;
							}
						}
						// Both the reader and the coach command are disposed here, before the
						// average query is issued.
						rs_c.Dispose();
						requete_c.Dispose();

						// Moyenne joueurs equipe
						IDbCommand requete_moy = new SqlCeCommand("SELECT AVG(moyenne) FROM DYN_joueur WHERE team_id=" + rs_e_id, sql_connexion);
						// Team mean of the players' moyenne values. AVG returns null only when the
						// team has no player rows, because the loop above has just written a value
						// for every player of this team. In that case moy_team stays 0.
						IDataReader rs_moy = requete_moy.ExecuteReader();
						// moy_team is an int. The rounded mean, not the exact AVG, is what the
						// spread and every percentage below are measured against.
						int moy_team = default(int);
						int test_moy = default(int);
						while (rs_moy.Read())
						{
							if (!rs_moy.IsDBNull(0) & test_moy == 0)
							{
								// Convert.ToInt32 on the double average rounds to the nearest
								// integer, with .5 going to the even neighbour. So 62.4 gives 62,
								// 62.5 gives 62, and 63.5 gives 64.
								moy_team = Convert.ToInt32(requete_moy.ExecuteScalar());
								test_moy += 1;
							}
						}
						rs_moy.Dispose();
						requete_moy.Dispose();

						// Moyenne 10 joueurs
						// Verification pour savoir s'il ya plus de 0 joueurs dans le roster (pvm) 
						IDbCommand requete_nb_pvm = new SqlCeCommand("SELECT COUNT(*) FROM DYN_CONTRAT WHERE id_equipe=" + rs_e_id + " AND responsabilite=3", sql_connexion);
						// nb_j_pvm counts every contract of the team with responsabilite 3, with
						// no start-date or statut filter, unlike nb_j and nb_m. It is used only in
						// the branch for 5 or more counted contracts.
						int nb_j_pvm = Convert.ToInt32(requete_nb_pvm.ExecuteScalar());

						// calcul de la moyenne
						IDbCommand requete_moy_10 = new SqlCeCommand("SELECT moyenne FROM DYN_joueur WHERE team_id=" + rs_e_id, sql_connexion);
						// Accumulates squared distances between each player's moyenne and the
						// rounded team mean. Every row is non-null here, since the loop above set
						// moyenne for each player with this team_id.
						IDataReader rs_moy_10 = requete_moy_10.ExecuteReader();
						// Starts at 0, so a team with no players leaves the sum at 0.
						double somme_ecarts_j = 0;
						while (rs_moy_10.Read())
						{
							if (!rs_moy_10.IsDBNull(0))
							{
								// Example: moyennes 50, 60 and 70 with moy_team 60 give (50-60)² +
								// (60-60)² + (70-60)² = 100 + 0 + 100 = 200.
								somme_ecarts_j += (Convert.ToDouble(rs_moy_10["moyenne"]) - moy_team) * (Convert.ToDouble(rs_moy_10["moyenne"]) - moy_team);
							}
						}
						rs_moy_10.Dispose();

						// The divisor counts every player row of the team, the same rows summed
						// above, so it equals the number of squared terms.
						IDbCommand requete_same = new SqlCeCommand("SELECT COUNT(*) FROM DYN_joueur WHERE team_id=" + rs_e_id, sql_connexion);
						int nb_j_same = Convert.ToInt32(requete_same.ExecuteScalar());
						// Population standard deviation around the rounded mean: 200 / 3 = 66.67,
						// and its square root is about 8.16. With no players, 0.0 / 0 is NaN and
						// Math.Sqrt keeps NaN. Every comparison with NaN below is then false, so
						// each if chain falls through to its final else.
						double ecart_type_j = Math.Sqrt(somme_ecarts_j / nb_j_same);

						// utilisation de la formule proportionelle
						// Moyenne meneur
						IDbCommand requete_base_m = new SqlCeCommand("SELECT moyenne FROM DYN_joueur WHERE team_id=" + rs_e_id + " AND aptitude_meneur=100 ORDER BY moyenne DESC", sql_connexion);
						// Best lead average: players with aptitude_meneur 100, sorted so the
						// highest moyenne comes first. moy_base_m stays 0 when there is no such
						// player. Against a positive team mean, 0 gives a lead percentage of -100,
						// which keeps every 8/34 test false.
						IDataReader rs_base_m = requete_base_m.ExecuteReader();
						// Starts at 0 so a team without a qualifying player still has a defined
						// value for the percentages below.
						double moy_base_m = 0;
						int test_bm = default(int);
						while (rs_base_m.Read())
						{
							if (!rs_base_m.IsDBNull(0) & test_bm == 0)
							{
								// ExecuteScalar runs the sorted query again and returns its first
								// row, so the value kept is the highest moyenne among those
								// players. For example, with 58, 70 and 64 it takes 70.
								moy_base_m = Convert.ToDouble(requete_base_m.ExecuteScalar());
								test_bm += 1;
							}
						}
						rs_base_m.Dispose();

						// Moyenne pivot
						IDbCommand requete_base_p = new SqlCeCommand("SELECT moyenne FROM DYN_joueur WHERE team_id=" + rs_e_id + " AND aptitude_pivot=100 ORDER BY moyenne DESC", sql_connexion);
						double moy_base_p = 0;
						// Same lookup for players with aptitude_pivot 100. moy_base_p also stays 0
						// when the reader finds no qualifying row.
						IDataReader rs_base_p = requete_base_p.ExecuteReader();
						int test_bp = default(int);
						while (rs_base_p.Read())
						{
							if (!rs_base_p.IsDBNull(0) & test_bp == 0)
							{
								// As for the lead, the first row of the descending sort gives the
								// highest pivot average.
								moy_base_p = Convert.ToDouble(requete_base_p.ExecuteScalar());
								test_bp += 1;
							}
						}
						rs_base_p.Dispose();

						// Verification pour savoir s'il ya plus de 0 meneurs dans le roster
						IDbCommand requete_nb_m = new SqlCeCommand("SELECT COUNT(*) FROM DYN_contrat WHERE id_equipe=" + rs_e_id + " AND debut_annee*10000+debut_mois*100+debut_jour<=@jour AND responsabilite<=1", sql_connexion);
						// nb_m counts contracts that have already started, using the same date
						// rule as nb_j, with responsabilite 0 or 1 and no statut filter. The tree
						// switches on this lead count, often as its second or third level.
						requete_nb_m.Parameters.Add(new SqlCeParameter("@jour", gestion_contrats.DateEntier(aujourdhui)));
						// nb_m can be any count, so each switch on it ends with a default case, or
						// in the first band with an else, for the values not listed.
						int nb_m = Convert.ToInt32(requete_nb_m.ExecuteScalar());
						requete_nb_m.Dispose();

						// TEST DU TYPE DE JEU EN FONCTION DU NOMBRE DE JOUEUR
						// Equipe de moins de 3 joueurs
						if (nb_j < 3)
						{
							// Fewer than 3 counted contracts: the coach style alone picks the
							// group of codes, and nb_m is only tested inside the if chain. A style
							// outside 0 to 4 matches no case and leaves type_jeu unchanged for
							// this team.
							switch (coach_type_jeu)
							{
								// Equipe Flex
								case 0:

									// These three percentages recur in every leaf: the spread
									// relative to the team mean, and the best lead and best pivot
									// relative to it. Example with moy_team 60, spread 8.16, best
									// lead 70 and best pivot 66: diff ≈ 13.6, diff_m ≈ 16.7 and
									// diff_p = 10. Because these are double divisions, moy_team 0
									// gives infinity or NaN rather than an exception.
									double diff = ecart_type_j / moy_team * 100;
									double diff_m = (moy_base_m - moy_team) / moy_team * 100;
									double diff_p = (moy_base_p - moy_team) / moy_team * 100;

									// Equipe tendace Defensive
									if (diff < 16)
									{
										// With the example numbers, diff 13.6 is under 16, so the
										// team gets 3 and no later test runs. The order of the
										// chain decides which rule wins when several conditions
										// hold at once.
										IDbCommand modif_te_d = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=3 WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_d.ExecuteNonQuery();
									}

									// Equipe tendace 8/34
									// meneur et pivot tres superieur a la moyenne de l'equipe
									else if ((diff_m > 15) && (diff_p > 15))
									{
										// Reached only when the spread is at least 16% and both
										// the best lead and the best pivot exceed the team mean by
										// more than 15%. For example, 70 and 71 against a mean of
										// 60 give 16.7% and 18.3%.
										IDbCommand modif_te_8 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=2 WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_8.ExecuteNonQuery();
									}

									// Equipe tendance Tranzitionnel
									else if (nb_m == 1)
									{
										// Exactly one started lead contract gives 1. None, or two
										// and more, fall through to the random pick.
										IDbCommand modif_te_t = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=1 WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_t.ExecuteNonQuery();
									}

									// Equipe aleatoire
									else
									{
										// Random fallback for style 0. Next(0, 3) returns 0, 1 or
										// 2 because the upper bound is exclusive, and indexes this
										// three-entry array, so the code is 1, 2 or 3.
										int[] t_te_3 = new[] {1, 2, 3};
										// A new generator is created for each pick, seeded from
										// the current clock ticks.
										Random r_te_3 = new Random((int) DateTime.Now.Ticks);
										int rd_te_3 = t_te_3[r_te_3.Next(0, 3)];
										// The picked code is written straight into the UPDATE
										// text, the same way as the fixed codes in the other
										// branches.
										IDbCommand modif_te_3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=" + rd_te_3 + " WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_3.ExecuteNonQuery();
									}

									// Ends the style-0 case. On every path this case writes
									// exactly one code.
									break;

								// Equipe Mouvement
								case 1:
									// Style 1 uses a spread threshold of 15 instead of 16, and its
									// codes run from 4 to 7.
									double diff_m2 = ecart_type_j / moy_team * 100;
									double diff_2_m = (moy_base_m - moy_team) / moy_team * 100;
									double diff_2_p = (moy_base_p - moy_team) / moy_team * 100;

									// Equipe tendace Defensive
									if (diff_m2 < 15)
									{
										IDbCommand modif_te_d_m2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=5 WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_d_m2.ExecuteNonQuery();
									}

									// Equipe tendace 8/34
									// meneur et pivot tres superieur a la moyenne de l'equipe
									else if ((diff_2_m > 15) & (diff_2_p > 15))
									{
										// The single & evaluates both comparisons. Since neither
										// has side effects, the outcome matches the && used in the
										// other styles.
										IDbCommand modif_te_8_m2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=4 WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_8_m2.ExecuteNonQuery();
									}

									// Equipe tendance Tranzitionnel
									else if (nb_m == 1)
									{
										// One started lead gives 6 and two give 7 below. Any other
										// lead count reaches the random pick.
										IDbCommand modif_te_t_m2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=6 WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_t_m2.ExecuteNonQuery();
									}

									// Equipe tendance outside
									else if (nb_m == 2)
									{
										IDbCommand modif_te_o_m2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=7 WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_o_m2.ExecuteNonQuery();
									}

									// Equipe aleatoire mouvement
									else
									{
										// Random fallback for style 1. Next(0, 4) returns 0 to 3,
										// which picks 4, 5, 6 or 7 from this array.
										int[] t_te_3_m2 = new[] {4, 5, 6, 7};
										Random r_te_3_m2 = new Random((int) DateTime.Now.Ticks);
										int rd_te_3_m2 = t_te_3_m2[r_te_3_m2.Next(0, 4)];
										IDbCommand modif_te_3_m2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=" + rd_te_3_m2 + " WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_3_m2.ExecuteNonQuery();
									}

									break;

								// Equipe Flow
								case 2:
									// Style 2 accepts a wider spread, under 20%, before choosing
									// 9, and its codes run from 8 to 12.
									double diff_m3 = ecart_type_j / moy_team * 100;
									double diff_3_m = (moy_base_m - moy_team) / moy_team * 100;
									double diff_3_p = (moy_base_p - moy_team) / moy_team * 100;

									// Equipe tendace Defensive
									if (diff_m3 < 20)
									{
										IDbCommand modif_te_d_m3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=9 WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_d_m3.ExecuteNonQuery();
									}

									// Equipe tendace 8/34
									// meneur et pivot tres superieur a la moyenne de l'equipe
									else if ((diff_3_m > 15) && (diff_3_p > 15))
									{
										IDbCommand modif_te_8_m3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=10 WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_8_m3.ExecuteNonQuery();
									}

									// Equipe tendance Tranzitionnel
									else if (nb_m == 1)
									{
										// In this style one lead gives 8 and two leads give 11.
										// The order of these codes differs from style 1, where one
										// lead gave 6 and two gave 7.
										IDbCommand modif_te_t_m3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=8 WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_t_m3.ExecuteNonQuery();
									}

									// Equipe tendance outside
									else if (nb_m == 2)
									{
										IDbCommand modif_te_o_m3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=11 WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_o_m3.ExecuteNonQuery();
									}

									// Equipe aleatoire 
									else
									{
										// Five entries, so the bound is 5. Within this style, 12
										// can only come from this random pick.
										int[] t_te_3_m3 = new[] {8, 9, 10, 11, 12};
										Random r_te_3_m3 = new Random((int) DateTime.Now.Ticks);
										int rd_te_3_m3 = t_te_3_m3[r_te_3_m3.Next(0, 5)];
										IDbCommand modif_te_3_m3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=" + rd_te_3_m3 + " WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_3_m3.ExecuteNonQuery();
									}

									break;

								// Equipe Victoria
								case 3:
									// Style 3 codes run from 13 to 16: narrow spread 14, strong
									// lead and pivot 13, one or two leads 15. Only the random pick
									// can give 16.
									double diff_m4 = ecart_type_j / moy_team * 100;
									double diff_4_m = (moy_base_m - moy_team) / moy_team * 100;
									double diff_4_p = (moy_base_p - moy_team) / moy_team * 100;

									// Equipe tendace Defensive
									if (diff_m4 < 20)
									{
										IDbCommand modif_te_d_m4 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=14 WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_d_m4.ExecuteNonQuery();
									}

									// Equipe tendace 8/34
									// meneur et pivot tres superieur a la moyenne de l'equipe
									else if ((diff_4_m > 15) && (diff_4_p > 15))
									{
										IDbCommand modif_te_8_m4 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=13 WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_8_m4.ExecuteNonQuery();
									}

									// Equipe tendance Tranzitionnel
									else if (nb_m == 1)
									{
										IDbCommand modif_te_t_m4 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=15 WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_t_m4.ExecuteNonQuery();
									}

									// Equipe tendance outside
									else if (nb_m == 2)
									{
										// Two leads also give 15 here, the same as one lead, so in
										// this style the lead count only separates 1 or 2 from the
										// random case.
										IDbCommand modif_te_o_m4 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=15 WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_o_m4.ExecuteNonQuery();
									}

									// Equipe aleatoire 
									else
									{
										// Next(0, 4) picks one of 13, 14, 15 or 16.
										int[] t_te_3_m4 = new[] {13, 14, 15, 16};
										Random r_te_3_m4 = new Random((int) DateTime.Now.Ticks);
										int rd_te_3_m4 = t_te_3_m4[r_te_3_m4.Next(0, 4)];
										IDbCommand modif_te_3_m4 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=" + rd_te_3_m4 + " WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_3_m4.ExecuteNonQuery();
									}

									break;

								// Equipe Perimetre
								case 4:
									// Style 4 codes run from 17 to 20: narrow spread 20, strong
									// lead and pivot 17, one or two leads 18. Only the random pick
									// can give 19.
									double diff_m5 = ecart_type_j / moy_team * 100;
									double diff_5_m = (moy_base_m - moy_team) / moy_team * 100;
									double diff_5_p = (moy_base_p - moy_team) / moy_team * 100;

									// Equipe tendace Defensive
									if (diff_m5 < 20)
									{
										IDbCommand modif_te_d_m5 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=20 WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_d_m5.ExecuteNonQuery();
									}

									// Equipe tendace 8/34
									// meneur et pivot tres superieur a la moyenne de l'equipe
									else if ((diff_5_m > 15) && (diff_5_p > 15))
									{
										IDbCommand modif_te_8_m5 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=17 WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_8_m5.ExecuteNonQuery();
									}

									// Equipe tendance Tranzitionnel
									else if (nb_m == 1)
									{
										IDbCommand modif_te_t_m5 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=18 WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_t_m5.ExecuteNonQuery();
									}

									// Equipe tendance outside
									else if (nb_m == 2)
									{
										// Two leads give 18 as well, matching the one-lead case
										// just above.
										IDbCommand modif_te_o_m5 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=18 WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_o_m5.ExecuteNonQuery();
									}

									// Equipe aleatoire 
									else
									{
										// Next(0, 4) picks 17, 18, 19 or 20.
										int[] t_te_3_m5 = new[] {17, 18, 19, 20};
										Random r_te_3_m5 = new Random((int) DateTime.Now.Ticks);
										int rd_te_3_m5 = t_te_3_m5[r_te_3_m5.Next(0, 4)];
										IDbCommand modif_te_3_m5 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=" + rd_te_3_m5 + " WHERE id_equipe=" + rs_e_id, sql_connexion);
										modif_te_3_m5.ExecuteNonQuery();
									}

									// After this switch, control goes straight to the end of the
									// inner try and on to the next team.
									break;
							}
						}

						// Equipe de moins de 5 joueurs
						else if (nb_j < 5)
						{
							// 3 or 4 counted contracts: the coach style is switched first, then
							// the lead count nb_m. Each leaf runs the same spread, then 8/34, then
							// else chain with its own codes. This band has no random pick, and a
							// style outside 0 to 4 leaves type_jeu unchanged.
							switch (coach_type_jeu)
							{
								// Equipe Flex
								case 0:
									// Under style 0, no lead gives 3, 2 or 1 with a spread
									// threshold of 15. One lead keeps those codes but raises the
									// threshold to 20. Two leads use 5, 4, 7, and three or more
									// use 9, 4, 12.
									switch (nb_m)
									{
										// Equipe sans meneurs
										case 0:
											// With the earlier example, diff 13.6 under 15 gives
											// 3. A diff of 17 with lead and pivot both more than
											// 15% above the mean gives 2; otherwise the result is
											// 1.
											double diff = ecart_type_j / moy_team * 100;
											double diff_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff < 15)
											{
												IDbCommand modif_te_d = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=3 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											// meneur et pivot tres superieur a la moyenne de l'equipe
											else if ((diff_m > 15) && (diff_p > 15))
											{
												IDbCommand modif_te_8 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=2 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=1 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t.ExecuteNonQuery();
											}

											break;

										// Equipe avec un meneurs
										case 1:
											double diff_1m = ecart_type_j / moy_team * 100;
											double diff_1m_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_1m_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff_1m < 20)
											{
												IDbCommand modif_te_d_1m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=3 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d_1m.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											// meneur et pivot tres superieur a la moyenne de l'equipe
											else if ((diff_1m_m > 15) && (diff_1m_p > 15))
											{
												IDbCommand modif_te_8_1m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=2 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8_1m.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t_1m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=1 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t_1m.ExecuteNonQuery();
											}

											break;

										// Equipe avec deux meneurs
										case 2:
											double diff_2m = ecart_type_j / moy_team * 100;
											double diff_2m_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_2m_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff_2m < 20)
											{
												IDbCommand modif_te_d_2m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=5 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d_2m.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											// meneur et pivot tres superieur a la moyenne de l'equipe
											else if ((diff_2m_m > 15) && (diff_2m_p > 15))
											{
												IDbCommand modif_te_8_2m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=4 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8_2m.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t_2m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=7 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t_2m.ExecuteNonQuery();
											}

											break;
										//Equipe avec 3 meneurs
										default:
											// default takes every lead count above 2; a count
											// cannot be negative.
											double diff_3m = ecart_type_j / moy_team * 100;
											double diff_3m_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_3m_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff_3m < 20)
											{
												IDbCommand modif_te_d_3m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=9 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d_3m.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											// meneur et pivot tres superieur a la moyenne de l'equipe
											else if ((diff_3m_m > 15) && (diff_3m_p > 15))
											{
												// This 8/34 leaf writes 4, the same code as the
												// two-lead case, while the spread and final cases
												// use 9 and 12.
												IDbCommand modif_te_8_3m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=4 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8_3m.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t_3m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=12 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t_3m.ExecuteNonQuery();
											}

											break;
									}

									break;

								// Equipe Mouvement
								case 1:
									// Style 1: no lead and one lead share the codes 5, 4, 6 but
									// use thresholds 15 and 20. Two leads always give 7 without
									// any test, and three or more use 9, 10, 12.
									switch (nb_m)
									{
										// Equipe avec 0 meneurs
										case 0:
											double diff = ecart_type_j / moy_team * 100;
											double diff_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff < 15)
											{
												IDbCommand modif_te_d = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=5 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											// meneur et pivot tres superieur a la moyenne de l'equipe
											else if ((diff_m > 15) && (diff_p > 15))
											{
												IDbCommand modif_te_8 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=4 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=6 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t.ExecuteNonQuery();
											}

											break;

										// Equipe avec un meneur 
										case 1:
											double diff_1m = ecart_type_j / moy_team * 100;
											double diff_1m_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_1m_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff_1m < 20)
											{
												IDbCommand modif_te_d_1m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=5 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d_1m.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											// meneur et pivot tres superieur a la moyenne de l'equipe
											else if ((diff_1m_m > 15) && (diff_1m_p > 15))
											{
												IDbCommand modif_te_8_1m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=4 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8_1m.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t_1m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=6 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t_1m.ExecuteNonQuery();
											}

											break;
										// Equipe avec 2 meneurs 
										case 2:
											// Two leads under style 1 skip the percentage tests,
											// so the team mean, spread and best averages do not
											// affect this code.
											IDbCommand modif_te_o_2m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=7 WHERE id_equipe=" + rs_e_id, sql_connexion);
											modif_te_o_2m.ExecuteNonQuery();
											break;
										// Equipe avec 3 meneurs
										default:
											double diff_m3 = ecart_type_j / moy_team * 100;
											double diff_3_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_3_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff_m3 < 20)
											{
												IDbCommand modif_te_d_m3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=9 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d_m3.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											// meneur et pivot tres superieur a la moyenne de l'equipe
											else if ((diff_3_m > 15) && (diff_3_p > 15))
											{
												IDbCommand modif_te_8_m3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=10 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8_m3.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t_3m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=12 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t_3m.ExecuteNonQuery();
											}

											break;
									}

									break;

								// Equipe Flow
								case 2:
									// Style 2: every lead count uses a spread threshold of 20. No
									// lead and one lead give 9, 10, 8. Two leads end on 11, three
									// on 12, and more than three switch to 14, 13, 16.
									switch (nb_m)
									{
										// Equipe avec 0 meneurs
										case 0:
											double diff = ecart_type_j / moy_team * 100;
											double diff_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff < 20)
											{
												IDbCommand modif_te_d = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=9 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											// meneur et pivot tres superieur a la moyenne de l'equipe
											else if ((diff_m > 15) && (diff_p > 15))
											{
												IDbCommand modif_te_8 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=10 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=8 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t.ExecuteNonQuery();
											}

											break;
										// Equipe avec 1 meneur
										case 1:
											double diff_1m = ecart_type_j / moy_team * 100;
											double diff_1m_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_1m_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff_1m < 20)
											{
												IDbCommand modif_te_d_1m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=9 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d_1m.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											// meneur et pivot tres superieur a la moyenne de l'equipe
											else if ((diff_1m_m > 15) && (diff_1m_p > 15))
											{
												IDbCommand modif_te_8_1m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=10 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8_1m.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t_1m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=8 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t_1m.ExecuteNonQuery();
											}

											break;
										// Equipe avec 2 meneurs
										case 2:
											double diff_2m = ecart_type_j / moy_team * 100;
											double diff_2m_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_2m_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff_2m < 20)
											{
												IDbCommand modif_te_d_2m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=9 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d_2m.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											// meneur et pivot tres superieur a la moyenne de l'equipe
											else if ((diff_2m_m > 15) && (diff_2m_p > 15))
											{
												IDbCommand modif_te_8_2m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=10 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8_2m.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t_2m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=11 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t_2m.ExecuteNonQuery();
											}

											break;
										// Equipe avec 3 meneurs
										case 3:

											// Three leads keep 9 and 10 for the first two tests,
											// like fewer leads, and differ only in the final code,
											// 12.
											double diff_3m = ecart_type_j / moy_team * 100;
											double diff_3m_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_3m_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff_3m < 20)
											{
												IDbCommand modif_te_d_3m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=9 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d_3m.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											// meneur et pivot tres superieur a la moyenne de l'equipe
											else if ((diff_3m_m > 15) && (diff_3m_p > 15))
											{
												IDbCommand modif_te_8_3m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=10 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8_3m.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t_3m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=12 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t_3m.ExecuteNonQuery();
											}

											break;
										// Equipe avec plus de 3 meneurs
										default:
											// More than three leads. Example: a 25% spread with
											// lead and pivot both 20% above the mean skips 14 and
											// gives 13.
											double diff_4m = ecart_type_j / moy_team * 100;
											double diff_4m_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_4m_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff_4m < 20)
											{
												IDbCommand modif_te_d_4m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=14 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d_4m.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											// meneur et pivot tres superieur a la moyenne de l'equipe
											else if ((diff_4m_m > 15) && (diff_4m_p > 15))
											{
												IDbCommand modif_te_8_4m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=13 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8_4m.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t_4m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=16 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t_4m.ExecuteNonQuery();
											}

											break;
									}

									break;

								// Equipe Victoria
								case 3:
									// Style 3: for zero to three leads the first two tests give 14
									// and 13. The final code is 8 for no lead, 15 for one or two,
									// and 16 for three. More than three leads use 20, 17, 19.
									switch (nb_m)
									{
										// Equipe avec 0 meneurs
										case 0:
											double diff = ecart_type_j / moy_team * 100;
											double diff_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff < 20)
											{
												IDbCommand modif_te_d = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=14 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											// meneur et pivot tres superieur a la moyenne de l'equipe
											else if ((diff_m > 15) && (diff_p > 15))
											{
												IDbCommand modif_te_8 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=13 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=8 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t.ExecuteNonQuery();
											}

											break;
										// Equipe avec 1 meneur
										case 1:
											double diff_1m = ecart_type_j / moy_team * 100;
											double diff_1m_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_1m_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff_1m < 20)
											{
												IDbCommand modif_te_d_1m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=14 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d_1m.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											// meneur et pivot tres superieur a la moyenne de l'equipe
											else if ((diff_1m_m > 15) && (diff_1m_p > 15))
											{
												IDbCommand modif_te_8_1m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=13 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8_1m.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t_1m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=15 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t_1m.ExecuteNonQuery();
											}

											break;
										// Equipe avec 2 meneurs 
										case 2:
											double diff_2m = ecart_type_j / moy_team * 100;
											double diff_2m_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_2m_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff_2m < 20)
											{
												IDbCommand modif_te_d_2m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=14 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d_2m.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											// meneur et pivot tres superieur a la moyenne de l'equipe
											else if ((diff_2m_m > 15) && (diff_2m_p > 15))
											{
												IDbCommand modif_te_8_2m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=13 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8_2m.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t_2m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=15 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t_2m.ExecuteNonQuery();
											}

											break;
										// Equipe avec 3 meneurs
										case 3:
											double diff_3m = ecart_type_j / moy_team * 100;
											double diff_3m_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_3m_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff_3m < 20)
											{
												IDbCommand modif_te_d_3m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=14 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d_3m.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											// meneur et pivot tres superieur a la moyenne de l'equipe
											else if ((diff_3m_m > 15) && (diff_3m_p > 15))
											{
												IDbCommand modif_te_8_3m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=13 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8_3m.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t_3m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=16 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t_3m.ExecuteNonQuery();
											}

											break;
										// Equipe avec plus de 3 meneurs
										default:
											double diff_4m = ecart_type_j / moy_team * 100;
											double diff_4m_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_4m_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff_4m < 20)
											{
												// More than three leads under style 3 use the codes
												// also used by style 4 in this band.
												IDbCommand modif_te_d_4m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=20 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d_4m.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											// meneur et pivot tres superieur a la moyenne de l'equipe
											else if ((diff_4m_m > 15) && (diff_4m_p > 15))
											{
												IDbCommand modif_te_8_4m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=17 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8_4m.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t_4m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=19 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t_4m.ExecuteNonQuery();
											}

											break;
									}

									break;

								// Equipe Perimetre
								case 4:
									// Style 4: no lead gives 14, 13, 8; one lead gives 20, 17, 15;
									// two and three leads give 20, 17, 18; more than three give
									// 20, 17, 19.
									switch (nb_m)
									{
										// Equipe avec 0 meneurs
										case 0:
											double diff = ecart_type_j / moy_team * 100;
											double diff_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff < 20)
											{
												IDbCommand modif_te_d = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=14 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											// meneur et pivot tres superieur a la moyenne de l'equipe
											else if ((diff_m > 15) && (diff_p > 15))
											{
												IDbCommand modif_te_8 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=13 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=8 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t.ExecuteNonQuery();
											}

											break;
										// Equipe avec 1 meneur
										case 1:
											double diff_1m = ecart_type_j / moy_team * 100;
											double diff_1m_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_1m_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff_1m < 20)
											{
												IDbCommand modif_te_d_1m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=20 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d_1m.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											// meneur et pivot tres superieur a la moyenne de l'equipe
											else if ((diff_1m_m > 15) && (diff_1m_p > 15))
											{
												IDbCommand modif_te_8_1m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=17 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8_1m.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t_1m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=15 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t_1m.ExecuteNonQuery();
											}

											break;
										// Equipe avec 2 meneurs 
										case 2:
											double diff_2m = ecart_type_j / moy_team * 100;
											double diff_2m_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_2m_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff_2m < 20)
											{
												IDbCommand modif_te_d_2m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=20 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d_2m.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											// meneur et pivot tres superieur a la moyenne de l'equipe
											else if ((diff_2m_m > 15) && (diff_2m_p > 15))
											{
												IDbCommand modif_te_8_2m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=17 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8_2m.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t_2m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=18 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t_2m.ExecuteNonQuery();
											}

											break;
										// Equipe avec 3 meneurs
										case 3:
											double diff_3m = ecart_type_j / moy_team * 100;
											double diff_3m_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_3m_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff_3m < 20)
											{
												IDbCommand modif_te_d_3m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=20 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d_3m.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											// meneur et pivot tres superieur a la moyenne de l'equipe
											else if ((diff_3m_m > 15) && (diff_3m_p > 15))
											{
												IDbCommand modif_te_8_3m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=17 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8_3m.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t_3m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=18 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t_3m.ExecuteNonQuery();
											}

											break;
										// Equipe avec plus de 3 meneurs
										default:
											double diff_4m = ecart_type_j / moy_team * 100;
											double diff_4m_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_4m_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff_4m < 20)
											{
												IDbCommand modif_te_d_4m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=20 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d_4m.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											// meneur et pivot tres superieur a la moyenne de l'equipe
											else if ((diff_4m_m > 15) && (diff_4m_p > 15))
											{
												IDbCommand modif_te_8_4m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=17 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8_4m.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t_4m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=19 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t_4m.ExecuteNonQuery();
											}

											break;
									}

									break;
							}
						}

						// Equipe de 5 joueurs ou plus
						else
						{
							// Five or more counted contracts: the lead count is switched first,
							// then the coach style, then nb_j_pvm. No lead gives 0 and more than
							// three leads give 19, without looking at the coach or the
							// percentages.
							switch (nb_m)
							{
								// Equipe sans meneurs
								case 0:
									// 0 is written only here: a team of five or more counted
									// contracts with no started lead contract.
									IDbCommand modif_te_f = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=0 WHERE id_equipe=" + rs_e_id, sql_connexion);
									modif_te_f.ExecuteNonQuery();
									break;

								// Equipe avec un meneur
								case 1:
									// One lead: styles 0, 1 and 2 have their own blocks. Every
									// other style value, including 3 and 4, goes to default, so
									// this level always writes a code.
									switch (coach_type_jeu)
									{
										// Equipe Flex
										case 0:
											// Style 0 with no responsabilite-3 contract gives 5,
											// 4, 6; with one or more it gives 3, 2, 1. Both paths
											// use a spread threshold of 15.
											if (nb_j_pvm == 0)
											{
												double diff = ecart_type_j / moy_team * 100;
												double diff_m = (moy_base_m - moy_team) / moy_team * 100;
												double diff_p = (moy_base_p - moy_team) / moy_team * 100;

												// Equipe tendace Defensive
												if (diff < 15)
												{
													IDbCommand modif_te_d = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=5 WHERE id_equipe=" + rs_e_id, sql_connexion);
													modif_te_d.ExecuteNonQuery();
												}

												// Equipe tendace 8/34
												else if ((diff_m > 15) && (diff_p > 15))
												{
													IDbCommand modif_te_8 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=4 WHERE id_equipe=" + rs_e_id, sql_connexion);
													modif_te_8.ExecuteNonQuery();
												}

												// Equipe tendance Tranzitionnel
												else
												{
													IDbCommand modif_te_t = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=6 WHERE id_equipe=" + rs_e_id, sql_connexion);
													modif_te_t.ExecuteNonQuery();
												}
											}

											else
											{
												// Same three tests as above, but with the codes 3,
												// 2, 1. Example: a spread of 20% with the lead 10%
												// above the mean fails both tests and gives 1.
												double diff_1 = ecart_type_j / moy_team * 100;
												double diff_1_m = (moy_base_m - moy_team) / moy_team * 100;
												double diff_1_p = (moy_base_p - moy_team) / moy_team * 100;

												// Equipe tendace Defensive
												if (diff_1 < 15)
												{
													IDbCommand modif_te_d_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=3 WHERE id_equipe=" + rs_e_id, sql_connexion);
													modif_te_d_1.ExecuteNonQuery();
												}

												// Equipe tendace 8/34
												else if ((diff_1_m > 15) && (diff_1_p > 15))
												{
													IDbCommand modif_te_8_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=2 WHERE id_equipe=" + rs_e_id, sql_connexion);
													modif_te_8_1.ExecuteNonQuery();
												}

												// Equipe tendance Tranzitionnel
												else
												{
													IDbCommand modif_te_t_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=1 WHERE id_equipe=" + rs_e_id, sql_connexion);
													modif_te_t_1.ExecuteNonQuery();
												}
											}

											break;

										// Equipe Mouvement
										case 1:
											// Style 1: nb_j_pvm 0, 1 and 2 all give 5, 4, 6, and
											// three or more switch to 3, 2, 1. Every leaf uses a
											// threshold of 15.
											switch (nb_j_pvm)
											{
												case 0:
													// With the earlier example, diff 13.6 is under 15,
													// so the result here is 5.
													double diff_1m = ecart_type_j / moy_team * 100;
													double diff_1m_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_1m_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendance defensive
													if (diff_1m < 15)
													{
														IDbCommand modif_te_d_1m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=5 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_1m.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_1m_m > 15) && (diff_1m_p > 15))
													{
														IDbCommand modif_te_8_m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=4 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_m.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=6 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_m.ExecuteNonQuery();
													}

													break;

												case 1:
													double diff_1_2 = ecart_type_j / moy_team * 100;
													double diff_1_m2 = (moy_base_m - moy_team) / moy_team * 100;
													double diff_1_p2 = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendance défensive
													if (diff_1_2 < 15)
													{
														IDbCommand modif_te_d_1_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=5 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_1_2.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_1_m2 > 15) && (diff_1_p2 > 15))
													{
														IDbCommand modif_te_8_1_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=4 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_1_2.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_1_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=6 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_1_2.ExecuteNonQuery();
													}

													break;

												case 2:
													double diff_2_2 = ecart_type_j / moy_team * 100;
													double diff_2_m2 = (moy_base_m - moy_team) / moy_team * 100;
													double diff_2_p2 = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendance défensive
													if (diff_2_2 < 15)
													{
														IDbCommand modif_te_d_2_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=5 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_2_2.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_2_m2 > 15) && (diff_2_p2 > 15))
													{
														IDbCommand modif_te_8_2_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=4 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_2_2.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_2_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=6 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_2_2.ExecuteNonQuery();
													}

													break;

												// Three or more responsabilite-3 contracts move
												// style 1 onto the codes 3, 2, 1.
												default:
													double diff_3_2 = ecart_type_j / moy_team * 100;
													double diff_3_m2 = (moy_base_m - moy_team) / moy_team * 100;
													double diff_3_p2 = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendance défensive
													if (diff_3_2 < 15)
													{
														IDbCommand modif_te_d_3_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=3 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_3_2.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_3_m2 > 15) && (diff_3_p2 > 15))
													{
														IDbCommand modif_te_8_3_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=2 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_3_2.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_3_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=1 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_3_2.ExecuteNonQuery();
													}

													break;
											}

											break;

										// Equipe Flow 
										case 2:
											// Style 2: nb_j_pvm 0 and 1 give 9, 10, 8; 2 gives 5,
											// 4, 6; three or more give 3, 2, 1. The threshold is
											// 15 throughout.
											switch (nb_j_pvm)
											{
												case 0:
													// Here diff_m holds the spread percentage, not the
													// lead percentage; the lead and pivot percentages
													// are diff_1m_m and diff_1m_p.
													double diff_m = ecart_type_j / moy_team * 100;
													double diff_1m_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_1m_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendace Defensive
													if (diff_m < 15)
													{
														IDbCommand modif_te_d_m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=9 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_m.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_1m_m > 15) && (diff_1m_p > 15))
													{
														IDbCommand modif_te_8_m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=10 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_m.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=8 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_m.ExecuteNonQuery();
													}

													break;

												case 1:
													double diff = ecart_type_j / moy_team * 100;
													double diff_2_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_2_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendance Defensive
													if (diff < 15)
													{
														IDbCommand modif_te_d_2m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=9 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_2m.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_2_m > 15) && (diff_2_p > 15))
													{
														IDbCommand modif_te_8_2m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=10 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_2m.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_2m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=8 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_2m.ExecuteNonQuery();
													}

													break;

												case 2:
													double diff_3 = ecart_type_j / moy_team * 100;
													double diff_3_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_3_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendance Defensive
													if (diff_3 < 15)
													{
														IDbCommand modif_te_d_3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=5 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_3.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_3_m > 15) && (diff_3_p > 15))
													{
														IDbCommand modif_te_8_3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=4 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_3.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=6 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_3.ExecuteNonQuery();
													}

													break;

												default:
													double diff_4 = ecart_type_j / moy_team * 100;
													double diff_4_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_4_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendance Defensive
													if (diff_4 < 15)
													{
														IDbCommand modif_te_d_4 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=3 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_4.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_4_m > 15) && (diff_4_p > 15))
													{
														IDbCommand modif_te_8_4 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=2 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_4.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_4 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=1 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_4.ExecuteNonQuery();
													}

													break;
											}

											break;

										// Equipe Victoria et Perimetre
										default:
											// Any style other than 0, 1 or 2: nb_j_pvm 0 gives 14,
											// 13, 8; 1 and 2 give 9, 10, 8; three or more give 5,
											// 4, 6. The threshold is 15 throughout.
											switch (nb_j_pvm)
											{
												case 0:
													double diff_1 = ecart_type_j / moy_team * 100;
													double diff_1_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_1_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendace Defensive
													if (diff_1 < 15)
													{
														IDbCommand modif_te_d_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=14 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_1.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_1_m > 15) && (diff_1_p > 15))
													{
														IDbCommand modif_te_8_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=13 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_1.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=8 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_1.ExecuteNonQuery();
													}

													break;

												case 1:
													double diff = ecart_type_j / moy_team * 100;
													double diff_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_p = (moy_base_p - moy_team) / moy_team * 100;
													// Equipe tendace Defensive
													if (diff < 15)
													{
														IDbCommand modif_te_d = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=9 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_m > 15) && (diff_p > 15))
													{
														IDbCommand modif_te_8 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=10 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=8 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t.ExecuteNonQuery();
													}

													break;

												case 2:
													double diff_2 = ecart_type_j / moy_team * 100;
													double diff_2_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_2_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendace Defensive
													if (diff_2 < 15)
													{
														IDbCommand modif_te_d_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=9 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_2.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_2_m > 15) && (diff_2_p > 15))
													{
														IDbCommand modif_te_8_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=10 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_2.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=8 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_2.ExecuteNonQuery();
													}

													break;

												default:
													double diff_3 = ecart_type_j / moy_team * 100;
													double diff_3_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_3_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendace Defensive
													if (diff_3 < 15)
													{
														IDbCommand modif_te_d_3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=5 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_3.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_3_m > 15) && (diff_3_p > 15))
													{
														IDbCommand modif_te_8_3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=4 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_3.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=6 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_3.ExecuteNonQuery();
													}

													break;
											}

											break;
									}

									break;

								// Equipe avec 2 meneurs
								case 2:
									// Two leads: styles 0 to 4 are listed. Any other style value
									// matches no case and leaves type_jeu unchanged.
									switch (coach_type_jeu)
									{
										// Equipe Flex
										case 0:
											// Both outcomes of this test write 7. For style 0 with
											// two leads the code is 7 whatever nb_j_pvm is, and no
											// percentage is computed.
											if (nb_j_pvm == 0)
											{
												IDbCommand modif_te_f_m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=7 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_f_m.ExecuteNonQuery();
											}
											else
											{
												IDbCommand modif_te_f_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=7 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_f_2.ExecuteNonQuery();
											}

											break;

										// Equipe Mouvement 
										case 1:
											// As for style 0, both outcomes write 7, so style 1
											// with two leads also always gives 7.
											if (nb_j_pvm == 0)
											{
												IDbCommand modif_te_m_m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=7 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_m_m.ExecuteNonQuery();
											}
											else
											{
												IDbCommand modif_te_m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=7 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_m.ExecuteNonQuery();
											}

											break;

										// Equipe Flow
										case 2:
											// Style 2 with two leads ignores nb_j_pvm and uses a
											// threshold of 15, giving 9, 10 or 11.
											double diff = ecart_type_j / moy_team * 100;
											double diff_m = (moy_base_m - moy_team) / moy_team * 100;
											double diff_p = (moy_base_p - moy_team) / moy_team * 100;

											// Equipe tendace Defensive
											if (diff < 15)
											{
												IDbCommand modif_te_d_2m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=9 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_d_2m.ExecuteNonQuery();
											}

											// Equipe tendace 8/34
											else if ((diff_m > 15) && (diff_p > 15))
											{
												IDbCommand modif_te_8_2m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=10 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_8_2m.ExecuteNonQuery();
											}

											// Equipe tendance Tranzitionnel
											else
											{
												IDbCommand modif_te_t_2m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=11 WHERE id_equipe=" + rs_e_id, sql_connexion);
												modif_te_t_2m.ExecuteNonQuery();
											}

											break;

										// Equipe Victoria
										case 3:
											// Style 3 with two leads uses a threshold of 20:
											// nb_j_pvm 0 gives 14, 13, 15; 1 gives 9, 10, 12; two
											// or more give 5, 4, 7.
											switch (nb_j_pvm)
											{
												case 0:
													double diff_0 = ecart_type_j / moy_team * 100;
													double diff_0_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_0_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendance Defensive
													if (diff_0 < 20)
													{
														IDbCommand modif_te_d_m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=14 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_m.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_0_m > 15) && (diff_0_p > 15))
													{
														IDbCommand modif_te_8_m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=13 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_m.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=15 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_m.ExecuteNonQuery();
													}

													break;

												case 1:
													double diff_1 = ecart_type_j / moy_team * 100;
													double diff_1_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_1_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendace Defensive
													if (diff_1 < 20)
													{
														IDbCommand modif_te_d_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=9 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_1.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_1_m > 15) && (diff_1_p > 15))
													{
														IDbCommand modif_te_8_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=10 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_1.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=12 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_1.ExecuteNonQuery();
													}

													break;

												default:
													double diff_2 = ecart_type_j / moy_team * 100;
													double diff_2_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_2_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendace Defensive
													if (diff_2 < 20)
													{
														IDbCommand modif_te_d_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=5 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_2.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_2_m > 15) && (diff_2_p > 15))
													{
														IDbCommand modif_te_8_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=4 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_2.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=7 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_2.ExecuteNonQuery();
													}

													break;
											}

											break;

										// Equipe Perimetre
										case 4:
											// Style 4 with two leads uses a threshold of 20:
											// nb_j_pvm 0 gives 20, 17, 15; 1 gives 14, 13, 15; two
											// or more give 9, 10, 12.
											switch (nb_j_pvm)
											{
												case 0:
													double diff_1 = ecart_type_j / moy_team * 100;
													double diff_1_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_1_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendace Defensive
													if (diff_1 < 20)
													{
														IDbCommand modif_te_d_m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=20 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_m.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_1_m > 15) && (diff_1_p > 15))
													{
														IDbCommand modif_te_8_m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=17 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_m.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_m = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=15 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_m.ExecuteNonQuery();
													}

													break;

												case 1:
													double diff_2 = ecart_type_j / moy_team * 100;
													double diff_2_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_2_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendance Defensive
													if (diff_2 < 20)
													{
														IDbCommand modif_te_d = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=14 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_2_m > 15) && (diff_2_p > 15))
													{
														IDbCommand modif_te_8 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=13 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=15 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t.ExecuteNonQuery();
													}

													break;

												default:
													double diff_3 = ecart_type_j / moy_team * 100;
													double diff_3_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_3_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendance Defensive
													if (diff_3 < 20)
													{
														IDbCommand modif_te_d_3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=9 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_3.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_3_m > 15) && (diff_3_p > 15))
													{
														IDbCommand modif_te_8_3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=10 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_3.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=12 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_3.ExecuteNonQuery();
													}

													break;
											}

											break;
									}

									break;

								// Equipe avec 3 meneurs 
								case 3:
									// Three leads: styles 0, 1 and 2 use a threshold of 15 when
									// nb_j_pvm is 0 or 1 and 20 above that. Styles 3 and 4 use 15
									// only when nb_j_pvm is 0. Style values outside 0 to 4 write
									// nothing.
									switch (coach_type_jeu)
									{
										// Equipe Flex
										case 0:
											// Style 0: nb_j_pvm 0 gives 9, 10, 12; 1 gives 5, 4,
											// 12; 2 gives 5, 4, 7; three or more give 3, 2, 7.
											switch (nb_j_pvm)
											{
												case 0:
													double diff = ecart_type_j / moy_team * 100;
													double diff_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendace Defensive
													if (diff < 15)
													{
														IDbCommand modif_te_d = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=9 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_m > 15) && (diff_p > 15))
													{
														IDbCommand modif_te_8 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=10 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=12 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t.ExecuteNonQuery();
													}

													break;

												case 1:
													double diff_1 = ecart_type_j / moy_team * 100;
													double diff_1_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_1_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendace Defensive
													if (diff_1 < 15)
													{
														IDbCommand modif_te_d_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=5 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_1.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_1_m > 15) && (diff_1_p > 15))
													{
														IDbCommand modif_te_8_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=4 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_1.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=12 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_1.ExecuteNonQuery();
													}

													break;

												case 2:
													double diff_2 = ecart_type_j / moy_team * 100;
													double diff_2_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_2_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendace Defensive
													if (diff_2 < 20)
													{
														IDbCommand modif_te_d_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=5 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_2.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_2_m > 15) && (diff_2_p > 15))
													{
														IDbCommand modif_te_8_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=4 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_2.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=7 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_2.ExecuteNonQuery();
													}

													break;

												default:
													double diff_3 = ecart_type_j / moy_team * 100;
													double diff_3_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_3_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendace Defensive
													if (diff_3 < 20)
													{
														IDbCommand modif_te_d_3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=3 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_3.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_3_m > 15) && (diff_3_p > 15))
													{
														IDbCommand modif_te_8_3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=2 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_3.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=7 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_3.ExecuteNonQuery();
													}

													break;
											}

											break;

										// Equipe Mouvement
										case 1:
											// Style 1: nb_j_pvm 0 and 1 give 9, 10, 12; 2 gives 5,
											// 4, 12; three or more give 5, 4, 7.
											switch (nb_j_pvm)
											{
												case 0:
													double diff = ecart_type_j / moy_team * 100;
													double diff_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendace Defensive
													if (diff < 15)
													{
														IDbCommand modif_te_d = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=9 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_m > 15) && (diff_p > 15))
													{
														IDbCommand modif_te_8 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=10 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=12 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t.ExecuteNonQuery();
													}

													break;

												case 1:
													double diff_1 = ecart_type_j / moy_team * 100;
													double diff_1_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_1_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendace Defensive
													if (diff_1 < 15)
													{
														IDbCommand modif_te_d_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=9 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_1.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_1_m > 15) && (diff_1_p > 15))
													{
														IDbCommand modif_te_8_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=10 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_1.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=12 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_1.ExecuteNonQuery();
													}

													break;

												case 2:
													double diff_2 = ecart_type_j / moy_team * 100;
													double diff_2_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_2_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendace Defensive
													if (diff_2 < 20)
													{
														IDbCommand modif_te_d_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=5 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_2.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_2_m > 15) && (diff_2_p > 15))
													{
														IDbCommand modif_te_8_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=4 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_2.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=12 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_2.ExecuteNonQuery();
													}

													break;

												default:
													double diff_3 = ecart_type_j / moy_team * 100;
													double diff_3_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_3_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendace Defensive
													if (diff_3 < 20)
													{
														IDbCommand modif_te_d_3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=5 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_3.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_3_m > 15) && (diff_3_p > 15))
													{
														IDbCommand modif_te_8_3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=4 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_3.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=7 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_3.ExecuteNonQuery();
													}

													break;
											}

											break;

										// Equipe Flow
										case 2:
											// Style 2: nb_j_pvm 0 and 1 give 9, 10, 12; three or
											// more give 5, 4, 7.
											switch (nb_j_pvm)
											{
												case 0:
													double diff = ecart_type_j / moy_team * 100;
													double diff_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendace Defensive
													if (diff < 15)
													{
														IDbCommand modif_te_d = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=9 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_m > 15) && (diff_p > 15))
													{
														IDbCommand modif_te_8 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=10 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=12 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t.ExecuteNonQuery();
													}

													break;

												case 1:
													double diff_1 = ecart_type_j / moy_team * 100;
													double diff_1_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_1_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendace Defensive
													if (diff_1 < 15)
													{
														IDbCommand modif_te_d_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=9 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_1.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_1_m > 15) && (diff_1_p > 15))
													{
														IDbCommand modif_te_8_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=10 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_1.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=12 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_1.ExecuteNonQuery();
													}

													break;

												// nb_j_pvm 2 mixes codes: a spread under 20% gives
												// 5, strong lead and pivot give 10, and the final
												// case gives 12.
												case 2:
													double diff_2 = ecart_type_j / moy_team * 100;
													double diff_2_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_2_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendace Defensive
													if (diff_2 < 20)
													{
														IDbCommand modif_te_d_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=5 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_2.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_2_m > 15) && (diff_2_p > 15))
													{
														IDbCommand modif_te_8_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=10 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_2.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=12 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_2.ExecuteNonQuery();
													}

													break;

												default:
													double diff_3 = ecart_type_j / moy_team * 100;
													double diff_3_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_3_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendace Defensive
													if (diff_3 < 20)
													{
														IDbCommand modif_te_d_3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=5 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_3.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_3_m > 15) && (diff_3_p > 15))
													{
														IDbCommand modif_te_8_3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=4 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_3.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_3 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=7 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_3.ExecuteNonQuery();
													}

													break;
											}

											break;

										// Equipe Victoria
										case 3:
											// Style 3: nb_j_pvm 0 (threshold 15) and 1 (threshold
											// 20) give 14, 13, 16; two or more give 9, 10, 12.
											switch (nb_j_pvm)
											{
												case 0:
													double diff = ecart_type_j / moy_team * 100;
													double diff_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendance Defensive
													if (diff < 15)
													{
														IDbCommand modif_te_d = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=14 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_m > 15) && (diff_p > 15))
													{
														IDbCommand modif_te_8 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=13 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=16 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t.ExecuteNonQuery();
													}

													break;

												case 1:
													double diff_1 = ecart_type_j / moy_team * 100;
													double diff_1_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_1_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendance Defensive
													if (diff_1 < 20)
													{
														IDbCommand modif_te_d_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=14 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_1.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_1_m > 15) && (diff_1_p > 15))
													{
														IDbCommand modif_te_8_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=13 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_1.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=16 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_1.ExecuteNonQuery();
													}

													break;

												default:
													double diff_2 = ecart_type_j / moy_team * 100;
													double diff_2_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_2_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendance Defensive
													if (diff_2 < 20)
													{
														IDbCommand modif_te_d_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=9 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_2.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_2_m > 15) && (diff_2_p > 15))
													{
														IDbCommand modif_te_8_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=10 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_2.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=12 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_2.ExecuteNonQuery();
													}

													break;
											}

											break;

										// Equipe Perimetre
										case 4:
											// Style 4: nb_j_pvm 0 (threshold 15) gives 20, 17, 18;
											// 1 gives 14, 17, 18; two or more give 9, 13, 16.
											switch (nb_j_pvm)
											{
												case 0:
													double diff = ecart_type_j / moy_team * 100;
													double diff_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendace Defensive
													if (diff < 15)
													{
														IDbCommand modif_te_d = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=20 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_m > 15) && (diff_p > 15))
													{
														IDbCommand modif_te_8 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=17 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=18 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t.ExecuteNonQuery();
													}

													break;

												case 1:
													double diff_1 = ecart_type_j / moy_team * 100;
													double diff_1_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_1_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendace Defensive
													if (diff_1 < 20)
													{
														IDbCommand modif_te_d_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=14 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_1.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_1_m > 15) && (diff_1_p > 15))
													{
														IDbCommand modif_te_8_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=17 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_1.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_1 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=18 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_1.ExecuteNonQuery();
													}

													break;

												default:
													double diff_2 = ecart_type_j / moy_team * 100;
													double diff_2_m = (moy_base_m - moy_team) / moy_team * 100;
													double diff_2_p = (moy_base_p - moy_team) / moy_team * 100;

													// Equipe tendace Defensive
													if (diff_2 < 20)
													{
														IDbCommand modif_te_d_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=9 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_d_2.ExecuteNonQuery();
													}

													// Equipe tendace 8/34
													else if ((diff_2_m > 15) && (diff_2_p > 15))
													{
														IDbCommand modif_te_8_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=13 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_8_2.ExecuteNonQuery();
													}

													// Equipe tendance Tranzitionnel
													else
													{
														IDbCommand modif_te_t_2 = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=16 WHERE id_equipe=" + rs_e_id, sql_connexion);
														modif_te_t_2.ExecuteNonQuery();
													}

													break;
											}

											break;
									}

									break;

								// Equipe avec plus de 3 meneurs
								default:
									// More than three started lead contracts always give 19 for a
									// team in this band.
									IDbCommand modif_te_others = new SqlCeCommand("UPDATE DYN_equipe SET type_jeu=19 WHERE id_equipe=" + rs_e_id, sql_connexion);
									modif_te_others.ExecuteNonQuery();
									break;
							}
						}
					}
					catch (Exception ep)
					{
						// Logs the team id and the exception message, then returns to the team
						// loop, so the next team is still processed.
						calculs.Erreur("Erreur Defin type equipe" + rs_e_id + " erreur:" + ep.Message);
					}
				}

				// Reached only when the loop finishes. If an exception goes to the outer handler,
				// these closing steps are skipped.
				rs_equipe.Dispose();
				sql_connexion.Close();
				sql_connexion.Dispose();
			}
			catch (Exception e_choose)
			{
				// rs_e_id here is the last team read, or 0 if none was read. No further team is
				// processed once this handler runs.
				calculs.Erreur("Pb definir type equipe" + rs_e_id + e_choose.Message);
			}

		}
	}
}
