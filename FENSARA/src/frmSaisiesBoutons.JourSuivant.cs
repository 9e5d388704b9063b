/*
 * Advances the simulated game by one or more days when the button is clicked. For each day it
 * reads the current date from DYN_date, runs the maintenance tasks tied to that date and the
 * pending rows of DYN_evenement, and rebuilds the unread-message badge. It then writes the next
 * date, splits the day's other matches across two background threads, and checks whether the
 * user's team (equipe_id) played that day. If it did, the user either plays the match live,
 * through lancer_match_click and then depart_match, or has it simulated; otherwise the messaging
 * view is shown. State is shared through form fields such as date_jour/date_mois/date_annee,
 * aujourdhui, NBSIMU, thread1/thread2 and the Non_lu/nb badge, so the date written at the end of
 * one day is what the next day reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Security.Permissions;
using System.Threading;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using Microsoft.DirectX.AudioVideoPlayback;

namespace FENSARA
{
   public partial class frmSaisiesBoutons : System.Windows.Forms.Form
   {
      public void jour_suivant_Click(Object sender, System.EventArgs e)
      {
         // A new run starts only when neither match thread from an earlier day is still running;
         // otherwise the SIMULATION_ENCOURS message is shown and nothing changes.
         if ((thread1 == null || !thread1.IsAlive) && (thread2 == null || !thread2.IsAlive))
         {
            // NBSIMU holds the number of days to run: 0 is treated as one day, and -1 keeps the
            // loop going until something sets NBSIMU to 0. The branch at the user's match day does
            // that, so with NBSIMU 0 and i already 1 the loop condition fails after that day.
            if (NBSIMU == 0)
            {
               NBSIMU = 1;
            }
            // The form is disabled for the whole run and re-enabled after the loop, so the user
            // cannot click through while the UI thread does the work.
            Enabled = false;
            int i = 0;
            while (i < NBSIMU || NBSIMU == -1)
            {
               // In a run of several days, the day before's match threads end before the next day is
               // processed and they are replaced.
               if (thread1 != null && thread1.IsAlive)
               {
                  thread1.Join();
               }
               if (thread2 != null && thread2.IsAlive)
               {
                  thread2.Join();
               }
               // The second progress bar is placed directly below the first, 10 pixels lower; it
               // tracks the match simulation phase.
               Avancement.Location = new System.Drawing.Point(25, 25);
               Avancement.Minimum = 0;
               Avancement.Visible = true;
               Avancement2.Location = new System.Drawing.Point(25, Avancement.Height + 25 + 10);
               int i2 = 0;
               DateTime DateActuelSimuJour = default(DateTime);
               SqlCeConnection myConnection = null;
               try
               {
                  myConnection = new SqlCeConnection(connexion_bdd.ConnexionString);
                  myConnection.Open();
                  SqlCeCommand myCommand2 = new SqlCeCommand("SELECT * FROM DYN_date", myConnection);
                  System.Data.IDataReader myReader2 = myCommand2.ExecuteReader();
                  // If DYN_date holds several rows the last one read wins; if it holds none, the
                  // date fields keep their earlier values.
                  while (myReader2.Read())
                  {
                     date_jour = myReader2.GetInt32(0);
                     date_mois = myReader2.GetInt32(1);
                     date_annee = myReader2.GetInt32(2);
                  }
                  DateActuelSimuJour = new DateTime(date_annee, date_mois, date_jour);
                  myReader2.Dispose();
                  // Average checks and expiring contracts have their own catch, so a failure here
                  // is reported but the rest of the day still runs.
                  try
                  {
                     calculs.VerifierMoyenne(myConnection);
                     memoire_service.MettreLesContratsFinissants(myConnection);
                  }
                  catch (Exception ex)
                  {
                     calculs.Erreur(("Erreur Contrats" + ex.Message));
                  }
                  DateTime dateSimuleeFindeEntrai = new DateTime(date_annee, date_mois, date_jour);
                  // The progress maximum is the sum of the steps expected today: team count times
                  // AvancementPlus, one for Sunday, player counts, event rows, training rows,
                  // season flags and 7 fixed steps. Example for an ordinary weekday with 20 teams,
                  // 300 players, 4 events and 2 training rows: 0+0+0+300+4+7+20+0+2 = 333. On the
                  // 5th the player term doubles to 600.
                  int i3 = 0;
                  int AvancementPlus = 1;
                  i3 = memoire_service.RechercherCountEquipe();
                  // The Sunday flag adds one progress step and is also passed to the collective
                  // training call.
                  if (DateActuelSimuJour.DayOfWeek == DayOfWeek.Sunday)
                  {
                     i2 = 1;
                  }
                  // These checks use aujourdhui, while the checks further down mix aujourdhui with
                  // date_jour/date_mois read from DYN_date just above.
                  if (aujourdhui.Day == 28 && aujourdhui.Month == 1)
                  {
                     AvancementPlus++;
                  }
                  if (aujourdhui.Day == 25)
                  {
                     AvancementPlus++;
                  }
                  int i4 = 0;
                  if (aujourdhui.Day == 29 && aujourdhui.Month == 6)
                  {
                     i4 = 1;
                  }
                  if (aujourdhui.Day == 15 && aujourdhui.Month == 7)
                  {
                     AvancementPlus++;
                  }
                  SqlCeCommand myCommand = new SqlCeCommand(("SELECT COUNT(*) FROM DYN_evenement WHERE date_jour=" + date_jour + " AND date_mois=" + date_mois + " AND date_annee=" + date_annee), myConnection);
                  int i5 = System.Convert.ToInt32(myCommand.ExecuteScalar());
                  int i6 = 0;
                  // On the first of July salaries are raised, and the progress budget grows by ten
                  // steps per entry in LChamp plus ten. The player count is also added once more
                  // at the check below.
                  if (date_jour == 1 && date_mois == 7)
                  {
                     gestion_contrats.AugmenterSalaire(myConnection);
                     i6 = LChamp.Length * 10 + 10;
                  }
                  int i7 = memoire_service.RechercherCountJoueurs();
                  int i8 = i7;
                  if (date_jour == 5)
                  {
                     i7 *= 2;
                  }
                  if (date_jour == 1 && date_mois == 7)
                  {
                     i7 += i8;
                  }
                  int i9 = 0;
                  if (date_jour == 30 && date_mois == 6)
                  {
                     i9 = 1;
                  }
                  myCommand = new SqlCeCommand(("SELECT COUNT(*) FROM DYN_equipe_train WHERE quand_jour=" + date_jour + " AND quand_mois=" + date_mois + " AND quand_annee=" + date_annee), myConnection);
                  Avancement.Value = 0;
                  Avancement.Maximum = i9 + i6 + i4 + i7 + i5 + 7 + i3 * AvancementPlus + i2 + Convert.ToInt32(myCommand.ExecuteScalar());
                  myCommand.Dispose();
                  // Collective training is skipped for the whole of June and July.
                  if (aujourdhui.Month != 6 && aujourdhui.Month != 7)
                  {
                     entrainement_service.Entrainement_collectif(DateActuelSimuJour, i2, dateSimuleeFindeEntrai, myConnection);
                  }
                  // DoEvents lets the progress bars repaint, because all this work runs on the UI
                  // thread.
                  Application.DoEvents();
                  try
                  {
                     // Each morale penalty loses one point per day. The delete must run after the
                     // update, so rows that reach 0 or below are removed the same day.
                     myCommand = new SqlCeCommand("UPDATE DYN_joueur_moral SET malus=malus-1", myConnection);
                     myCommand.ExecuteNonQuery();
                     myCommand.CommandText = "DELETE FROM DYN_joueur_moral WHERE malus<=0";
                     myCommand.ExecuteNonQuery();
                     myCommand.Dispose();
                     Avancement.Value += 1;
                     Application.DoEvents();
                  }
                  catch (Exception ex3)
                  {
                     calculs.Erreur(("Probleme pour augmenter le moral" + ex3.Message));
                  }
                  try
                  {
                     myCommand = new SqlCeCommand(("SELECT * FROM DYN_evenement WHERE date_jour=" + date_jour + " AND date_mois=" + date_mois + " AND date_annee=" + date_annee), myConnection);
                     System.Data.IDataReader myReader = myCommand.ExecuteReader();
                     // Each event row for today is passed to gerer_jour_suivant with its function
                     // name and arguments, and each row advances the progress bar by one step.
                     while (myReader.Read())
                     {
                        string id10 = "";
                        // arg_id10 is read only when column 14 is not null; otherwise an empty
                        // string is passed. The other arguments are converted directly.
                        if (!myReader.IsDBNull(14))
                        {
                           id10 = Convert.ToString(myReader["arg_id10"]);
                        }
                        gerer_jour_suivant(myConnection, Convert.ToString(myReader["fonction"]), Convert.ToInt32(myReader["arg_id"]), Convert.ToInt32(myReader["arg_id2"]), Convert.ToInt32(myReader["arg_id3"]), Convert.ToInt32(myReader["arg_id4"]), Convert.ToInt32(myReader["arg_id5"]), Convert.ToInt32(myReader["arg_id6"]), Convert.ToInt32(myReader["arg_id7"]), Convert.ToInt32(myReader["arg_id8"]), Convert.ToInt32(myReader["arg_id9"]), id10);
                        Avancement.Value += 1;
                        Application.DoEvents();
                     }
                     myReader.Dispose();
                  }
                  catch (Exception ex5)
                  {
                     calculs.Erreur(("Erreur Evenements " + ex5.Message));
                  }
                  if (date_jour == 5)
                  {
                     entrainement_service.Entrainement_indiv(myConnection);
                  }
                  gestion_contrats.EnvoyerA_Contrat(myConnection);
                  evenements.GestionForme(myConnection);
                  Avancement.Value += 1;
                  Application.DoEvents();
                  if (i4 == 1)
                  {
                     evenements.ArchiverMatchs(myConnection);
                     Avancement.Value += 1;
                     Application.DoEvents();
                  }
                  // A scenario is created for every row of DYN_systemes whose scenario column is
                  // 0.
                  SqlCeCommand myCommand3 = new SqlCeCommand("SELECT * FROM DYN_systemes WHERE scenario=0", myConnection);
                  System.Data.IDataReader myReader3 = myCommand3.ExecuteReader();
                  while (myReader3.Read())
                  {
                     creation_scenario.Create_Scenario(Convert.ToInt32(myReader3["id"]), Convert.ToInt32(myReader3["defense"]), Convert.ToString(myReader3["nom"]));
                  }
                  myReader3.Dispose();
                  // The monthly bank step runs on the first of each month, except for the one
                  // month and year that the condition excludes.
                  if (dateSimuleeFindeEntrai.Day == 1 && (dateSimuleeFindeEntrai.Month != 7 || dateSimuleeFindeEntrai.Year != 2010))
                  {
                     evenements.FaireBanque(dateSimuleeFindeEntrai);
                  }
                  if (aujourdhui.Month == 6 && aujourdhui.Day == 15)
                  {
                     evenements.MailRenouvellementStaff(myConnection);
                  }
                  if (aujourdhui.Day == 15 && aujourdhui.Month == 6)
                  {
                     gestion_contrats.MessageEspoir(myConnection);
                     gestion_contrats.EnvoyerA_Contrat_espoir(myConnection);
                  }
                  if (aujourdhui.Day == 28 && aujourdhui.Month == 6)
                  {
                     evenements.Retraites(myConnection);
                     evenements.RenouvelerStaff(myConnection);
                     evenements.MonteeDescente(myConnection);
                  }
                  if (aujourdhui.Day == 30 && aujourdhui.Month == 6)
                  {
                     FinirObjectifsSaison(myConnection);
                  }
                  // On the first of a month, the events of the month before are deleted. January
                  // needs its own branch because the month before would be 0: on the first of
                  // January every event from earlier years is removed instead. Example: on the
                  // first of March, rows with date_mois 2 of the same year go.
                  if (aujourdhui.Day == 1)
                  {
                     if (aujourdhui.Month == 1)
                     {
                        myCommand = new SqlCeCommand(("DELETE FROM DYN_evenement WHERE date_annee<" + aujourdhui.Year), myConnection);
                        myCommand.ExecuteNonQuery();
                        myCommand.Dispose();
                        myCommand = null;
                     }
                     else
                     {
                        int i10 = aujourdhui.Month - 1;
                        myCommand = new SqlCeCommand(("DELETE FROM DYN_evenement WHERE date_mois=" + i10 + " AND date_annee=" + aujourdhui.Year), myConnection);
                        myCommand.ExecuteNonQuery();
                        myCommand.Dispose();
                        myCommand = null;
                     }
                  }
                  if (aujourdhui.Day == 25)
                  {
                     evenements.VerserSalaires(myConnection);
                  }
                  if (aujourdhui.Day == 1 && aujourdhui.Month == 7)
                  {
                     evenements.AjouterStatsMoyennes(myConnection);
                  }
                  if (aujourdhui.Day == 2 && aujourdhui.Month == 7)
                  {
                     DataAccess.initNouvelleSaison(myConnection);
                  }
                  if (aujourdhui.Day == 15 && aujourdhui.Month == 7)
                  {
                     try
                     {
                        SqlCeCommand myCommand4 = new SqlCeCommand("SELECT espoir_id FROM DYN_centre_formation2 WHERE annee=3", myConnection);
                        System.Data.IDataReader myReader4 = myCommand4.ExecuteReader();
                        while (myReader4.Read())
                        {
                           gestion_contrats.EspoirToPro(myConnection, Convert.ToInt32(myReader4["espoir_id"]), 0);
                        }
                        myReader4.Dispose();
                     }
                     catch (Exception ex7)
                     {
                        calculs.Erreur(("Erreur 1erjuillet espoir" + ex7.Message));
                     }
                     try
                     {
                        gestion_contrats.Generer_espoir(myConnection);
                     }
                     catch (Exception ex9)
                     {
                        calculs.Erreur(("+Erreur génération espoir" + ex9.Message));
                     }
                  }
                  // After the daily tasks the lower calendar is refreshed, and then the
                  // unread-message badge is rebuilt from scratch.
                  MAJ_cal_bas(myConnection, 0);
                  myCommand = new SqlCeCommand("SELECT COUNT(*) FROM DYN_messages WHERE lu=0", myConnection);
                  int i11 = Convert.ToInt32(myCommand.ExecuteScalar());
                  // The badge is detached from panel_gauche before it and its label are disposed,
                  // so the panel never holds a disposed control.
                  Non_lu.Controls.Clear();
                  panel_gauche.Controls.Remove(Non_lu);
                  // The old badge, its count label, their image and font are released.
                  nb.Font.Dispose();
                  nb.Dispose();
                  if (Non_lu.BackgroundImage != null)
                  {
                     Non_lu.BackgroundImage.Dispose();
                  }
                  Non_lu.Dispose();
                  Non_lu = null;
                  Non_lu = new System.Windows.Forms.Panel();
                  Non_lu.Size = new System.Drawing.Size(43, 34);
                  Non_lu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                  // A position is set only for the three listed resolutions; at any other size the
                  // new panel keeps its default location.
                  if (WIDTH == 1024 && HEIGHT == 768)
                  {
                     Non_lu.Location = new System.Drawing.Point(728, 645);
                  }
                  else if (WIDTH == 1280 && HEIGHT == 768)
                  {
                     Non_lu.Location = new System.Drawing.Point(855, 645);
                  }
                  else if (WIDTH == 1280 && HEIGHT == 1024)
                  {
                     Non_lu.Location = new System.Drawing.Point(855, 901);
                  }
                  // With no unread messages the read image and default cursor are used, and
                  // otherwise the unread image and a hand cursor. Both variants open the messaging
                  // view when clicked.
                  if (i11 == 0)
                  {
                     Non_lu.BackgroundImage = new Bitmap("images/design/in game/lu.bmp");
                     Non_lu.Cursor = System.Windows.Forms.Cursors.Default;
                     Non_lu.Click += new System.EventHandler(afficher_messagerie);
                  }
                  else
                  {
                     Non_lu.BackgroundImage = new Bitmap(("images/design/in game/non_lu.bmp"));
                     Non_lu.Cursor = System.Windows.Forms.Cursors.Hand;
                     Non_lu.Click += new System.EventHandler(afficher_messagerie);
                  }
                  // The count label fills the badge. It forwards mouse enter, leave and click to
                  // the same handlers, because clicks on the label do not reach the panel
                  // underneath.
                  nb = new System.Windows.Forms.Label();
                  nb.MouseLeave += Non_lu_MouseLeave;
                  nb.MouseEnter += Non_lu_MouseEnter;
                  nb.Dock = System.Windows.Forms.DockStyle.Fill;
                  nb.BackColor = Color.Transparent;
                  nb.Text = Convert.ToString(i11);
                  nb.TextAlign = ContentAlignment.MiddleCenter;
                  nb.ForeColor = Color.White;
                  nb.Font = new Font("Verdana", 15f, FontStyle.Bold);
                  nb.Click += new System.EventHandler(afficher_messagerie);
                  Non_lu.Controls.Add(nb);
                  panel_gauche.Controls.Add(Non_lu);
                  Avancement.Value += 1;
                  Application.DoEvents();
                  // On success the connection is closed here; if any step above throws, the catch
                  // below only disposes it. The rest of that day's tasks is then skipped, and the
                  // date still advances in the second phase.
                  myConnection.Close();
                  myConnection.Dispose();
               }
               catch (Exception ex11)
               {
                  calculs.Erreur(("Erreur 4" + ex11.Message));
                  if (myConnection != null)
                  {
                     myConnection.Dispose();
                  }
               }
               try
               {
                  myConnection = new SqlCeConnection(connexion_bdd.ConnexionString);
                  myConnection.Open();
                  // The stored date moves forward one day, and DateSimuleeFullSimu keeps the day
                  // just processed. Example: 31 December gives a new date of 1 January of the next
                  // year, while the matches simulated are those of 31 December.
                  DateTime Dateactuelle = new DateTime(date_annee, date_mois, date_jour);
                  Dateactuelle = Dateactuelle.AddDays(1);
                  date_jour = Dateactuelle.Day;
                  date_mois = Dateactuelle.Month;
                  date_annee = Dateactuelle.Year;
                  DateTime DateSimuleeFullSimu = Dateactuelle.AddDays(-1);
                  try
                  {
                     // New threads are created every day, replacing the ones joined at the top of
                     // the loop. IsBackground means they do not keep the process alive on exit.
                     thread1 = new Thread(new ParameterizedThreadStart(routineThreadMatch));
                     thread2 = new Thread(new ParameterizedThreadStart(routineThreadMatch));
                     thread1.IsBackground = true;
                     thread2.IsBackground = true;
                     List<parametre_thread> ListeMatchSimu1 = new List<parametre_thread>();
                     List<parametre_thread> ListeMatchSimu2 = new List<parametre_thread>();
                     // The count covers matches in the half-open range from the processed day to
                     // the next day that do not involve the user's team. The extra 1 on
                     // Avancement2's maximum leaves one spare step.
                     SqlCeCommand myCommand = new SqlCeCommand(("SELECT COUNT(*) FROM DYN_calendrier WHERE date>='" + DateSimuleeFullSimu.ToString(CultureInfo.InvariantCulture) + "' AND date<'" + DateSimuleeFullSimu.AddDays(1).ToString(CultureInfo.InvariantCulture) + "' AND equipe_home!=" + equipe_id + " AND equipe_away!=" + equipe_id), myConnection);
                     Avancement2.Visible = true;
                     Avancement2.Value = 0;
                     Avancement2.Maximum = Convert.ToInt32(myCommand.ExecuteScalar()) + 1;
                     SqlCeCommand myCommand2 = new SqlCeCommand(("SELECT * FROM DYN_calendrier WHERE date>='" + DateSimuleeFullSimu.ToString(CultureInfo.InvariantCulture) + "' AND date<'" + DateSimuleeFullSimu.AddDays(1).ToString(CultureInfo.InvariantCulture) + "' AND equipe_home!=" + equipe_id + " AND equipe_away!=" + equipe_id), myConnection);
                     System.Data.IDataReader myReader2 = myCommand2.ExecuteReader();
                     int i12 = 0;
                     while (myReader2.Read())
                     {
                        DateTime DateFind = Convert.ToDateTime(myReader2["date"]);
                        // The day is checked again on each row, so only rows whose date falls
                        // exactly on the processed day are taken.
                        if (DateFind.Day == DateSimuleeFullSimu.Day && DateFind.Month == DateSimuleeFullSimu.Month && DateFind.Year == DateSimuleeFullSimu.Year)
                        {
                           int iMatchID = Convert.ToInt32(myReader2["match_id"]);
                           int iCompetitionID = Convert.ToInt32(myReader2["competition_id"]);
                           int iPaysID = Convert.ToInt32(myReader2["pays_id"]);
                           int iCoupe = Convert.ToInt32(myReader2["coupe"]);
                           parametre_thread OMatch = new parametre_thread(iMatchID, iCompetitionID, iPaysID, iCoupe);
                           // Matches alternate between the two lists: even positions go to the
                           // first thread and odd positions to the second. Five matches give lists
                           // of 3 and 2.
                           if (i12 % 2 == 0)
                           {
                              ListeMatchSimu1.Add(OMatch);
                           }
                           else
                           {
                              ListeMatchSimu2.Add(OMatch);
                           }
                           i12++;
                        }
                     }
                     myReader2.Dispose();
                     
                     // A thread with an empty list is never started. An unstarted thread is not
                     // alive, so the guards at the top of the loop and of the method let the next
                     // day through.
                     if (ListeMatchSimu1.Count > 0)
                     {
                        thread1.Start(ListeMatchSimu1);
                     }
                     if (ListeMatchSimu2.Count > 0)
                     {
                        thread2.Start(ListeMatchSimu2);
                     }
                  }
                  catch (Exception ex13)
                  {
                     calculs.Erreur(("Probleme pour simuler les matchs,Form1," + ex13.Message));
                  }
                  // The new date is saved before the user's next match is looked up. aujourdhui is
                  // set to 01:00 of the new day, which lancer_match_click relies on.
                  SqlCeCommand myCommand3 = new SqlCeCommand(("UPDATE DYN_date SET date_jour=" + date_jour + ", date_mois=" + date_mois + ", date_annee=" + date_annee), myConnection);
                  myCommand3.ExecuteNonQuery();
                  myCommand3.Dispose();
                  aujourdhui = new DateTime(date_annee, date_mois, date_jour, 1, 0, 0);
                  SqlCeCommand myCommand4 = new SqlCeCommand(("SELECT date,match_id, pays_id, competition_id, coupe  FROM DYN_calendrier WHERE (equipe_home=" + equipe_id + " OR equipe_away=" + equipe_id + ") AND date>='" + DateSimuleeFullSimu.ToString(CultureInfo.InvariantCulture) + "' ORDER BY date ASC"), myConnection);
                  System.Data.IDataReader myReader4 = myCommand4.ExecuteReader();
                  DateTime ProchainDateMatch = default(DateTime);
                  int ProchainIdMatch = 0;
                  int ProchainCompetId = 0;
                  int ProchainCoupeId = 0;
                  int ProchainPaysId = 0;
                  int ProchainMatchCount = 0;
                  // Rows are sorted by date, so only the first one is kept as the user's next
                  // match; the remaining rows are just read through.
                  while (myReader4.Read())
                  {
                     if (ProchainMatchCount == 0)
                     {
                        ProchainDateMatch = myReader4.GetDateTime(0);
                        ProchainIdMatch = Convert.ToInt32(myReader4["match_id"]);
                        ProchainCompetId = Convert.ToInt32(myReader4["competition_id"]);
                        ProchainCoupeId = Convert.ToInt32(myReader4["coupe"]);
                        ProchainPaysId = Convert.ToInt32(myReader4["pays_id"]);
                        ProchainMatchCount++;
                     }
                  }
                  myReader4.Dispose();
                  // The user's team played on the processed day. Setting NBSIMU to 0 stops a
                  // multi-day run after this day, whichever choice the user makes.
                  if (ProchainDateMatch.Year == DateSimuleeFullSimu.Year && ProchainDateMatch.Month == DateSimuleeFullSimu.Month && ProchainDateMatch.Day == DateSimuleeFullSimu.Day)
                  {
                     try
                     {
                        NBSIMU = 0;
                        // Yes hands over to lancer_match_click for a live match. No simulates the
                        // match directly, then refreshes the standings, calendar and messaging
                        // view.
                        if (MessageBox.Show(RM.GetString("SIMULER_MATCH"), " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                           Avancement.Visible = false;
                           Avancement2.Visible = false;
                           AppelMethode("lancer_match_click");
                        }
                        else
                        {
                           SimulerMatch(ProchainIdMatch, myConnection, ProchainCompetId, ProchainPaysId, ProchainCoupeId);
                           evenements.ListeClassement(myConnection, 0);
                           Ligue_a_change = 1;
                           Calendrier_a_change = 1;
                           MAJ_TOUT(myConnection);
                           MAJ_cal_bas(myConnection, -1);
                           panel_centre.Controls.Clear();
                           // A fresh messaging view is always created here, and a new CellClick
                           // handler is attached to its grid.
                           show_messagerie = null;
                           if (show_messagerie == null)
                           {
                              show_messagerie = new messagerie();
                           }
                           show_messagerie.Location = new System.Drawing.Point(0, 0);
                           show_messagerie.Dock = System.Windows.Forms.DockStyle.Fill;
                           show_messagerie.auteur_sujet.CellClick += new DataGridViewCellEventHandler(auteur_sujet_ItemSelectionChanged);
                           panel_centre.Controls.Add(show_messagerie);
                           // The back-navigation index is advanced and MAJArriere runs before the
                           // name of the messaging view is stored at the new index.
                           ActuelArriere++;
                           MAJArriere();
                           ArrayArriere[ActuelArriere] = "afficher_messagerie_back";
                           AppelMessagerie("auteur_sujet_ItemSelectionChanged");
                        }
                     }
                     catch (Exception ex15)
                     {
                        calculs.Erreur(("Probleme pour jouer/simuler match" + ex15.Message));
                     }
                     Avancement.Visible = false;
                     Avancement2.Visible = false;
                  }
                  else
                  {
                     // On a day without a user match, the progress bars are hidden and the view
                     // returns to messaging after the standings and calendar are refreshed.
                     try
                     {
                        Avancement.Visible = false;
                        Avancement2.Visible = false;
                        panel_centre.Controls.Clear();
                        evenements.ListeClassement(myConnection, 0);
                        Ligue_a_change = 1;
                        Calendrier_a_change = 1;
                        MAJ_TOUT(myConnection);
                        show_messagerie = null;
                        if (show_messagerie == null)
                        {
                           show_messagerie = new messagerie();
                        }
                        show_messagerie.Location = new System.Drawing.Point(0, 0);
                        show_messagerie.Dock = System.Windows.Forms.DockStyle.Fill;
                        show_messagerie.auteur_sujet.CellClick += new DataGridViewCellEventHandler(auteur_sujet_ItemSelectionChanged);
                        panel_centre.Controls.Add(show_messagerie);
                        ActuelArriere++;
                        MAJArriere();
                        ArrayArriere[ActuelArriere] = "afficher_messagerie_back";
                        AppelMessagerie("auteur_sujet_ItemSelectionChanged");
                     }
                     catch (Exception ex17)
                     {
                        calculs.Erreur(("Pb pour afficher la messagerie apres un nouveau jour" + ex17.Message));
                     }
                  }
               }
               catch (Exception ex19)
               {
                  calculs.Erreur(("Probleme pendant la simu des matchs !" + ex19.Message));
               }
               finally
               {
                  // Disposing here covers the second phase's connection on every path, including
                  // failures in the match or messaging steps.
                  myConnection.Dispose();
               }
               i++;
            }
            // After the loop the form is usable again, and NBSIMU is reset so the next click runs
            // a single day unless it is set again.
            Enabled = true;
            NBSIMU = 0;
            return;
         }
         MessageBox.Show(RM.GetString("SIMULATION_ENCOURS"));
      }

      /// <summary>
      /// The calendar is redrawn only when Calendrier_a_change is nonzero; the standings and stats
      /// are always refreshed. Both callers in this method set the flag to 1 just before.
      /// </summary>
      private void MAJ_TOUT(SqlCeConnection connev)
      {
         if (Calendrier_a_change != 0)
         {
            MAJ_Calendrier(connev);
         }
         MAJ_Classement(connev);
         MAJ_stats(connev);
      }

      /// <summary>
      /// Each event name is compared with a series of separate, case-sensitive string checks. A
      /// name that matches none of them does nothing, and each handler uses only the arguments it
      /// needs.
      /// </summary>
      private void gerer_jour_suivant(SqlCeConnection connev, string nom_fct, int argid, int argid2, int argid3, int argid4, int argid5, int argid6, int argid7, int argid8, int argid9, string argid10)
      {
         if (nom_fct == "calendrier")
         {
            evenements.creer_calendrier(connev);
         }
         if (nom_fct == "Nouveau_rapport_observation")
         {
            evenements.Nouveau_rapport_observation(connev, argid, argid2);
         }
         if (nom_fct == "Fin_Rapport_observation")
         {
            evenements.Fin_Rapport_observation(connev, argid, argid2);
         }
         if (nom_fct == "Choisir_contrat")
         {
            gestion_contrats.Choisir_contrat(connev, argid);
         }
         if (nom_fct == "Rapport_espoir_fin")
         {
            evenements.Rapport_Fin_espoir(connev, argid);
         }
         if (nom_fct == "Espoir_choix")
         {
            gestion_contrats.Espoir_choix(connev, argid);
         }
         if (nom_fct == "fin_saison_reguliere")
         {
            evenements.Playoffs(connev, argid, argid2);
         }
         if (nom_fct == "verifyplayoff")
         {
            evenements.VerifierPlay(connev, argid, argid2, argid3, argid5);
         }
         if (nom_fct == "simuAgrandissementSalleBudgetInsufisant")
         {
            SimuSalle.simuAgrandissementSalleBudgetInsufisant(argid, argid3);
         }
         if (nom_fct == "simuAgrandissementSalleAccepte")
         {
            SimuSalle.simuAgrandissementSalleAccepte(argid, argid10, argid2, argid3);
         }
         if (nom_fct == "simuAgrandissementSalleRefuse")
         {
            SimuSalle.simuAgrandissementSalleRefuse(argid);
         }
         if (nom_fct == "simuler_coupe_tour")
         {
            evenements.simuler_coupe_tour(connev, argid2);
         }
      }

      /// <summary>
      /// The sender must be a Button whose Tag holds the match id; the three pre-match buttons
      /// wired in lancer_match_click lead here.
      /// </summary>
      public void depart_match(Object sender, System.EventArgs e)
      {
         Button b = (Button) sender;
         int id_match = Convert.ToInt32(b.Tag);
    
         // The pre-match screen is cleared from the overlay before the match screen replaces it.
         fond_composition.Controls.Clear();
         // The horizontal offset centres a 1024-wide area. The subtraction and division are
         // integer, so WIDTH 1280 gives (1280 - 1024) / 2 = 128.
         match Showmatch = new match(id_match, this.Controls, (WIDTH - 1024) / 2);
         // The match screen sits 4 pixels inside the centred 1024-wide area, so its 1016x760 size
         // leaves a 4-pixel margin on each side.
         Showmatch.Location = new System.Drawing.Point((WIDTH - 1024) / 2 + 4, 4);
         Showmatch.Size = new System.Drawing.Size(1016, 760);
          // Toggling the match screen's checkbox calls RetourMatch.
          Showmatch.checkBox1.CheckedChanged += RetourMatch;
         
         fond_composition.Controls.Add(Showmatch);
      }

      /// <summary>
      /// Builds a full-size overlay and looks for the user's match on the day jour_suivant_Click
      /// has just processed; if one is found, the pre-match screen is shown.
      /// </summary>
      public void lancer_match_click(Object sender, EventArgs e)
      {
         try
         {
            SqlCeConnection myConnection = new SqlCeConnection(connexion_bdd.ConnexionString);
            myConnection.Open();
            fond_composition = new Panel();
            fond_composition.Dock = System.Windows.Forms.DockStyle.Fill;
            fond_composition.Location = new System.Drawing.Point(0, 0);
            fond_composition.BackColor = Color.FromArgb(191, 199, 255);
            try
            {
               fond_composition.BackgroundImage = new Bitmap("images/design/match/Fond_1.bmp");
               fond_composition.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            }
            catch { }
            Controls.Add(fond_composition);
            fond_composition.BringToFront();
            aujourdhui = new DateTime(date_annee, date_mois, date_jour, 1, 0, 0);
            // aujourdhui is 01:00 of the stored date, so going back one day and one hour gives
            // midnight of the processed day. Example: a stored date of 12 March gives 11 March
            // 00:00.
            DateTime DateSimuleeMatch = aujourdhui.AddDays(-1.0).AddHours(-1.0);
            System.Data.IDbCommand myCommand = new SqlCeCommand("SELECT date,match_id FROM DYN_calendrier WHERE (equipe_home=" + equipe_id + " OR equipe_away=" + equipe_id + ") AND date>='" + DateSimuleeMatch.ToString(CultureInfo.InvariantCulture) + "' ORDER BY date ASC", myConnection);
            System.Data.IDataReader myReader = myCommand.ExecuteReader();
            int id_match = 0;
            int j = 0;
            while (myReader.Read())
            {
               DateTime DateMatch = myReader.GetDateTime(0);
               // Only the first row falling on that exact day is taken; j blocks any later rows
               // from replacing it.
               if (DateMatch.Year == DateSimuleeMatch.Year && DateMatch.Month == DateSimuleeMatch.Month && DateMatch.Day == DateSimuleeMatch.Day && j == 0)
               {
                  id_match = myReader.GetInt32(1);
                  j++;
               }
            }
            myReader.Dispose();
            // When no match is found, the empty overlay is removed again, so the main form stays
            // visible.
            if (id_match > 0)
            {
               try
               {
                  ShowPrematch = new prematch(id_match, Controls);
                  ShowPrematch.Location = new System.Drawing.Point((WIDTH - 1024) / 2 + 4, 4);
                  ShowPrematch.checkBox1.CheckedChanged += Enlever_prematch;
                  ShowPrematch.Size = new System.Drawing.Size(1024, 768);
                  try
                  {
                     // Pausing the background music is best effort; any failure is ignored.
                     MyAudio.Pause();
                  }
                  catch { }
                  // A label with the current date in the user's culture spans six columns of the
                  // top row of the pre-match layout.
                  System.Windows.Forms.Label t = new System.Windows.Forms.Label();
                  t.Text = aujourdhui.ToString("d", CultureInfo.CurrentCulture);
                  t.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  t.AutoSize = true;
                  t.Dock = System.Windows.Forms.DockStyle.Fill;
                  ShowPrematch.TableLayoutPanel1.Controls.Add(t, 1, 0);
                  ShowPrematch.TableLayoutPanel1.SetColumnSpan(t, 6);
                  // All three pre-match buttons start the match through the same handler, which
                  // reads the match id from the clicked button's Tag.
                  ShowPrematch.button1.Click += depart_match;
                  ShowPrematch.button2.Click += depart_match;
                  ShowPrematch.button3.Click += depart_match;
                  fond_composition.Controls.Add(ShowPrematch);
               }
               catch (Exception ex)
               {
                  calculs.Erreur(("Probleme pour lancer le match là ! " + ex.Message));
               }
            }
            else
            {
               Controls.Remove(fond_composition);
            }
            myConnection.Close();
            myConnection.Dispose();
         }
         catch (Exception ex)
         {
            // Any failure while opening the connection or building the screens is shown to the
            // user in a message box.
            MessageBox.Show(ex.Message, "Quitter", MessageBoxButtons.OK, MessageBoxIcon.Hand);
         }
      }
   }
}
