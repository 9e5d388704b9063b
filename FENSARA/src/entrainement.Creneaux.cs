/*
 * Fills the seven hour slots of a training view for one day from a SQL Server Compact database.
 * The single handler turns comboBox1's index and Retard into a date, stores it in JourAffiche,
 * opens one connection and then, for the slot or slots picked by Creneau, empties the matching
 * panel1 to panel7 and rebuilds its controls. Each slot first counts the team's DYN_equipe_train
 * rows for that heure and day, then shows either a rest picture and label or, for each row it
 * reads, a picture and labels whose texts come from frmSaisiesBoutons.RM or, for type 1 rows, from
 * DYN_systemes. The pictures and the title and focus labels forward their clicks to that slot's
 * panelN_Click handler. Exceptions thrown from opening the connection onward are passed to
 * calculs.Erreur.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace FENSARA
{
    public partial class entrainement : UserControl
    {



        /// <summary>
        /// This handler rebuilds the training slots for one day. It computes the day from comboBox1
        /// and Retard, stores it in JourAffiche, then redraws the slot or slots chosen by Creneau from
        /// DYN_equipe_train for frmSaisiesBoutons.equipe_id. Each slot shows either a rest marker
        /// or, for each planned row, the kind of session, its focus and, for types 0 and 2, an
        /// intensity. Any exception is reported through calculs.Erreur and stops the remaining slots.
        /// </summary>
        private void comboBox6_SelectedIndexChanged(object sender, EventArgs e)
        {
            // i is the day offset taken from the list before Retard is added. The list index is
            // used as is when Retard is positive and one higher otherwise, so for the same
            // selection the two branches differ by exactly one day.
            int i = 0;

            if (Retard > 0)
            {
                // Example with Retard 2 and SelectedIndex 3: i becomes 3, and jour below is
                // aujourdhui plus 5 days.
                i = comboBox1.SelectedIndex;
            }
            else
            {
                // Example with Retard 0 and SelectedIndex 3: i becomes 4, so jour is aujourdhui
                // plus 4 days. With no selection SelectedIndex is -1, i is 0 and jour is
                // aujourdhui itself when Retard is 0. A negative Retard moves the day back, for
                // example -2 with index 3 gives aujourdhui plus 2 days.
                i = comboBox1.SelectedIndex + 1;
            }

           

            // Every query below filters on jour through its Day, Month and Year parts, each
            // compared to its own integer column. Changing how jour is computed changes which rows
            // all seven slots read.
            DateTime jour = frmSaisiesBoutons.aujourdhui.AddDays(i + Retard);
            // JourAffiche is assigned before any database work, so it already holds the new day even if
            // a query below throws.
            JourAffiche = jour;

            // Kind titles indexed by the row's type column, with 0 to 3 mapping to the four keys
            // in this order. The array is built once, outside the try block, and shared by all
            // seven slots. A type below 0 or above 3 makes the title lookup throw
            // IndexOutOfRangeException, which ends the whole refresh in the catch block.
            String[] txtloc1 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PHYSIQUE"),
                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_SYSTEME"),
                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_JEU"),
                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INDIV")
            };


            // Declared before the try so the catch block can still reach it and dispose it. Every
            // query of every slot runs on this one connection, including the DYN_systemes lookups
            // made while a row reader is still open.
            System.Data.SqlServerCe.SqlCeConnection cnn;
            // The connection is only created here; nothing touches the database until cnn.Open
            // below.
            cnn = new System.Data.SqlServerCe.SqlCeConnection(connexion_bdd.ConnexionString);
            try
            {
                // Opened once, before any slot block. If Open throws, no panel has been touched
                // yet and the catch block reports the error.
                cnn.Open();


                // Creneau selects what to rebuild. 0 redraws all seven slots, and 1 to 7 redraw only
                // the slot whose heure equals Creneau. The seven checks are independent ifs, so with
                // 0 they run in order from heure 1 to heure 7 on the one open connection.
                if (Creneau == 1 || Creneau == 0)
                {
                   
                    // The count decides between the rest marker and the session rows. A slot with
                    // no row for this team, heure and day is shown as rest. The filter is built
                    // from plain integers, for example "heure=1 AND equipe_id=4 AND
                    // quand_jour=..." with the day, month and year taken from jour.
                    System.Data.IDbCommand dbcmde = new System.Data.SqlServerCe.SqlCeCommand("SELECT COUNT(*) AS nbr FROM DYN_equipe_train WHERE heure=1 AND equipe_id="
                                         + frmSaisiesBoutons.equipe_id  +
                                       " AND quand_jour=" + jour.Day + " AND quand_mois=" + jour.Month + " AND quand_annee=" + jour.Year, cnn);
                    // ExecuteScalar returns the single COUNT(*) value, and Convert.ToInt32 turns
                    // it into valret: 0 means a rest slot, 1 or more means session rows exist for
                    // slot 1.
                    Int32 valret = Convert.ToInt32(dbcmde.ExecuteScalar());


                    
                    // Called on panel1 only after the count has succeeded and before any control
                    // is added for this pass. A failing count query therefore leaves panel1
                    // showing what the previous call drew.
                    calculs.ViderConteneur(panel1);

                    // Hour header of slot 1, added in both the rest and the row branch. Every slot
                    // builds its own header with the same Name, size and position; only Text and
                    // the parent panel differ.
                    Label label5 = new Label();
                    // label5
                    label5.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                                | AnchorStyles.Right)));
                    // With AutoSize on, the Size set below is only a starting value and the header
                    // takes the size its text needs.
                    label5.AutoSize = true;
                    label5.Location = new System.Drawing.Point(3, 0);
                    label5.Name = "label5";
                    label5.Size = new System.Drawing.Size(56, 13);
                    label5.TabIndex = 4;
                    // Fixed hour range of slot 1. Slots 2 to 7 use 11H - 12H, 14H - 15H, 15H -
                    // 16H, 16H - 17H, 17H - 18H and 18H - 19H, so no slot covers 12H to 14H.
                    label5.Text = "10H - 11H";
                    label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

                    // The header is added before the branch, so it is the first control of the
                    // emptied panel in both layouts.
                    panel1.Controls.Add(label5);

                    // Zero rows means a rest slot. Only the hour header, the rest label and the
                    // rest icon are added.
                    if (valret == 0)
                    {
                        // Rest icon from the fixed file 100.bmp, sized 63 by 80 at y 65, where
                        // session icons are 60 by 80 at y 80.
                        PictureBox pct20 = new PictureBox();
                        pct20.ImageLocation = "images/decor/icones/100.bmp";
                        pct20.Location = new System.Drawing.Point(5, 65);
                        pct20.Size = new System.Drawing.Size(63, 80);
                        pct20.SizeMode = PictureBoxSizeMode.StretchImage;

                        Label lbl12 = new Label();
                        lbl12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        lbl12.Location = new System.Drawing.Point(1, 30);
                        // The rest text is looked up by the ENTRAINEMENT_REPOS key. lbl12 is not
                        // AutoSize and gets no shrink loop, unlike lbl13 in the row branch.
                        lbl12.Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REPOS");
                        // Bold 9 pt, the same font the row branch uses for the kind title, so the
                        // rest text sits where a title would.
                        lbl12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold,
                                            System.Drawing.GraphicsUnit.Point, ((byte)(0)));


                        // Both rest controls send their clicks to panel1_Click, so clicking the
                        // text or the icon acts like clicking the slot's panel.
                        panel1.Controls.Add(lbl12);
                        lbl12.Click +=new EventHandler(panel1_Click);
                        pct20.Click += new EventHandler(panel1_Click);
                        panel1.Controls.Add(pct20);
                    }
                    else
                    {

                    
                    // Runs only when the count was non-zero. It uses the same WHERE clause as the
                    // count, so it returns the rows that were counted; there is no ORDER BY, so
                    // the rows come in whatever order the database returns them.
                    dbcmde = new System.Data.SqlServerCe.SqlCeCommand("SELECT * FROM DYN_equipe_train WHERE heure=1 AND equipe_id=" 
                                    + frmSaisiesBoutons.equipe_id  +
                                    " AND quand_jour=" + jour.Day + " AND quand_mois=" + jour.Month + " AND quand_annee=" + jour.Year, cnn);
                    // The reader stays open for the whole loop below, while type 1 rows run a
                    // second query on the same connection before the next Read.
                    System.Data.IDataReader dr1 = dbcmde.ExecuteReader();

                    // One pass per row read. Each pass builds a new picture and two or three
                    // labels and adds them at fixed coordinates inside panel1.
                    while (dr1.Read())
                    {

                       PictureBox pct20 = new PictureBox();
                       // Icon file named after the type, for example type 2 gives
                       // images/decor/icones/2.bmp. Convert.ToInt32 on a DBNull type throws
                       // InvalidCastException, which ends the refresh in the catch block.
                       pct20.ImageLocation = "images/decor/icones/" + Convert.ToInt32(dr1["type"]) + ".bmp";
                        pct20.Location = new System.Drawing.Point(5, 80);
                        pct20.Size = new System.Drawing.Size(60, 80);
                        pct20.SizeMode = PictureBoxSizeMode.StretchImage;

                       

                        int heure = Convert.ToInt32(dr1["heure"]);

                        
                        Label lbl12 = new Label();
                        lbl12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        lbl12.Location = new System.Drawing.Point(1, 30);
                        // Kind title from txtloc1, for example type 1 gives the
                        // ENTRAINEMENT_SYSTEME text. This is the first index check on type: a
                        // value outside 0 to 3 throws here, before any control of this row has
                        // been added to panel1.
                        lbl12.Text = txtloc1[Convert.ToInt32(dr1["type"])];
                        lbl12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold,
                                            System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                        // Focus label, AutoSize and starting at 8 pt; it is the only label the
                        // shrink loop below resizes. Its text is set by the type branch, so a type
                        // 3 row, which matches no branch, keeps it empty.
                        Label lbl13 = new Label();
                        lbl13.AutoSize = true;
                        lbl13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        lbl13.Location = new System.Drawing.Point(2, 55);
                        lbl13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


                        // r counts shrink passes for lbl13 and is the amount subtracted from 9 to
                        // get the next font size.
                        int r = 0;

                        // Type 0 rows read two more columns: autre picks one of six focus texts
                        // and autre2 one of three intensity texts. Both go through
                        // Convert.ToInt32, so a DBNull in either throws.
                        if (Convert.ToInt32(dr1["type"]) == 0)
                        {

                            // Intensity texts in rising key order, indexed by autre2 from 0 to 2;
                            // any other value throws IndexOutOfRangeException.
                            String[] txtloc2 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE")
                          };

                            // Six focus texts indexed by autre from 0 to 5, for example autre 1
                            // gives the ENTRAINEMENT_ENDURANCE text and autre 6 throws.
                            String[] txtloc3 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_VITESSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ENDURANCE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DETENTE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PUISSANCE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ACC"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_EXPLO")
                            };
                            
                            // Read before autre2, so a bad autre fails first and no intensity
                            // label is built for the row.
                            lbl13.Text = txtloc3[Convert.ToInt32(dr1["autre"])];

                            // Intensity line at y 75, under lbl13 at y 55. It is not AutoSize and
                            // the shrink loop does not touch it.
                            Label lbl112 = new Label();
                            lbl112.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            lbl112.Location = new System.Drawing.Point(2, 75);
                            lbl112.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


                            // Example: autre2 2 gives the ENTRAINEMENT_TRES_INTENSE text.
                            lbl112.Text = txtloc2[Convert.ToInt32(dr1["autre2"])];

                            // Added to panel1 before lbl12 and lbl13, which are only added at the
                            // end of the row pass.
                            panel1.Controls.Add(lbl112);
                        }
                        else if (Convert.ToInt32(dr1["type"]) == 1)
                        {
                            // Type 1 focus is a name looked up in DYN_systemes with autre as the
                            // id, run inside the reader loop on the same connection. For example
                            // autre 7 builds SELECT nom FROM DYN_systemes WHERE id=7.
                            System.Data.IDbCommand dbcomde = new System.Data.SqlServerCe.SqlCeCommand("SELECT nom FROM DYN_systemes WHERE id=" + Convert.ToInt32(dr1["autre"]) + "", cnn);
                            // ExecuteScalar gives null when no row has that id, and
                            // Convert.ToString turns null or DBNull into an empty string, so a
                            // missing system leaves the focus label blank instead of throwing.
                            lbl13.Text = Convert.ToString(dbcomde.ExecuteScalar());
                        }
                        else if (Convert.ToInt32(dr1["type"]) == 2)
                        {

                            // Fourteen game focus texts indexed by autre from 0 to 13, for example
                            // autre 7 gives the ENTRAINEMENT_3PTS text and autre 14 throws.
                            String[] txtloc25 = {   frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PLACEMENT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_INT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_EXT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_OFF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_DEF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_3PTS"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_2PTS"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_LF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DRIBBLE"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PASSE"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PENETRATION"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TIR_INT")
                           };



                            // Only type 2 indexes this fourteen-entry list; type 0 uses the
                            // six-entry list, so the same autre value means a different focus for
                            // the two types.
                            lbl13.Text = txtloc25[Convert.ToInt32(dr1["autre"])];

                            // Same three intensity keys as the type 0 branch, built again for this
                            // branch and indexed by autre2 from 0 to 2.
                            String[] txtloc26 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE")
                          };

                            // Intensity line for type 2, placed exactly where lbl112 goes for type
                            // 0; only one of the two branches runs for a row.
                            Label lbl124 = new Label();
                            lbl124.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            lbl124.Location = new System.Drawing.Point(2, 75);
                            lbl124.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


                            lbl124.Text = txtloc26[Convert.ToInt32(dr1["autre2"])];

                            panel1.Controls.Add(lbl124);

                        }





                        // lbl12 and lbl13 are added only now, after the type branch has set their
                        // texts. For types 1 and 3 the row ends up with these two labels and the
                        // picture; types 0 and 2 already added their intensity label.
                        panel1.Controls.Add(lbl12);
                        panel1.Controls.Add(lbl13);
                        // BringToFront moves lbl13 above every control already in panel1, so the
                        // focus text is drawn on top wherever other controls overlap it.
                        lbl13.BringToFront();

                        // Each pass sets the font to 9 - r points and then adds 1 to r, so the
                        // sizes tried are 9, 8, 7 and so on. It stops once lbl13 is at most 64
                        // pixels wide, or after the 1 pt pass when 9 - r reaches 0, which keeps
                        // the size given to Font above zero. Example: a text 70 pixels wide at 8
                        // pt, 80 at 9 pt and 62 at 7 pt is set to 9, then 8, then 7, ending with r
                        // at 3. A text already 64 pixels or narrower at 8 pt keeps 8 pt.
                        while (lbl13.Size.Width > 64 && 9-r > 0)
                        {
                            lbl13.Font = new System.Drawing.Font("Microsoft Sans Serif", (9-r), System.Drawing.FontStyle.Regular,
                               System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            r = r + 1;
                        }
                        // The row's picture, title and focus label send clicks to panel1_Click,
                        // the same handler as the rest layout.
                        lbl13.Click += new EventHandler(panel1_Click);
                        lbl12.Click +=new EventHandler(panel1_Click);
                        pct20.Click += new EventHandler(panel1_Click);
                        // The picture is added last; controls added later sit lower in the
                        // WinForms z-order, so the labels added before it are drawn over it where
                        // they overlap.
                        panel1.Controls.Add(pct20);
                      
                    }
                    // Closes the reader before the next slot opens its own reader on the shared
                    // connection.
                    dr1.Dispose();
                    }

                    // Reached in both branches of slot 1, after the reader, if any, has been
                    // disposed.
                    dbcmde.Dispose();
                }

                // Slot 2 repeats the slot 1 steps with heure=2, panel2, the 11H - 12H header and
                // panel2_Click. With Creneau 0 it runs right after slot 1 on the same connection,
                // so an exception in slot 1 means slot 2 is never rebuilt.
                if (Creneau == 2 || Creneau == 0)
                {

                    // The filter text is built by concatenating integers, so with equipe_id 4 it
                    // reads heure=2 AND equipe_id=4 followed by the three date parts of jour.
                    System.Data.IDbCommand dbcmde = new System.Data.SqlServerCe.SqlCeCommand("SELECT COUNT(*) AS nbr FROM DYN_equipe_train WHERE heure=2 AND equipe_id="
                                      + frmSaisiesBoutons.equipe_id  +
                                    " AND quand_jour=" + jour.Day + " AND quand_mois=" + jour.Month + " AND quand_annee=" + jour.Year, cnn);
                    // As in slot 1, 0 selects the rest layout for panel2 and any positive count
                    // selects the row layout.
                    Int32 valret = Convert.ToInt32(dbcmde.ExecuteScalar());

                    // panel2 is only emptied after its own count succeeded; a failure in this
                    // count leaves its previous content in place.
                    calculs.ViderConteneur(panel2);

                    // New header for panel2; the header of panel1 is a separate control with the
                    // same Name.
                    Label label5 = new Label();
                    // label5
                    label5.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                                | AnchorStyles.Right)));
                    label5.AutoSize = true;
                    label5.Location = new System.Drawing.Point(3, 0);
                    label5.Name = "label5";
                    label5.Size = new System.Drawing.Size(56, 13);
                    label5.TabIndex = 4;
                    // Second hour range; this is the last slot before the hours jump to 14H.
                    label5.Text = "11H - 12H";
                    label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

                    panel2.Controls.Add(label5);

                    // Rest layout for slot 2, same positions and sizes as slot 1, with clicks sent
                    // to panel2_Click.
                    if (valret == 0)
                    {
                        PictureBox pct20 = new PictureBox();
                        pct20.ImageLocation = "images/decor/icones/100.bmp";
                        pct20.Location = new System.Drawing.Point(5, 65);
                        pct20.Size = new System.Drawing.Size(63, 80);
                        pct20.SizeMode = PictureBoxSizeMode.StretchImage;

                        Label lbl12 = new Label();
                        lbl12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        lbl12.Location = new System.Drawing.Point(1, 30);
                        // Same ENTRAINEMENT_REPOS text as every rest slot; only the parent panel
                        // and handler change.
                        lbl12.Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REPOS");
                        lbl12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold,
                                            System.Drawing.GraphicsUnit.Point, ((byte)(0)));


                        // The rest label and icon are the only controls of this layout wired to
                        // panel2_Click; the header gets no handler.
                        panel2.Controls.Add(lbl12);
                        lbl12.Click += new EventHandler(panel2_Click);
                        pct20.Click += new EventHandler(panel2_Click);
                        panel2.Controls.Add(pct20);
                    }
                    else
                    {


                        // Row query for heure 2, same WHERE clause as the count above it.
                        dbcmde = new System.Data.SqlServerCe.SqlCeCommand("SELECT * FROM DYN_equipe_train WHERE heure=2 AND equipe_id="
                                         + frmSaisiesBoutons.equipe_id  +
                                       " AND quand_jour=" + jour.Day + " AND quand_mois=" + jour.Month + " AND quand_annee=" + jour.Year, cnn);
                        // Reader for slot 2; slot 1's reader has already been disposed when this
                        // one opens.
                        System.Data.IDataReader dr1 = dbcmde.ExecuteReader();

                        // One pass per row of slot 2, each adding its controls to panel2 at the
                        // same fixed coordinates used in slot 1.
                        while (dr1.Read())
                        {

                            PictureBox pct20 = new PictureBox();
                            // Icon file from the type value, for example type 0 gives
                            // images/decor/icones/0.bmp.
                            pct20.ImageLocation = "images/decor/icones/" + Convert.ToInt32(dr1["type"]) + ".bmp";
                            pct20.Location = new System.Drawing.Point(5, 80);
                            pct20.Size = new System.Drawing.Size(60, 80);
                            pct20.SizeMode = PictureBoxSizeMode.StretchImage;



                            int heure = Convert.ToInt32(dr1["heure"]);


                            Label lbl12 = new Label();
                            lbl12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            lbl12.Location = new System.Drawing.Point(1, 30);
                            // A type outside 0 to 3 throws here and stops slot 2 and every later
                            // slot; the rows of slot 2 already drawn stay in panel2.
                            lbl12.Text = txtloc1[Convert.ToInt32(dr1["type"])];
                            lbl12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold,
                                                System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                            // Focus label of slot 2, starting at 8 pt before the shrink loop runs.
                            Label lbl13 = new Label();
                            lbl13.AutoSize = true;
                            lbl13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            lbl13.Location = new System.Drawing.Point(2, 55);
                            lbl13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


                            int r = 0;

                            // Type 0 branch, reading autre and autre2 as in slot 1.
                            if (Convert.ToInt32(dr1["type"]) == 0)
                            {

                                String[] txtloc2 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE")
                          };

                                String[] txtloc3 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_VITESSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ENDURANCE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DETENTE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PUISSANCE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ACC"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_EXPLO")
                            };

                                // Example: autre 4 gives the ENTRAINEMENT_ACC text; a value of 6
                                // or more throws IndexOutOfRangeException.
                                lbl13.Text = txtloc3[Convert.ToInt32(dr1["autre"])];

                                Label lbl112 = new Label();
                                lbl112.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                                lbl112.Location = new System.Drawing.Point(2, 75);
                                lbl112.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


                                // autre2 picks the intensity among three texts; 3 or more throws.
                                lbl112.Text = txtloc2[Convert.ToInt32(dr1["autre2"])];

                                panel2.Controls.Add(lbl112);
                            }
                            else if (Convert.ToInt32(dr1["type"]) == 1)
                            {
                                // One extra DYN_systemes query per type 1 row, on the connection
                                // the open reader also uses.
                                System.Data.IDbCommand dbcomde = new System.Data.SqlServerCe.SqlCeCommand("SELECT nom FROM DYN_systemes WHERE id=" + Convert.ToInt32(dr1["autre"]) + "", cnn);
                                lbl13.Text = Convert.ToString(dbcomde.ExecuteScalar());
                            }
                            else if (Convert.ToInt32(dr1["type"]) == 2)
                            {

                                String[] txtloc25 = {   frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PLACEMENT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_INT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_EXT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_OFF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_DEF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_3PTS"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_2PTS"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_LF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DRIBBLE"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PASSE"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PENETRATION"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TIR_INT")
                           };



                                // autre picks among the fourteen game focus texts, 0 to 13.
                                lbl13.Text = txtloc25[Convert.ToInt32(dr1["autre"])];

                                String[] txtloc26 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE")
                          };

                                Label lbl124 = new Label();
                                lbl124.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                                lbl124.Location = new System.Drawing.Point(2, 75);
                                lbl124.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


                                // autre2 picks the intensity among the same three texts used by
                                // type 0.
                                lbl124.Text = txtloc26[Convert.ToInt32(dr1["autre2"])];

                                panel2.Controls.Add(lbl124);

                            }





                   





                            // Labels are added after the branch so their texts are already set
                            // when they join panel2.
                            panel2.Controls.Add(lbl12);
                            panel2.Controls.Add(lbl13);
                            // Puts the focus text above the intensity label and the other controls
                            // already in panel2.
                            lbl13.BringToFront();

                            // Same shrink rule as slot 1: at most nine passes, the last one at 1
                            // pt when r reaches 9.
                            while (lbl13.Size.Width > 64 && 9 - r > 0)
                            {
                                lbl13.Font = new System.Drawing.Font("Microsoft Sans Serif", (9 - r), System.Drawing.FontStyle.Regular,
                                   System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                                r = r + 1;
                            }
                            // Row controls forward their clicks to panel2_Click.
                            lbl13.Click += new EventHandler(panel2_Click);
                            lbl12.Click += new EventHandler(panel2_Click);
                            pct20.Click += new EventHandler(panel2_Click);
                            // Added last, so it is drawn below the labels of this row where they
                            // overlap.
                            panel2.Controls.Add(pct20);

                        }
                        // Releases slot 2's reader before slot 3 can open one.
                        dr1.Dispose();
                    }

                    // Ends slot 2; with Creneau 0 control moves on to slot 3.
                    dbcmde.Dispose();
                }
                // Slot 3 follows the same steps with heure=3, panel3, the 14H - 15H header and
                // panel3_Click, the first slot after the 12H to 14H gap.
                if (Creneau == 3 || Creneau == 0)
                {

               


                    // Count for heure 3 with the same team and day parts as the earlier slots.
                    System.Data.IDbCommand dbcmde = new System.Data.SqlServerCe.SqlCeCommand("SELECT COUNT(*) AS nbr FROM DYN_equipe_train WHERE heure=3 AND equipe_id="
                                      + frmSaisiesBoutons.equipe_id  +
                                    " AND quand_jour=" + jour.Day + " AND quand_mois=" + jour.Month + " AND quand_annee=" + jour.Year, cnn);
                    // 0 selects the rest layout for panel3.
                    Int32 valret = Convert.ToInt32(dbcmde.ExecuteScalar());

                    // Emptied only after the count for slot 3 has succeeded.
                    calculs.ViderConteneur(panel3);

                    Label label5 = new Label();
                    // label5
                    label5.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                                | AnchorStyles.Right)));
                    label5.AutoSize = true;
                    label5.Location = new System.Drawing.Point(3, 0);
                    label5.Name = "label5";
                    label5.Size = new System.Drawing.Size(56, 13);
                    label5.TabIndex = 4;
                    // Third range, resuming at 14H after the gap following slot 2.
                    label5.Text = "14H - 15H";
                    label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

                    panel3.Controls.Add(label5);

                    // Rest layout of slot 3, wired to panel3_Click.
                    if (valret == 0)
                    {
                        PictureBox pct20 = new PictureBox();
                        pct20.ImageLocation = "images/decor/icones/100.bmp";
                        pct20.Location = new System.Drawing.Point(5, 65);
                        pct20.Size = new System.Drawing.Size(63, 80);
                        pct20.SizeMode = PictureBoxSizeMode.StretchImage;

                        Label lbl12 = new Label();
                        lbl12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        lbl12.Location = new System.Drawing.Point(1, 30);
                        lbl12.Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REPOS");
                        lbl12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold,
                                            System.Drawing.GraphicsUnit.Point, ((byte)(0)));


                        panel3.Controls.Add(lbl12);
                        lbl12.Click += new EventHandler(panel3_Click);
                        pct20.Click += new EventHandler(panel3_Click);
                        panel3.Controls.Add(pct20);
                    }
                    else
                    {


                        // Row query for heure 3; the rows come back without any ordering clause.
                        dbcmde = new System.Data.SqlServerCe.SqlCeCommand("SELECT * FROM DYN_equipe_train WHERE heure=3 AND equipe_id="
                                       + frmSaisiesBoutons.equipe_id  +
                                     " AND quand_jour=" + jour.Day + " AND quand_mois=" + jour.Month + " AND quand_annee=" + jour.Year, cnn);
                        // Reader for slot 3, kept open across the DYN_systemes lookups of type 1
                        // rows.
                        System.Data.IDataReader dr1 = dbcmde.ExecuteReader();

                        // One pass per row of slot 3.
                        while (dr1.Read())
                        {

                            PictureBox pct20 = new PictureBox();
                            // Icon chosen by type, read before the title lookup checks the type's
                            // range.
                            pct20.ImageLocation = "images/decor/icones/" + Convert.ToInt32(dr1["type"]) + ".bmp";
                            pct20.Location = new System.Drawing.Point(5, 80);
                            pct20.Size = new System.Drawing.Size(60, 80);
                            pct20.SizeMode = PictureBoxSizeMode.StretchImage;



                            int heure = Convert.ToInt32(dr1["heure"]);


                            Label lbl12 = new Label();
                            lbl12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            lbl12.Location = new System.Drawing.Point(1, 30);
                            // Title lookup that rejects types outside 0 to 3 by throwing.
                            lbl12.Text = txtloc1[Convert.ToInt32(dr1["type"])];
                            lbl12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold,
                                                System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                            // Focus label of slot 3, AutoSize so its width follows its text and
                            // font.
                            Label lbl13 = new Label();
                            lbl13.AutoSize = true;
                            lbl13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            lbl13.Location = new System.Drawing.Point(2, 55);
                            lbl13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


                            int r = 0;

                            // Type 0 in slot 3: six focus texts by autre and three intensity texts
                            // by autre2.
                            if (Convert.ToInt32(dr1["type"]) == 0)
                            {

                                String[] txtloc2 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE")
                          };

                                String[] txtloc3 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_VITESSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ENDURANCE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DETENTE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PUISSANCE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ACC"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_EXPLO")
                            };

                                // Focus text for type 0 rows, autre 0 to 5.
                                lbl13.Text = txtloc3[Convert.ToInt32(dr1["autre"])];

                                Label lbl112 = new Label();
                                lbl112.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                                lbl112.Location = new System.Drawing.Point(2, 75);
                                lbl112.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


                                // Intensity text for type 0 rows, autre2 0 to 2.
                                lbl112.Text = txtloc2[Convert.ToInt32(dr1["autre2"])];

                                panel3.Controls.Add(lbl112);
                            }
                            else if (Convert.ToInt32(dr1["type"]) == 1)
                            {
                                // Looks up the system name with autre as the id; a missing id
                                // leaves the focus label blank.
                                System.Data.IDbCommand dbcomde = new System.Data.SqlServerCe.SqlCeCommand("SELECT nom FROM DYN_systemes WHERE id=" + Convert.ToInt32(dr1["autre"]) + "", cnn);
                                // Convert.ToString keeps the name as returned, so a long name
                                // relies on the shrink loop below to fit 64 pixels.
                                lbl13.Text = Convert.ToString(dbcomde.ExecuteScalar());
                            }
                            else if (Convert.ToInt32(dr1["type"]) == 2)
                            {

                                String[] txtloc25 = {   frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PLACEMENT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_INT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_EXT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_OFF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_DEF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_3PTS"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_2PTS"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_LF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DRIBBLE"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PASSE"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PENETRATION"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TIR_INT")
                           };


                                // Game focus text for type 2 rows, autre 0 to 13.
                                lbl13.Text = txtloc25[Convert.ToInt32(dr1["autre"])];

                                String[] txtloc26 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE")
                          };

                                Label lbl124 = new Label();
                                lbl124.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                                lbl124.Location = new System.Drawing.Point(2, 75);
                                lbl124.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


                                // Intensity text for type 2 rows, autre2 0 to 2.
                                lbl124.Text = txtloc26[Convert.ToInt32(dr1["autre2"])];

                                panel3.Controls.Add(lbl124);

                            }



                    




                            // Title and focus labels join panel3 only after their texts are set.
                            panel3.Controls.Add(lbl12);
                            panel3.Controls.Add(lbl13);
                            // Raises the focus label above the controls already in panel3.
                            lbl13.BringToFront();

                            // Same shrink rule: sizes 9 - r for r from 0 upward until the label
                            // fits 64 pixels or the size would reach 0.
                            while (lbl13.Size.Width > 64 && 9 - r > 0)
                            {
                                lbl13.Font = new System.Drawing.Font("Microsoft Sans Serif", (9 - r), System.Drawing.FontStyle.Regular,
                                   System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                                r = r + 1;
                            }
                            // Row controls forward their clicks to panel3_Click.
                            lbl13.Click += new EventHandler(panel3_Click);
                            lbl12.Click += new EventHandler(panel3_Click);
                            pct20.Click += new EventHandler(panel3_Click);
                            panel3.Controls.Add(pct20);

                        }
                        // Releases slot 3's reader before slot 4 starts.
                        dr1.Dispose();

                    }

                    dbcmde.Dispose();
                }
                // Slot 4 uses heure=4, panel4, the 15H - 16H header and panel4_Click.
                if (Creneau == 4 || Creneau == 0)
                {

                    // Count for heure 4 on the shared connection.
                    System.Data.IDbCommand dbcmde = new System.Data.SqlServerCe.SqlCeCommand("SELECT COUNT(*) AS nbr FROM DYN_equipe_train WHERE heure=4 AND equipe_id="
                                      + frmSaisiesBoutons.equipe_id  +
                                    " AND quand_jour=" + jour.Day + " AND quand_mois=" + jour.Month + " AND quand_annee=" + jour.Year, cnn);
                    // valret 0 gives the rest layout for panel4.
                    Int32 valret = Convert.ToInt32(dbcmde.ExecuteScalar());

                    // panel4 is emptied only after its count returned.
                    calculs.ViderConteneur(panel4);

                    Label label5 = new Label();
                    // label5
                    label5.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                                | AnchorStyles.Right)));
                    label5.AutoSize = true;
                    label5.Location = new System.Drawing.Point(3, 0);
                    label5.Name = "label5";
                    label5.Size = new System.Drawing.Size(56, 13);
                    label5.TabIndex = 4;
                    // Fourth range, 15H to 16H.
                    label5.Text = "15H - 16H";
                    label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

                    panel4.Controls.Add(label5);

                    // Rest layout of slot 4, wired to panel4_Click.
                    if (valret == 0)
                    {
                        PictureBox pct20 = new PictureBox();
                        pct20.ImageLocation = "images/decor/icones/100.bmp";
                        pct20.Location = new System.Drawing.Point(5, 65);
                        pct20.Size = new System.Drawing.Size(63, 80);
                        pct20.SizeMode = PictureBoxSizeMode.StretchImage;

                        Label lbl12 = new Label();
                        lbl12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        lbl12.Location = new System.Drawing.Point(1, 30);
                        lbl12.Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REPOS");
                        lbl12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold,
                                            System.Drawing.GraphicsUnit.Point, ((byte)(0)));


                        panel4.Controls.Add(lbl12);
                        lbl12.Click += new EventHandler(panel4_Click);
                        pct20.Click += new EventHandler(panel4_Click);
                        panel4.Controls.Add(pct20);
                    }
                    else
                    {


                        // Row query for heure 4, same filter as the count.
                        dbcmde = new System.Data.SqlServerCe.SqlCeCommand("SELECT * FROM DYN_equipe_train WHERE heure=4 AND equipe_id="
                                       + frmSaisiesBoutons.equipe_id  +
                                     " AND quand_jour=" + jour.Day + " AND quand_mois=" + jour.Month + " AND quand_annee=" + jour.Year, cnn);
                        // Reader for slot 4.
                        System.Data.IDataReader dr1 = dbcmde.ExecuteReader();

                        // One pass per row of slot 4.
                        while (dr1.Read())
                        {

                            PictureBox pct20 = new PictureBox();
                            pct20.ImageLocation = "images/decor/icones/" + Convert.ToInt32(dr1["type"]) + ".bmp";
                            pct20.Location = new System.Drawing.Point(5, 80);
                            pct20.Size = new System.Drawing.Size(60, 80);
                            pct20.SizeMode = PictureBoxSizeMode.StretchImage;



                            int heure = Convert.ToInt32(dr1["heure"]);


                            Label lbl12 = new Label();
                            lbl12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            lbl12.Location = new System.Drawing.Point(1, 30);
                            // Title of slot 4 rows, indexed by type 0 to 3.
                            lbl12.Text = txtloc1[Convert.ToInt32(dr1["type"])];
                            lbl12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold,
                                                System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                            // Focus label of slot 4, starting at 8 pt.
                            Label lbl13 = new Label();
                            lbl13.AutoSize = true;
                            lbl13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            lbl13.Location = new System.Drawing.Point(2, 55);
                            lbl13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


                            int r = 0;

                            // Type 0 rows of slot 4 use autre and autre2.
                            if (Convert.ToInt32(dr1["type"]) == 0)
                            {

                                String[] txtloc2 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE")
                          };

                                String[] txtloc3 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_VITESSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ENDURANCE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DETENTE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PUISSANCE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ACC"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_EXPLO")
                            };

                                // Type 0 focus text by autre, 0 to 5.
                                lbl13.Text = txtloc3[Convert.ToInt32(dr1["autre"])];

                                Label lbl112 = new Label();
                                lbl112.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                                lbl112.Location = new System.Drawing.Point(2, 75);
                                lbl112.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


                                // Type 0 intensity by autre2, 0 to 2.
                                lbl112.Text = txtloc2[Convert.ToInt32(dr1["autre2"])];

                                panel4.Controls.Add(lbl112);
                            }
                            else if (Convert.ToInt32(dr1["type"]) == 1)
                            {
                                // System name for type 1 rows, found by the id in autre.
                                System.Data.IDbCommand dbcomde = new System.Data.SqlServerCe.SqlCeCommand("SELECT nom FROM DYN_systemes WHERE id=" + Convert.ToInt32(dr1["autre"]) + "", cnn);
                                lbl13.Text = Convert.ToString(dbcomde.ExecuteScalar());
                            }
                            else if (Convert.ToInt32(dr1["type"]) == 2)
                            {

                                String[] txtloc25 = {   frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PLACEMENT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_INT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_EXT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_OFF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_DEF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_3PTS"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_2PTS"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_LF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DRIBBLE"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PASSE"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PENETRATION"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TIR_INT")
                           };


                                // Type 2 focus text by autre, 0 to 13.
                                lbl13.Text = txtloc25[Convert.ToInt32(dr1["autre"])];

                                String[] txtloc26 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE")
                          };

                                Label lbl124 = new Label();
                                lbl124.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                                lbl124.Location = new System.Drawing.Point(2, 75);
                                lbl124.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


                                // Type 2 intensity by autre2, 0 to 2.
                                lbl124.Text = txtloc26[Convert.ToInt32(dr1["autre2"])];

                                panel4.Controls.Add(lbl124);

                            }





                     




                            // Labels added to panel4 after their texts are set.
                            panel4.Controls.Add(lbl12);
                            panel4.Controls.Add(lbl13);
                            // Focus label moved to the top of panel4's z-order.
                            lbl13.BringToFront();

                            // Shrink loop for the focus label of slot 4, 64 pixels wide at most.
                            while (lbl13.Size.Width > 64 && 9 - r > 0)
                            {
                                lbl13.Font = new System.Drawing.Font("Microsoft Sans Serif", (9 - r), System.Drawing.FontStyle.Regular,
                                   System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                                r = r + 1;
                            }
                            // Row controls of slot 4 forward their clicks to panel4_Click.
                            lbl13.Click += new EventHandler(panel4_Click);
                            lbl12.Click += new EventHandler(panel4_Click);
                            pct20.Click += new EventHandler(panel4_Click);
                            panel4.Controls.Add(pct20);

                        }
                        // Releases slot 4's reader.
                        dr1.Dispose();

                    }

                    dbcmde.Dispose();
                }

                // Slot 5 uses heure=5, panel5, the 16H - 17H header and panel5_Click.
                if (Creneau == 5 || Creneau == 0)
                {

                    // Day, Month and Year are plain integers, so the filter holds digits only, for
                    // example quand_mois=3 for March.
                    System.Data.IDbCommand dbcmde = new System.Data.SqlServerCe.SqlCeCommand("SELECT COUNT(*) AS nbr FROM DYN_equipe_train WHERE heure=5 AND equipe_id="
                                      + frmSaisiesBoutons.equipe_id  +
                                    " AND quand_jour=" + jour.Day + " AND quand_mois=" + jour.Month + " AND quand_annee=" + jour.Year, cnn);
                    // valret 0 gives the rest layout for panel5.
                    Int32 valret = Convert.ToInt32(dbcmde.ExecuteScalar());

                    // panel5 is emptied only after its count returned.
                    calculs.ViderConteneur(panel5);

                    Label label5 = new Label();
                    // label5
                    label5.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                                | AnchorStyles.Right)));
                    label5.AutoSize = true;
                    label5.Location = new System.Drawing.Point(3, 0);
                    label5.Name = "label5";
                    label5.Size = new System.Drawing.Size(56, 13);
                    label5.TabIndex = 4;
                    // Fifth range, 16H to 17H.
                    label5.Text = "16H - 17H";
                    label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

                    panel5.Controls.Add(label5);

                    // Rest layout of slot 5, wired to panel5_Click.
                    if (valret == 0)
                    {
                        PictureBox pct20 = new PictureBox();
                        pct20.ImageLocation = "images/decor/icones/100.bmp";
                        pct20.Location = new System.Drawing.Point(5, 65);
                        pct20.Size = new System.Drawing.Size(63, 80);
                        pct20.SizeMode = PictureBoxSizeMode.StretchImage;

                        Label lbl12 = new Label();
                        lbl12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        lbl12.Location = new System.Drawing.Point(1, 30);
                        lbl12.Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REPOS");
                        lbl12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold,
                                            System.Drawing.GraphicsUnit.Point, ((byte)(0)));


                        panel5.Controls.Add(lbl12);
                        lbl12.Click += new EventHandler(panel5_Click);
                        pct20.Click += new EventHandler(panel5_Click);
                        panel5.Controls.Add(pct20);
                    }
                    else
                    {


                        // Row query for heure 5.
                        dbcmde = new System.Data.SqlServerCe.SqlCeCommand("SELECT * FROM DYN_equipe_train WHERE heure=5 AND equipe_id="
                                       + frmSaisiesBoutons.equipe_id  +
                                     " AND quand_jour=" + jour.Day + " AND quand_mois=" + jour.Month + " AND quand_annee=" + jour.Year, cnn);
                        // Reader for slot 5.
                        System.Data.IDataReader dr1 = dbcmde.ExecuteReader();

                        // One pass per row of slot 5.
                        while (dr1.Read())
                        {

                            PictureBox pct20 = new PictureBox();
                            pct20.ImageLocation = "images/decor/icones/" + Convert.ToInt32(dr1["type"]) + ".bmp";
                            pct20.Location = new System.Drawing.Point(5, 80);
                            pct20.Size = new System.Drawing.Size(60, 80);
                            pct20.SizeMode = PictureBoxSizeMode.StretchImage;



                            int heure = Convert.ToInt32(dr1["heure"]);


                            Label lbl12 = new Label();
                            lbl12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            lbl12.Location = new System.Drawing.Point(1, 30);
                            // Title of slot 5 rows by type.
                            lbl12.Text = txtloc1[Convert.ToInt32(dr1["type"])];
                            lbl12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold,
                                                System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                            Label lbl13 = new Label();
                            lbl13.AutoSize = true;
                            lbl13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            lbl13.Location = new System.Drawing.Point(2, 55);
                            lbl13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


                            int r = 0;

                            // Type 0 rows of slot 5.
                            if (Convert.ToInt32(dr1["type"]) == 0)
                            {

                                String[] txtloc2 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE")
                          };

                                String[] txtloc3 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_VITESSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ENDURANCE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DETENTE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PUISSANCE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ACC"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_EXPLO")
                            };

                                // Type 0 focus by autre.
                                lbl13.Text = txtloc3[Convert.ToInt32(dr1["autre"])];

                                Label lbl112 = new Label();
                                lbl112.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                                lbl112.Location = new System.Drawing.Point(2, 75);
                                lbl112.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


                                // Type 0 intensity by autre2.
                                lbl112.Text = txtloc2[Convert.ToInt32(dr1["autre2"])];

                                panel5.Controls.Add(lbl112);
                            }
                            else if (Convert.ToInt32(dr1["type"]) == 1)
                            {
                                // System name for type 1 rows of slot 5, with autre written into
                                // the query as an integer id.
                                System.Data.IDbCommand dbcomde = new System.Data.SqlServerCe.SqlCeCommand("SELECT nom FROM DYN_systemes WHERE id="
                                                       + Convert.ToInt32(dr1["autre"]) + "", cnn);
                                lbl13.Text = Convert.ToString(dbcomde.ExecuteScalar());
                            }
                            else if (Convert.ToInt32(dr1["type"]) == 2)
                            {

                                String[] txtloc25 = {   frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PLACEMENT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_INT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_EXT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_OFF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_DEF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_3PTS"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_2PTS"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_LF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DRIBBLE"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PASSE"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PENETRATION"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TIR_INT")
                           };


                                // Type 2 focus by autre.
                                lbl13.Text = txtloc25[Convert.ToInt32(dr1["autre"])];

                                String[] txtloc26 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE")
                          };

                                Label lbl124 = new Label();
                                lbl124.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                                lbl124.Location = new System.Drawing.Point(2, 75);
                                lbl124.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


                                // Type 2 intensity by autre2.
                                lbl124.Text = txtloc26[Convert.ToInt32(dr1["autre2"])];

                                panel5.Controls.Add(lbl124);

                            }



                     

     
                            // Labels added to panel5 after their texts are set.
                            panel5.Controls.Add(lbl12);
                            panel5.Controls.Add(lbl13);
                            lbl13.BringToFront();

                            // Shrink loop for slot 5's focus label.
                            while (lbl13.Size.Width > 64 && 9 - r > 0)
                            {
                                lbl13.Font = new System.Drawing.Font("Microsoft Sans Serif", (9 - r), System.Drawing.FontStyle.Regular,
                                   System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                                r = r + 1;
                            }
                            // Row controls of slot 5 forward their clicks to panel5_Click.
                            lbl13.Click += new EventHandler(panel5_Click);
                            lbl12.Click +=new EventHandler(panel5_Click);
                            pct20.Click += new EventHandler(panel5_Click);
                            panel5.Controls.Add(pct20);

                        }
                        // Releases slot 5's reader.
                        dr1.Dispose();
                    }


                    dbcmde.Dispose();
                }


                // Slot 6 uses heure=6, panel6, the 17H - 18H header and panel6_Click.
                if (Creneau == 6 || Creneau == 0)
                {

                    // Count for heure 6.
                    System.Data.IDbCommand dbcmde = new System.Data.SqlServerCe.SqlCeCommand("SELECT COUNT(*) AS nbr FROM DYN_equipe_train WHERE heure=6 AND equipe_id="
                                      + frmSaisiesBoutons.equipe_id  +
                                    " AND quand_jour=" + jour.Day + " AND quand_mois=" + jour.Month + " AND quand_annee=" + jour.Year, cnn);
                    Int32 valret = Convert.ToInt32(dbcmde.ExecuteScalar());

                    // panel6 is emptied only after its count returned.
                    calculs.ViderConteneur(panel6);

                    Label label5 = new Label();
                    // label5
                    label5.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                                | AnchorStyles.Right)));
                    label5.AutoSize = true;
                    label5.Location = new System.Drawing.Point(3, 0);
                    label5.Name = "label5";
                    label5.Size = new System.Drawing.Size(56, 13);
                    label5.TabIndex = 4;
                    // Sixth range, 17H to 18H.
                    label5.Text = "17H - 18H";
                    label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

                    panel6.Controls.Add(label5);

                    // Rest layout of slot 6, wired to panel6_Click.
                    if (valret == 0)
                    {
                        PictureBox pct20 = new PictureBox();
                        pct20.ImageLocation = "images/decor/icones/100.bmp";
                        pct20.Location = new System.Drawing.Point(5, 65);
                        pct20.Size = new System.Drawing.Size(63, 80);
                        pct20.SizeMode = PictureBoxSizeMode.StretchImage;

                        Label lbl12 = new Label();
                        lbl12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        lbl12.Location = new System.Drawing.Point(1, 30);
                        lbl12.Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REPOS");
                        lbl12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold,
                                            System.Drawing.GraphicsUnit.Point, ((byte)(0)));


                        panel6.Controls.Add(lbl12);
                        lbl12.Click += new EventHandler(panel6_Click);
                        pct20.Click += new EventHandler(panel6_Click);
                        panel6.Controls.Add(pct20);
                    }
                    else
                    {


                        // Row query for heure 6.
                        dbcmde = new System.Data.SqlServerCe.SqlCeCommand("SELECT * FROM DYN_equipe_train WHERE heure=6 AND equipe_id="
                                       + frmSaisiesBoutons.equipe_id  +
                                     " AND quand_jour=" + jour.Day + " AND quand_mois=" + jour.Month + " AND quand_annee=" + jour.Year, cnn);
                        // Reader for slot 6.
                        System.Data.IDataReader dr1 = dbcmde.ExecuteReader();

                        while (dr1.Read())
                        {

                            PictureBox pct20 = new PictureBox();
                            pct20.ImageLocation = "images/decor/icones/" + Convert.ToInt32(dr1["type"]) + ".bmp";
                            pct20.Location = new System.Drawing.Point(5, 80);
                            pct20.Size = new System.Drawing.Size(60, 80);
                            pct20.SizeMode = PictureBoxSizeMode.StretchImage;



                            int heure = Convert.ToInt32(dr1["heure"]);


                            Label lbl12 = new Label();
                            lbl12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            lbl12.Location = new System.Drawing.Point(1, 30);
                            // Title of slot 6 rows by type.
                            lbl12.Text = txtloc1[Convert.ToInt32(dr1["type"])];
                            lbl12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold,
                                                System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                            Label lbl13 = new Label();
                            lbl13.AutoSize = true;
                            lbl13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            lbl13.Location = new System.Drawing.Point(2, 55);
                            lbl13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


                            int r = 0;

                            // Type 0 rows of slot 6.
                            if (Convert.ToInt32(dr1["type"]) == 0)
                            {

                                String[] txtloc2 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE")
                          };

                                String[] txtloc3 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_VITESSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ENDURANCE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DETENTE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PUISSANCE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ACC"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_EXPLO")
                            };

                                lbl13.Text = txtloc3[Convert.ToInt32(dr1["autre"])];

                                Label lbl112 = new Label();
                                lbl112.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                                lbl112.Location = new System.Drawing.Point(2, 75);
                                lbl112.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


                                lbl112.Text = txtloc2[Convert.ToInt32(dr1["autre2"])];

                                panel6.Controls.Add(lbl112);
                            }
                            else if (Convert.ToInt32(dr1["type"]) == 1)
                            {
                                // System name for type 1 rows of slot 6.
                                System.Data.IDbCommand dbcomde = new System.Data.SqlServerCe.SqlCeCommand("SELECT nom FROM DYN_systemes WHERE id="
                                                  + Convert.ToInt32(dr1["autre"]) + "", cnn);
                                lbl13.Text = Convert.ToString(dbcomde.ExecuteScalar());
                            }
                            else if (Convert.ToInt32(dr1["type"]) == 2)
                            {

                                String[] txtloc25 = {   frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PLACEMENT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_INT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_EXT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_OFF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_DEF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_3PTS"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_2PTS"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_LF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DRIBBLE"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PASSE"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PENETRATION"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TIR_INT")
                           };


                                // Type 2 focus by autre.
                                lbl13.Text = txtloc25[Convert.ToInt32(dr1["autre"])];

                                String[] txtloc26 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE")
                          };

                                Label lbl124 = new Label();
                                lbl124.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                                lbl124.Location = new System.Drawing.Point(2, 75);
                                lbl124.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


                                lbl124.Text = txtloc26[Convert.ToInt32(dr1["autre2"])];

                                panel6.Controls.Add(lbl124);

                            }





                        





                            // Labels added to panel6 after their texts are set.
                            panel6.Controls.Add(lbl12);
                            panel6.Controls.Add(lbl13);
                            lbl13.BringToFront();

                            // Shrink loop for slot 6's focus label.
                            while (lbl13.Size.Width > 64 && 9 - r > 0)
                            {
                                lbl13.Font = new System.Drawing.Font("Microsoft Sans Serif", (9 - r), System.Drawing.FontStyle.Regular,
                                   System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                                r = r + 1;
                            }
                            // Row controls of slot 6 forward their clicks to panel6_Click.
                            lbl13.Click += new EventHandler(panel6_Click);
                            lbl12.Click += new EventHandler(panel6_Click);
                            pct20.Click += new EventHandler(panel6_Click);
                            panel6.Controls.Add(pct20);
                            break;
                        }
                        // Releases slot 6's reader.
                        dr1.Dispose();
                    }


                    dbcmde.Dispose();
                }

                // Slot 7, the last block, uses heure=7, panel7, the 18H - 19H header and
                // panel7_Click.
                if (Creneau == 7 || Creneau == 0)
                {

                    // Count for heure 7.
                    System.Data.IDbCommand dbcmde = new System.Data.SqlServerCe.SqlCeCommand("SELECT COUNT(*) AS nbr FROM DYN_equipe_train WHERE heure=7 AND equipe_id="
                                      + frmSaisiesBoutons.equipe_id  +
                                    " AND quand_jour=" + jour.Day + " AND quand_mois=" + jour.Month + " AND quand_annee=" + jour.Year, cnn);
                    Int32 valret = Convert.ToInt32(dbcmde.ExecuteScalar());

                    // panel7 is emptied only after its count returned.
                    calculs.ViderConteneur(panel7);

                    Label label5 = new Label();
                    // label5
                    label5.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                                | AnchorStyles.Right)));
                    label5.AutoSize = true;
                    label5.Location = new System.Drawing.Point(3, 0);
                    label5.Name = "label5";
                    label5.Size = new System.Drawing.Size(56, 13);
                    label5.TabIndex = 4;
                    // Last range, 18H to 19H.
                    label5.Text = "18H - 19H";
                    label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

                    panel7.Controls.Add(label5);

                    // Rest layout of slot 7, wired to panel7_Click.
                    if (valret == 0)
                    {
                        PictureBox pct20 = new PictureBox();
                        pct20.ImageLocation = "images/decor/icones/100.bmp";
                        pct20.Location = new System.Drawing.Point(5, 65);
                        pct20.Size = new System.Drawing.Size(63, 80);
                        pct20.SizeMode = PictureBoxSizeMode.StretchImage;

                        Label lbl12 = new Label();
                        lbl12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        lbl12.Location = new System.Drawing.Point(1, 30);
                        lbl12.Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REPOS");
                        lbl12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold,
                                            System.Drawing.GraphicsUnit.Point, ((byte)(0)));


                        panel7.Controls.Add(lbl12);
                        lbl12.Click += new EventHandler(panel7_Click);
                        pct20.Click += new EventHandler(panel7_Click);
                        panel7.Controls.Add(pct20);
                    }
                    else
                    {


                        // Row query for heure 7, written on one line but with the same filter as
                        // the other slots.
                        dbcmde = new System.Data.SqlServerCe.SqlCeCommand("SELECT * FROM DYN_equipe_train WHERE heure=7 AND equipe_id=" + frmSaisiesBoutons.equipe_id + " AND quand_jour=" + jour.Day + " AND quand_mois=" + jour.Month + " AND quand_annee=" + jour.Year, cnn);
                        System.Data.IDataReader dr1 = dbcmde.ExecuteReader();

                        // One pass per row of slot 7.
                        while (dr1.Read())
                        {

                            PictureBox pct20 = new PictureBox();
                            pct20.ImageLocation = "images/decor/icones/" + Convert.ToInt32(dr1["type"]) + ".bmp";
                            pct20.Location = new System.Drawing.Point(5, 80);
                            pct20.Size = new System.Drawing.Size(60, 80);
                            pct20.SizeMode = PictureBoxSizeMode.StretchImage;



                            int heure = Convert.ToInt32(dr1["heure"]);


                            Label lbl12 = new Label();
                            lbl12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            lbl12.Location = new System.Drawing.Point(1, 30);
                            // Title of slot 7 rows by type.
                            lbl12.Text = txtloc1[Convert.ToInt32(dr1["type"])];
                            lbl12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold,
                                                System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                            Label lbl13 = new Label();
                            lbl13.AutoSize = true;
                            lbl13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            lbl13.Location = new System.Drawing.Point(2, 55);
                            lbl13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


                            int r = 0;

                            // Type 0 rows of slot 7.
                            if (Convert.ToInt32(dr1["type"]) == 0)
                            {

                                String[] txtloc2 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE")
                          };

                                String[] txtloc3 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_VITESSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ENDURANCE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DETENTE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PUISSANCE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ACC"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_EXPLO")
                            };

                                lbl13.Text = txtloc3[Convert.ToInt32(dr1["autre"])];

                                Label lbl112 = new Label();
                                lbl112.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                                lbl112.Location = new System.Drawing.Point(2, 75);
                                lbl112.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


                                lbl112.Text = txtloc2[Convert.ToInt32(dr1["autre2"])];

                                panel7.Controls.Add(lbl112);
                            }
                            else if (Convert.ToInt32(dr1["type"]) == 1)
                            {
                                // System name for type 1 rows of slot 7.
                                System.Data.IDbCommand dbcomde = new System.Data.SqlServerCe.SqlCeCommand("SELECT nom FROM DYN_systemes WHERE id=" + Convert.ToInt32(dr1["autre"]) + "", cnn);
                                lbl13.Text = Convert.ToString(dbcomde.ExecuteScalar());
                            }
                            else if (Convert.ToInt32(dr1["type"]) == 2)
                            {

                                String[] txtloc25 = {frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PLACEMENT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_INT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_EXT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INT"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_OFF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_DEF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_3PTS"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_2PTS"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_LF"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DRIBBLE"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PASSE"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PENETRATION"),
                                       frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TIR_INT")
                           };


                                // Type 2 focus by autre.
                                lbl13.Text = txtloc25[Convert.ToInt32(dr1["autre"])];

                                String[] txtloc26 = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"),
                                frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE")
                          };

                                Label lbl124 = new Label();
                                lbl124.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                                lbl124.Location = new System.Drawing.Point(2, 75);
                                lbl124.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


                                lbl124.Text = txtloc26[Convert.ToInt32(dr1["autre2"])];

                                panel7.Controls.Add(lbl124);

                            }





            

                            // Labels added to panel7 after their texts are set.
                            panel7.Controls.Add(lbl12);
                            panel7.Controls.Add(lbl13);
                            lbl13.BringToFront();

                            // Shrink loop for slot 7's focus label.
                            while (lbl13.Size.Width > 64 && 9 - r > 0)
                            {
                                lbl13.Font = new System.Drawing.Font("Microsoft Sans Serif", (9 - r), System.Drawing.FontStyle.Regular,
                                   System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                                r = r + 1;
                            }
                            // Row controls of slot 7 forward their clicks to panel7_Click.
                            lbl13.Click += new EventHandler(panel7_Click);
                            lbl12.Click += new EventHandler(panel7_Click);
                            pct20.Click += new EventHandler(panel7_Click);
                            panel7.Controls.Add(pct20);

                        }
                        // Releases slot 7's reader, the last reader of the call.
                        dr1.Dispose();
                    }


                    dbcmde.Dispose();
                }

                
                // Reached only when every selected slot finished without an exception; Close and
                // Dispose release the one connection used by all slots.
                cnn.Close();
                cnn.Dispose(); 
            }
            catch (Exception exp)
            {
                // Any failure in any slot ends up here, for example a bad index, a DBNull column
                // or a database error. Slots handled before the failure stay drawn. The failing
                // slot may be half built, because its panel was already cleared. Slots after it
                // keep what the previous call drew. The connection is released first.
                cnn.Dispose();
                // The message passed on is the fixed prefix entrainement fin, followed by the
                // exception text, for example entrainement fin,Index was outside the bounds of the
                // array. for a bad type, autre or autre2 value.
                calculs.Erreur("entrainement fin," + exp.Message);

            }
        }

    }
}
