/*
 * Lets the user plan one training slot of the displayed day and saves the choices in a SQL Server
 * Compact database. Clicking one of seven panels sets the static Creneau (1 to 7) and resets a
 * cascade of combo boxes. comboBox4 then picks individual, collective or none. The individual path
 * builds a per-player grid from DYN_joueur and DYN_equipe_session. The collective path runs
 * comboBox2, then comboBox3, then comboBox5, and writes one DYN_equipe_train row per team, slot
 * and day. Every query is keyed through AjouterCreneau, so a panel click must come first, and each
 * handler opens its own connection and reports failures through calculs.Erreur.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;
using System.Windows.Forms;

namespace FENSARA
{
    public partial class entrainement : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Builds a parameter through the provider-neutral IDbCommand.CreateParameter, so the same
        /// helper serves every SqlCeCommand here. A C# null is turned into DBNull.Value so that it
        /// reaches the database as SQL NULL.
        /// </summary>
        private static void AjouterParametre(IDbCommand commande, string nom, object valeur)
        {
            IDbDataParameter parametre = commande.CreateParameter();
            parametre.ParameterName = nom;
            parametre.Value = valeur ?? DBNull.Value;
            commande.Parameters.Add(parametre);
        }

        private static void AjouterCreneau(IDbCommand commande)
        {
            AjouterParametre(commande, "@heure", Creneau);
            AjouterParametre(commande, "@jour", JourAffiche.Day);
            AjouterParametre(commande, "@mois", JourAffiche.Month);
            AjouterParametre(commande, "@annee", JourAffiche.Year);
        }

        /// <summary>
        /// Shows only the comboBox4 step of the cascade and hides the deeper combos and the player
        /// grid, so that no choice left over from another slot stays on screen.
        /// </summary>
        private void panel1_Click(object sender, EventArgs e)
        {
            label10.Visible = true;
            comboBox4.Visible = true;
            comboBox5.Visible = false;
            comboBox3.Visible = false;
            comboBox2.Visible = false;
            label11.Visible = false;
            label9.Visible = false;
            label8.Visible = false;
            // Clearing the items also drops comboBox4's previous selection, so the user has to
            // choose again for the new slot. The three entries are added in a fixed order, and
            // comboBox4_SelectedIndexChanged switches on those indices: 0 individual, 1
            // collective, 2 none.
            comboBox4.Items.Clear();
            comboBox4.Items.AddRange(new object[] { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INDIVIDUEL"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_AUCUN") });
            glacialList1.Visible = false;
            // Creneau must be set before anything is saved, because AjouterCreneau reads it to key
            // every row for this slot.
            Creneau = 1;
        }

        /// <summary>
        /// Same reset as panel1_Click, selecting slot 2.
        /// </summary>
        private void panel2_Click(object sender, EventArgs e)
        {
            label10.Visible = true;
            comboBox4.Visible = true;
            comboBox5.Visible = false;
            comboBox3.Visible = false;
            comboBox2.Visible = false;
            label11.Visible = false;
            label9.Visible = false;
            label8.Visible = false;
            comboBox4.Items.Clear();
            comboBox4.Items.AddRange(new object[] { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INDIVIDUEL"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_AUCUN") });
            glacialList1.Visible = false;
            Creneau = 2;
        }

        /// <summary>
        /// Same reset as panel1_Click, selecting slot 3.
        /// </summary>
        private void panel3_Click(object sender, EventArgs e)
        {
            label10.Visible = true;
            comboBox4.Visible = true;
            comboBox5.Visible = false;
            comboBox3.Visible = false;
            comboBox2.Visible = false;
            label11.Visible = false;
            label9.Visible = false;
            label8.Visible = false;
            comboBox4.Items.Clear();
            comboBox4.Items.AddRange(new object[] { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INDIVIDUEL"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_AUCUN") });
            glacialList1.Visible = false;
            Creneau = 3;
        }

        /// <summary>
        /// Same reset as panel1_Click, selecting slot 4. The grid is hidden before the list is
        /// refilled, which makes no visible difference.
        /// </summary>
        private void panel4_Click(object sender, EventArgs e)
        {
            label10.Visible = true;
            comboBox4.Visible = true;
            comboBox5.Visible = false;
            comboBox3.Visible = false;
            comboBox2.Visible = false;
            label11.Visible = false;
            label9.Visible = false;
            label8.Visible = false;
            glacialList1.Visible = false;

            comboBox4.Items.Clear();
            comboBox4.Items.AddRange(new object[] { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INDIVIDUEL"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_AUCUN") });
            Creneau = 4;
        }

        /// <summary>
        /// Same reset as panel1_Click, selecting slot 5.
        /// </summary>
        private void panel5_Click(object sender, EventArgs e)
        {
            label10.Visible = true;
            comboBox4.Visible = true;
            comboBox5.Visible = false;
            comboBox3.Visible = false;
            comboBox2.Visible = false;
            label11.Visible = false;
            label9.Visible = false;
            label8.Visible = false;
            comboBox4.Items.Clear();
            comboBox4.Items.AddRange(new object[] { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INDIVIDUEL"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_AUCUN") });
            glacialList1.Visible = false;
            Creneau = 5;
        }

        /// <summary>
        /// Same reset as panel1_Click, selecting slot 6.
        /// </summary>
        private void panel6_Click(object sender, EventArgs e)
        {
            label10.Visible = true;
            comboBox4.Visible = true;
            comboBox5.Visible = false;
            comboBox3.Visible = false;
            comboBox2.Visible = false;
            label11.Visible = false;
            label9.Visible = false;
            label8.Visible = false;
            comboBox4.Items.Clear();
            comboBox4.Items.AddRange(new object[] { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INDIVIDUEL"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_AUCUN") });
            glacialList1.Visible = false;
            Creneau = 6;
        }

        /// <summary>
        /// Same reset as panel1_Click, selecting slot 7.
        /// </summary>
        private void panel7_Click(object sender, EventArgs e)
        {
            label10.Visible = true;
            comboBox4.Visible = true;
            comboBox5.Visible = false;
            comboBox3.Visible = false;
            comboBox2.Visible = false;
            label11.Visible = false;
            label9.Visible = false;
            label8.Visible = false;
            comboBox4.Items.Clear();
            comboBox4.Items.AddRange(new object[] { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INDIVIDUEL"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_AUCUN") });
            glacialList1.Visible = false;
            Creneau = 7;
        }

        /// <summary>
        /// Fills comboBox3 with the sub-choices of the collective category picked in comboBox2.
        /// Index 0 gives six physical items, index 1 gives fourteen game items, and index 3 reads
        /// the team's systems from the database. Any other index leaves comboBox3 visible but
        /// empty.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {

            label9.Visible = true;
            comboBox3.Visible = true;
            comboBox3.Items.Clear();
            switch (comboBox2.SelectedIndex)
            {

                case 0:
                    comboBox3.Items.AddRange(new object[] { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_VITESSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ENDURANCE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DETENTE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PUISSANCE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ACC"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_EXPLO") });
                    break;
                case 3:
                    // Case 3 opens its own connection because it is the only branch here that
                    // reads the database.
                    System.Data.SqlServerCe.SqlCeConnection MaConnection = new System.Data.SqlServerCe.SqlCeConnection(FENSARA.connexion_bdd.ConnexionString);
                    try
                    {
                        MaConnection.Open();

                        System.Data.IDbCommand MyCommande2;
                        // The join pairs each of the team's DYN_equipes_systemes rows with its
                        // DYN_systemes entry, sorted by name. Rows arrive in that order, and
                        // comboBox3_SelectedIndexChanged later stores the position in this order.
                        MyCommande2 = new System.Data.SqlServerCe.SqlCeCommand("SELECT apprentissage, nom FROM DYN_equipes_systemes, DYN_systemes WHERE id_equipe=@equipe AND DYN_equipes_systemes.id_systeme=DYN_systemes.id ORDER BY DYN_systemes.nom", MaConnection);
                        AjouterParametre(MyCommande2, "@equipe", frmSaisiesBoutons.equipe_id);
                        IDataReader reader = MyCommande2.ExecuteReader();

                        // The array is sized from a separate COUNT over DYN_equipes_systemes for
                        // the same team, and the reader loop then fills it one slot per row.
                        System.Data.IDbCommand cmd = new System.Data.SqlServerCe.SqlCeCommand("SELECT COUNT(*) AS nbr FROM DYN_equipes_systemes WHERE id_equipe=@equipe", MaConnection);
                        AjouterParametre(cmd, "@equipe", frmSaisiesBoutons.equipe_id);
                        int nbrRow = Convert.ToInt32(cmd.ExecuteScalar());
                        string[] c = new string[nbrRow];

                        int i = 0;

                        while (reader.Read())
                        {
                            // Each entry is the system name followed by its apprentissage value in
                            // brackets. A system named X with apprentissage 40 shows as X[40%].
                            c[i] = Convert.ToString(reader["nom"]) + "[" + Convert.ToString(reader["apprentissage"]) + "%]";
                            i++;
                        }

                        reader.Dispose();

                        // The items are added only after the whole loop, so a failure while
                        // reading leaves comboBox3 empty.
                        comboBox3.Items.AddRange(c);

                        MaConnection.Close();
                        MaConnection.Dispose();

                    }
                    catch (Exception ex)
                    {
                        // On failure the connection is disposed and the message is reported with a
                        // fixed tag. comboBox3 stays shown.
                        MaConnection.Dispose();
                        calculs.Erreur("entrainement 777," + ex.Message);
                    }
                    break;

                case 1:
                    comboBox3.Items.AddRange(new object[] { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PLACEMENT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_INT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_EXT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_OFF"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_DEF"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_3PTS"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_2PTS"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_LF"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DRIBBLE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PASSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PENETRATION"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TIR_INT") });
                    break;
            }

        }

        /// <summary>
        /// For systems (comboBox2 index 3) the choice is saved at once. For every other category,
        /// this step only reveals the intensity list, and saving waits for
        /// comboBox5_SelectedIndexChanged.
        /// </summary>
        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox2.SelectedIndex == 3)
            {
                SqlCeConnection MaConnection = new SqlCeConnection(FENSARA.connexion_bdd.ConnexionString);
                try
                {

                    MaConnection.Open();
                    // The stored value is the position plus one, so the first system in the
                    // name-sorted list is saved as autre = 1.
                    int T = comboBox3.SelectedIndex + 1;
                    IDbCommand MyCommande2;
                    // The team has at most one DYN_equipe_train row per slot and day as far as
                    // this code goes: a COUNT decides between UPDATE and INSERT on the same key.
                    MyCommande2 = new SqlCeCommand("SELECT COUNT(*) AS Nbr FROM DYN_equipe_train WHERE equipe_id=@equipe AND heure=@heure AND quand_jour=@jour AND quand_mois=@mois AND quand_annee=@annee", MaConnection);
                    AjouterParametre(MyCommande2, "@equipe", frmSaisiesBoutons.equipe_id);
                    AjouterCreneau(MyCommande2);
                    int nbrRow = Convert.ToInt32(MyCommande2.ExecuteScalar());
                    MyCommande2.Dispose();
                    if (nbrRow > 0)
                    {
                        IDbCommand cmd;
                        // Updating an existing row forces autre2 to 0 and sets type to 3, the
                        // comboBox2 index.
                        cmd = new SqlCeCommand("UPDATE DYN_equipe_train SET type=@type,autre2=0, autre=@autre WHERE equipe_id=@equipe AND heure=@heure AND quand_jour=@jour AND quand_mois=@mois AND quand_annee=@annee", MaConnection);
                        AjouterParametre(cmd, "@type", comboBox2.SelectedIndex);
                        AjouterParametre(cmd, "@autre", T);
                        AjouterParametre(cmd, "@equipe", frmSaisiesBoutons.equipe_id);
                        AjouterCreneau(cmd);
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                    else
                    {
                        IDbCommand cmd;
                        // A new row takes autre2 from whatever comboBox5 currently holds, which is
                        // -1 when it has no selection.
                        cmd = new SqlCeCommand("INSERT INTO DYN_equipe_train (equipe_id, type,quand_jour, quand_mois, quand_annee, autre, heure,autre2) VALUES(@equipe, @type, @jour, @mois, @annee, @autre, @heure, @autre2)", MaConnection);
                        AjouterParametre(cmd, "@equipe", frmSaisiesBoutons.equipe_id);
                        AjouterParametre(cmd, "@type", comboBox2.SelectedIndex);
                        AjouterParametre(cmd, "@autre", T);
                        AjouterParametre(cmd, "@autre2", comboBox5.SelectedIndex);
                        AjouterCreneau(cmd);
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                    int a = comboBox6.SelectedIndex;
                    // Setting comboBox6 to 1 and back to its old index changes the selection, so
                    // comboBox6's SelectedIndexChanged handlers run again with the same final
                    // value. When the old index is already 1, neither assignment changes the
                    // selection and no event is raised.
                    comboBox6.SelectedIndex = 1; comboBox6.SelectedIndex = a;
                    MaConnection.Close();
                    MaConnection.Dispose();

                }
                catch (Exception ex)
                {
                    MaConnection.Dispose();
                    calculs.Erreur("entrainement 456," + ex.Message);
                }
            }
            else
            {
                // This is the non-system path: it shows the three intensity levels, indices 0 to
                // 2, which comboBox5_SelectedIndexChanged later stores as autre2.
                comboBox5.Visible = true;
                label11.Visible = true;
                comboBox5.Items.Clear();
                comboBox5.Items.AddRange(new object[] { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE") });
            }
        }

        /// <summary>
        /// Dispatches on the mode chosen for the slot. Index 0 builds an editable grid of the
        /// team's players, index 1 starts the collective cascade, and any other index deletes the
        /// team's plan for the slot.
        /// </summary>
        private void comboBox4_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (comboBox4.SelectedIndex)
            {
                case 0:
                    // GrilleChargee is 0 while the grid is being built and is set to 1 only after every row
                    // has been added.
                    GrilleChargee = 0;
                    glacialList1.Visible = true;
                    glacialList1.Columns[0].Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_JOUEUR");
                    glacialList1.Columns[1].Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TYPE_I");
                    glacialList1.Columns[2].Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTE");
                    this.glacialList1.Items.Clear();
                    SqlCeConnection MaConnection = new SqlCeConnection(FENSARA.connexion_bdd.ConnexionString);
                    try
                    {

                        MaConnection.Open();
                        IDbCommand MyCommande2;
                        // Players of the team are listed in descending name order. One grid row is
                        // added per player while this reader stays open and the per-player queries
                        // run on the same connection.
                        MyCommande2 = new SqlCeCommand("SELECT joueur_nom, joueur_prenom, joueur_id FROM DYN_joueur WHERE team_id=@equipe ORDER BY joueur_nom DESC", MaConnection);
                        AjouterParametre(MyCommande2, "@equipe", frmSaisiesBoutons.equipe_id);
                        IDataReader reader = MyCommande2.ExecuteReader();
                        comboBox5.Visible = false;
                        comboBox3.Visible = false;
                        comboBox2.Visible = false;
                        label11.Visible = false;
                        label9.Visible = false;
                        label8.Visible = false;
                        // Twenty-two labels for the individual type column. A player's stored type
                        // is an index into this list, whose order differs from the lists put into
                        // comboBox3.
                        string[] t3 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PLACEMENT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_INT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_EXT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_OFF"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_DEF"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_3PTS"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_2PTS"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_LF"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DRIBBLE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PASSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PENETRATION"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TIR_INT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_CONTRE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_SANG_FROID"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REGULARITE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_VITESSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ENDURANCE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DETENTE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PUISSANCE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ACC"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_EXPLO") };
                        while (reader.Read())
                        {
                            IDbCommand MyCommande5;
                            // Checks whether the player already has a session in this slot before
                            // reading its values.
                            MyCommande5 = new SqlCeCommand("SELECT COUNT(*) AS Nbr FROM DYN_equipe_session WHERE joueur_id=@joueur AND heure=@heure AND date_jour=@jour AND date_mois=@mois AND date_annee=@annee", MaConnection);
                            AjouterParametre(MyCommande5, "@joueur", reader["joueur_id"]);
                            AjouterCreneau(MyCommande5);
                            int nbrRow = Convert.ToInt32(MyCommande5.ExecuteScalar());
                            MyCommande5.Dispose();
                            // -1 is the ComboBox value for no selection, so players without a
                            // stored session get empty combos.
                            int a = -1;
                            int b = -1;
                            if (nbrRow > 0)
                            {
                                IDbCommand MyCommande3, MyCommande4;
                                MyCommande3 = new SqlCeCommand("SELECT type FROM DYN_equipe_session WHERE joueur_id=@joueur AND heure=@heure AND date_jour=@jour AND date_mois=@mois AND date_annee=@annee", MaConnection);
                                AjouterParametre(MyCommande3, "@joueur", reader["joueur_id"]);
                                AjouterCreneau(MyCommande3);
                                MyCommande4 = new SqlCeCommand("SELECT intensite FROM DYN_equipe_session WHERE joueur_id=@joueur AND heure=@heure AND date_jour=@jour AND date_mois=@mois AND date_annee=@annee", MaConnection);
                                AjouterParametre(MyCommande4, "@joueur", reader["joueur_id"]);
                                AjouterCreneau(MyCommande4);

                                // ExecuteScalar returns the first column of the first row, so if
                                // there are several matching session rows, only the first one's
                                // type and intensity are shown. A stored value outside the list (0
                                // to 21 for type, 0 to 2 for intensity) makes the SelectedIndex
                                // assignment below throw. The catch then stops building the grid.
                                a = Convert.ToInt32(MyCommande3.ExecuteScalar());
                                b = Convert.ToInt32(MyCommande4.ExecuteScalar());


                            }
                            GlacialComponents.Controls.GLItem item1;
                            item1 = this.glacialList1.Items.Add(Convert.ToString(reader["joueur_nom"]) + " " + Convert.ToString(reader["joueur_prenom"]));
                            ComboBox t1;
                            t1 = new ComboBox();
                            t1.DropDownStyle = ComboBoxStyle.DropDownList;
                            t1.Items.AddRange(t3);
                            t1.Height = 17;
                            t1.Width = 45;
                            t1.ItemHeight = 17;
                            // Both combos of a row carry the player's joueur_id in Name and Tag.
                            t1.Name = (Convert.ToString(reader["joueur_id"]));
                            // Unlike the intensity combo below, this one gets its saved index
                            // before changer_poste is attached, so restoring the type does not
                            // raise that handler.
                            t1.SelectedIndex = a;
                            t1.SelectedIndexChanged += new System.EventHandler(changer_poste);
                            t1.Tag = (reader["joueur_id"]);
                            // Column 1 holds the type combo and column 2 the intensity combo.
                            // Column 0 is the player's name set by Items.Add.
                            item1.SubItems[1].Control = t1;
                            string[] tabIntensite = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE") };
                            ComboBox t11;
                            t11 = new ComboBox();
                            t11.DropDownStyle = ComboBoxStyle.DropDownList;
                            t11.Items.AddRange(tabIntensite);
                            t11.Height = 17;
                            t11.Width = 45;
                            t11.ItemHeight = 17;
                            t11.Name = (Convert.ToString(reader["joueur_id"]));
                            // This handler is attached before SelectedIndex is set. Restoring a
                            // saved intensity other than -1 therefore does call changer_intensite,
                            // while GrilleChargee is still 0.
                            t11.SelectedIndexChanged += new System.EventHandler(changer_intensite);
                            t11.Tag = (reader["joueur_id"]);
                            t11.SelectedIndex = b;
                            item1.SubItems[2].Control = t11;
                        }
                        reader.Dispose();
                        MyCommande2.Dispose();
                        GrilleChargee = 1;
                        MaConnection.Close();
                        MaConnection.Dispose();
                    }
                    catch (Exception ex)
                    {
                        // On failure GrilleChargee stays 0, because it is set to 1 only after the
                        // last row. The grid keeps the rows added before the error.
                        MaConnection.Dispose();
                        calculs.Erreur("entrainement 789," + ex.Message);
                    }
                    break;
                case 1:

                    // Starts the collective cascade: only the category label and comboBox2 are
                    // shown, and any previous grid is hidden.
                    label8.Visible = true;
                    label9.Visible = false;
                    comboBox3.Visible = false;
                    comboBox2.Visible = true;
                    glacialList1.Visible = false;

                    // comboBox2 receives two entries, physical at index 0 and game at index 1.
                    // These indices are what comboBox2_SelectedIndexChanged and
                    // comboBox5_SelectedIndexChanged test.
                    string[] g = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PHYSIQUE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_JEU") };
                    comboBox2.Items.Clear();
                    comboBox2.Items.AddRange(g);
                    break;
                // Covers index 2 (none) and any other value, including -1. It removes the team's
                // DYN_equipe_train row for this slot and day. DYN_equipe_session rows are not
                // touched by this statement.
                default:
                    // MaConnection is the variable declared in case 0 (a switch is one scope).
                    MaConnection = new SqlCeConnection(FENSARA.connexion_bdd.ConnexionString);
                    try
                    {
                        MaConnection.Open();
                        IDbCommand cmd;
                        cmd = new SqlCeCommand("DELETE FROM DYN_equipe_train WHERE equipe_id=@equipe AND heure=@heure AND quand_jour=@jour AND quand_mois=@mois AND quand_annee=@annee", MaConnection);
                        AjouterParametre(cmd, "@equipe", frmSaisiesBoutons.equipe_id);
                        AjouterCreneau(cmd);
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                        int a = comboBox6.SelectedIndex;
                        // Re-raises comboBox6's change event in the same way as after a save,
                        // except when its index is already 1.
                        comboBox6.SelectedIndex = 1; comboBox6.SelectedIndex = a;
                        MaConnection.Close();
                        MaConnection.Dispose();
                    }
                    catch (Exception ex)
                    {
                        MaConnection.Dispose();
                        calculs.Erreur("entrainement 123111," + ex.Message);
                    }
                    break;
            }

        }

        /// <summary>
        /// Final step of the collective path. It first hides the whole cascade, leaving only
        /// comboBox4, then writes the slot's row according to the category in comboBox2.
        /// </summary>
        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBox5.Visible = false;
            comboBox3.Visible = false;
            comboBox2.Visible = false;
            label11.Visible = false;
            label9.Visible = false;
            label8.Visible = false;
            glacialList1.Visible = false;
            SqlCeConnection MaConnection = new SqlCeConnection(FENSARA.connexion_bdd.ConnexionString);
            try
            {
                MaConnection.Open();
                // The stored type is not always the comboBox2 index. Physical (0) is saved as 0,
                // systems (3) as 3, and game (1) as the literal 2 in the SQL of that branch.
                if (comboBox2.SelectedIndex == 0)
                {
                    IDbCommand MyCommande2;
                    MyCommande2 = new SqlCeCommand("SELECT COUNT(*) AS Nbr FROM DYN_equipe_train WHERE equipe_id=@equipe AND heure=@heure AND quand_jour=@jour AND quand_mois=@mois AND quand_annee=@annee", MaConnection);
                    AjouterParametre(MyCommande2, "@equipe", frmSaisiesBoutons.equipe_id);
                    AjouterCreneau(MyCommande2);
                    int nbrRow = Convert.ToInt32(MyCommande2.ExecuteScalar());
                    MyCommande2.Dispose();
                    if (nbrRow > 0)
                    {
                        IDbCommand cmd;
                        // For the physical category, autre is the comboBox3 position (0 to 5) and
                        // autre2 is the intensity (0 to 2).
                        cmd = new SqlCeCommand("UPDATE DYN_equipe_train SET type=@type,autre2=@autre2, autre=@autre WHERE equipe_id=@equipe AND heure=@heure AND quand_jour=@jour AND quand_mois=@mois AND quand_annee=@annee", MaConnection);
                        AjouterParametre(cmd, "@type", comboBox2.SelectedIndex);
                        AjouterParametre(cmd, "@autre2", comboBox5.SelectedIndex);
                        AjouterParametre(cmd, "@autre", comboBox3.SelectedIndex);
                        AjouterParametre(cmd, "@equipe", frmSaisiesBoutons.equipe_id);
                        AjouterCreneau(cmd);
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                    else
                    {
                        IDbCommand cmd;
                        cmd = new SqlCeCommand("INSERT INTO DYN_equipe_train (equipe_id, type,quand_jour, quand_mois, quand_annee, autre, heure,autre2) VALUES(@equipe, @type, @jour, @mois, @annee, @autre, @heure, @autre2)", MaConnection);
                        AjouterParametre(cmd, "@equipe", frmSaisiesBoutons.equipe_id);
                        AjouterParametre(cmd, "@type", comboBox2.SelectedIndex);
                        AjouterParametre(cmd, "@autre", comboBox3.SelectedIndex);
                        AjouterParametre(cmd, "@autre2", comboBox5.SelectedIndex);
                        AjouterCreneau(cmd);
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                    int a = comboBox6.SelectedIndex;
                    comboBox6.SelectedIndex = 1; comboBox6.SelectedIndex = a;
                }
                else if (comboBox2.SelectedIndex == 3)
                {
                    int T = comboBox3.SelectedIndex + 1;
                    IDbCommand MyCommande3;
                    MyCommande3 = new SqlCeCommand("SELECT COUNT(*) AS Nbr FROM DYN_equipe_train WHERE equipe_id=@equipe AND heure=@heure AND quand_jour=@jour AND quand_mois=@mois AND quand_annee=@annee", MaConnection);
                    AjouterParametre(MyCommande3, "@equipe", frmSaisiesBoutons.equipe_id);
                    AjouterCreneau(MyCommande3);
                    int nbrRow = Convert.ToInt32(MyCommande3.ExecuteScalar());
                    MyCommande3.Dispose();
                    if (nbrRow > 0)
                    {
                        IDbCommand cmd;
                        // In the systems branch the update leaves autre2 unchanged, while an
                        // insert stores the current intensity. autre is again the list position
                        // plus one.
                        cmd = new SqlCeCommand("UPDATE DYN_equipe_train SET type=@type, autre=@autre WHERE equipe_id=@equipe AND heure=@heure AND quand_jour=@jour AND quand_mois=@mois AND quand_annee=@annee", MaConnection);
                        AjouterParametre(cmd, "@type", comboBox2.SelectedIndex);
                        AjouterParametre(cmd, "@autre", T);
                        AjouterParametre(cmd, "@equipe", frmSaisiesBoutons.equipe_id);
                        AjouterCreneau(cmd);
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                    else
                    {
                        IDbCommand cmd;
                        cmd = new SqlCeCommand("INSERT INTO DYN_equipe_train (equipe_id, type,quand_jour, quand_mois, quand_annee, autre, heure,autre2) VALUES(@equipe, @type, @jour, @mois, @annee, @autre, @heure, @autre2)", MaConnection);
                        AjouterParametre(cmd, "@equipe", frmSaisiesBoutons.equipe_id);
                        AjouterParametre(cmd, "@type", comboBox2.SelectedIndex);
                        AjouterParametre(cmd, "@autre", T);
                        AjouterParametre(cmd, "@autre2", comboBox5.SelectedIndex);
                        AjouterCreneau(cmd);
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                    int a = comboBox6.SelectedIndex;
                    comboBox6.SelectedIndex = 1; comboBox6.SelectedIndex = a;
                }
                else if (comboBox2.SelectedIndex == 1)
                {
                    // The game category stores the comboBox3 position as is, without the +1 used
                    // for systems. Index 0 therefore means the first game item.
                    int T = comboBox3.SelectedIndex;
                    IDbCommand MyCommande2;
                    MyCommande2 = new SqlCeCommand("SELECT COUNT(*) AS Nbr FROM DYN_equipe_train WHERE equipe_id=@equipe AND heure=@heure AND quand_jour=@jour AND quand_mois=@mois AND quand_annee=@annee", MaConnection);
                    AjouterParametre(MyCommande2, "@equipe", frmSaisiesBoutons.equipe_id);
                    AjouterCreneau(MyCommande2);
                    int nbrRow = Convert.ToInt32(MyCommande2.ExecuteScalar());
                    MyCommande2.Dispose();
                    if (nbrRow > 0)
                    {
                        IDbCommand cmd;
                        // Worked example: game category, third game item (index 2) and the third
                        // intensity level (index 2) update the row to type = 2, autre = 2, autre2
                        // = 2.
                        cmd = new SqlCeCommand("UPDATE DYN_equipe_train SET type=2,autre2=@autre2, autre=@autre WHERE equipe_id=@equipe AND heure=@heure AND quand_jour=@jour AND quand_mois=@mois AND quand_annee=@annee", MaConnection);
                        AjouterParametre(cmd, "@autre2", comboBox5.SelectedIndex);
                        AjouterParametre(cmd, "@autre", T);
                        AjouterParametre(cmd, "@equipe", frmSaisiesBoutons.equipe_id);
                        AjouterCreneau(cmd);
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                    else
                    {
                        IDbCommand cmd;
                        cmd = new SqlCeCommand("INSERT INTO DYN_equipe_train (equipe_id, type,quand_jour, quand_mois, quand_annee, autre, heure,autre2) VALUES(@equipe, 2, @jour, @mois, @annee, @autre, @heure, @autre2)", MaConnection);
                        AjouterParametre(cmd, "@equipe", frmSaisiesBoutons.equipe_id);
                        AjouterParametre(cmd, "@autre", T);
                        AjouterParametre(cmd, "@autre2", comboBox5.SelectedIndex);
                        AjouterCreneau(cmd);
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();

                    }

                    int a = comboBox6.SelectedIndex;
                    comboBox6.SelectedIndex = 1; comboBox6.SelectedIndex = a;
                }
                // For any other comboBox2 index, including -1, the connection is opened and closed
                // without writing anything.
                MaConnection.Close();
                MaConnection.Dispose();

            }
            catch (Exception ex)
            {
                // On failure the connection is disposed and the error is reported with its own
                // tag. The cascade stays hidden even if nothing was saved.
                MaConnection.Dispose();
                calculs.Erreur("entrainement nnnn," + ex.Message);
            }
        }
    }
}
