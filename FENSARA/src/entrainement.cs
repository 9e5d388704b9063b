/*
 * Turns the day chosen in comboBox1 into a date, checks the team's fixtures in DYN_calendrier for
 * that date, then clears and refills panel1 to panel7 from DYN_equipe_train, one hour slot after
 * another. Every query runs on one SQL Server Compact connection that is opened at the start and
 * closed at the end. Each slot follows the same steps: count its rows, clear the panel, add the
 * hour header, then draw either a rest marker or the stored sessions as a picture plus labels.
 * Three pieces of state outlive the call: JourAffiche, JourDeMatch, and whether panel6 and panel7
 * carry their Click handlers. The last two are kept in step, so the handlers are dropped on a
 * match date and restored on the first later date without a match. Any exception ends the pass at
 * the slot where it happened and is reported through calculs.Erreur.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Globalization;

namespace FENSARA
{
    public partial class entrainement : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Rebuilds the seven hourly slot panels for the day picked in comboBox1. Slots panel1 to
        /// panel7 match heure values 1 to 7 in DYN_equipe_train and the labels 10H-11H through
        /// 18H-19H. Panels 6 and 7 show a match notice instead of training when JourDeMatch is set.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A negative Retard takes the same +1 branch as zero, so Retard -1 with index 0 gives
            // aujourdhui + 0, the current day itself.
            int sel = 0;
            // The day offset depends on Retard. When Retard > 0 the selected index is used as is;
            // otherwise one is added, so the first entry is the day after aujourdhui. For example,
            // Retard 0 and index 0 give aujourdhui + 1, and Retard 2 and index 0 give aujourdhui +
            // 2.
            if (Retard > 0)
            {
                // With no item selected, SelectedIndex is -1, so Retard 2 gives aujourdhui + 1
                // here, while Retard 0 in the other branch gives aujourdhui + 0. With Retard 3,
                // index 4 gives aujourdhui + 7.
                sel = comboBox1.SelectedIndex;
            }
            else
            { sel = comboBox1.SelectedIndex + 1; }
            // d keeps whatever time of day aujourdhui carries. Only d.Year, d.Month and d.Day are
            // used afterwards, so that time never affects the match test or a query. JourAffiche
            // is assigned before the try, so it already holds the new date even when the refresh
            // below fails.
            DateTime d = frmSaisiesBoutons.aujourdhui.AddDays(sel + Retard);
            // JourAffiche keeps the displayed date for the rest of the control, so it must be set before
            // any slot is drawn.
            JourAffiche = d;

            // Indexed by the "type" column: 0 physical, 1 system, 2 game, 3 individual. A type
            // outside 0..3 throws IndexOutOfRangeException, which the catch at the end reports,
            // and any slots not yet drawn keep their previous content.
            string[] TypeSeance = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PHYSIQUE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_SYSTEME"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_JEU"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INDIV") };
            // Created before the try so the catch block can still reach and dispose it when Open
            // or any later command throws.
            SqlCeConnection maConnexion = new SqlCeConnection(connexion_bdd.ConnexionString);
            // Everything from opening the connection to the last panel runs inside this single
            // try. The first exception skips every remaining step, and nothing is retried.
            try
            {
                // Every command in the method is bound to this one connection, including the
                // DYN_systemes lookups that run while a slot reader is still open.
                maConnexion.Open();
                frmSaisiesBoutons.aujourdhui.ToString(CultureInfo.InvariantCulture);
                // Reads every calendar date where the team plays at home or away. The loop below
                // compares those dates with the selected date d.
                IDbCommand cmd4 = new SqlCeCommand("SELECT date FROM DYN_calendrier WHERE (equipe_home=" + frmSaisiesBoutons.equipe_id + " OR equipe_away=" + frmSaisiesBoutons.equipe_id + ") ORDER BY match_id ASC", maConnexion);
                // The team id is tested against both equipe_home and equipe_away, so a home
                // fixture and an away fixture on date d count the same. Only the date column is
                // read.
                IDataReader rdr4 = cmd4.ExecuteReader();
                // temp records whether the previous call ended with a match (JourDeMatch == 1). It must
                // be read before JourDeMatch is reset on the next line.
                int temp = 0;
                // For example, if the previous date was a match day, temp is 1 here. When the new
                // date has no fixture, JourDeMatch stays 0, and the test after the loop restores
                // both handlers. When two dates in a row have no match, temp is 0 and nothing is
                // added, so the handlers are not stacked.
                if (JourDeMatch == 1) { temp = 1; }
                // Resetting before the scan stops a match found for an earlier date from carrying
                // over, because the loop can only raise the flag back to 1.
                JourDeMatch = 0;
                // The scan reads every row even after a hit, so two fixtures on one date still
                // leave JourDeMatch at 1. The ORDER BY does not change the outcome.
                while (rdr4.Read())
                {
                    // GetDateTime throws on a NULL or non-date value. That jumps to the catch
                    // before any panel has been cleared, so all seven slots keep their previous
                    // content.
                    DateTime jour = rdr4.GetDateTime(0);
                    // Compares year, month and day separately, so the time part of the stored date
                    // never affects the match test.
                    if (jour.Year == d.Year && jour.Month == d.Month && jour.Day == d.Day)
                    { JourDeMatch = 1; }
                }
                // The click handlers for panels 6 and 7 are attached again only when this call found
                // no match and the previous one found one. This pairs with their removal in the match
                // branch further down.
                if ((JourDeMatch == 0) && (temp == 1))
                { panel6.Click += panel6_Click; panel7.Click += panel7_Click; }
                // The reader is disposed before the next command runs on the same connection.
                rdr4.Dispose();

                // A count of zero means the team rests in the 10H-11H slot. Any other count means
                // the session rows are read and drawn.
                IDbCommand cmd = new SqlCeCommand("SELECT COUNT(*) AS nbr FROM DYN_equipe_train WHERE heure=1 AND equipe_id=" + frmSaisiesBoutons.equipe_id + " AND quand_jour=" + d.Day + " AND quand_mois=" + d.Month + " AND quand_annee=" + d.Year + "", maConnexion);
                // COUNT(*) always returns one row, so ExecuteScalar yields a number and existe is
                // 0 or more. The SELECT * below uses the identical filter, so with a non-zero
                // count it finds those same rows. For example, d.Day 5 and d.Month 3 become
                // quand_jour=5 and quand_mois=3, and the year comes from d.Year.
                int existe = Convert.ToInt32(cmd.ExecuteScalar());
                // calculs.ViderConteneur removes (and disposes) the previous day's controls so the new day's
                // controls do not stack on top of them.
                calculs.ViderConteneur(panel1);
                // Each pass creates a fresh header and adds it to panel1 before the rest or
                // session controls. WinForms places later additions behind earlier ones in the
                // z-order, so the header ends up in front of everything else in the panel.
                Label labelheure = new Label();
                // The hour header is rebuilt on every call because calculs.ViderConteneur removes it with the
                // rest of the panel's controls.
                labelheure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                // With AutoSize on, the label takes its size from its text, so the header width
                // follows the hour string.
                labelheure.AutoSize = true;
                labelheure.Location = new System.Drawing.Point(3, 0);
                // All seven headers, including the two match-day ones, use the Name "label5". A
                // lookup by that name has to be limited to one panel's Controls to find a single
                // hour's header.
                labelheure.Name = "label5";
                labelheure.Size = new System.Drawing.Size(56, 13);
                labelheure.TabIndex = 4;
                // The hour text is a literal, not a resource string, so it stays the same whatever
                // language the other labels use. Only heure=1 in the two queries ties it to this
                // panel.
                labelheure.Text = "10H - 11H";
                labelheure.TextAlign = ContentAlignment.MiddleCenter;
                panel1.Controls.Add(labelheure);

                // Rest slot: shows the rest text and wires clicks on it to panel1_Click so the
                // slot can still be opened.
                if (existe == 0)
                {
                    // 100.bmp is the image used for a rest slot. Session slots instead use the
                    // type number as the file name.
                    PictureBox picturebox = new PictureBox(); picturebox.ImageLocation = "images/decor/icones/100.bmp"; picturebox.Location = new System.Drawing.Point(5, 65);
                    // StretchImage scales the bitmap to fill its box whatever the bitmap's pixel
                    // size. The rest picture is 63x80 at y = 65, while a session picture is 60x80
                    // at y = 80.
                    picturebox.Size = new System.Drawing.Size(63, 80); picturebox.SizeMode = PictureBoxSizeMode.StretchImage;
                    // This title label is not AutoSize, so it keeps the default Label box. A long
                    // rest text wraps or is cut inside that box instead of widening the label.
                    Label label2 = new Label(); label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label2.Location = new System.Drawing.Point(1, 30);
                    label2.Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REPOS");
                    // Bold 9 pt at position (1, 30) is shared by the rest title and the session
                    // title, so both kinds of slot line up on the same row.
                    label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    panel1.Controls.Add(label2);

                    // Added after the title, so the picture sits behind it in the z-order. The
                    // same add-last order in the session case keeps the picture behind the
                    // intensity label at y = 75, which overlaps the picture's top edge.
                    panel1.Controls.Add(picturebox);
                    // Only the title and the picture are wired. The hour header gets no Click
                    // handler, so a click on the hour text does not reach panel1_Click.
                    label2.Click += panel1_Click; picturebox.Click += panel1_Click;

                }
                else
                {
                    // Reads the full rows for slot 1. Columns used are type, heure, autre and
                    // autre2.
                    IDbCommand cmd1 = new SqlCeCommand("SELECT * FROM DYN_equipe_train WHERE heure=1 AND equipe_id=" + frmSaisiesBoutons.equipe_id + " AND quand_jour=" + d.Day + " AND quand_mois=" + d.Month + " AND quand_annee=" + d.Year + "", maConnexion);
                    // This reader stays open for the whole row loop. A type 1 row runs a second
                    // command on the same connection while the reader is still open.
                    IDataReader rdr = cmd1.ExecuteReader();
                    while (rdr.Read())
                    {
                        // The icon file name is the type number, for example type 2 loads
                        // images\decor\icones\2.bmp.
                        PictureBox picturebox = new PictureBox(); picturebox.ImageLocation = "images/decor/icones/" + Convert.ToInt32(rdr["type"]) + ".bmp"; picturebox.Location = new System.Drawing.Point(5, 80);
                        // The icon name and the TypeSeance index come from the same type value. A
                        // new type therefore needs both a matching bitmap under
                        // images/decor/icones and a new TypeSeance entry.
                        picturebox.Size = new System.Drawing.Size(60, 80); picturebox.SizeMode = PictureBoxSizeMode.StretchImage;
                        int heure = Convert.ToInt32(rdr["heure"]);
                        Label label2 = new Label(); label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label2.Location = new System.Drawing.Point(1, 30);
                        // The slot title comes from TypeSeance by type, so type must be 0..3.
                        label2.Text = TypeSeance[Convert.ToInt32(rdr["type"])];
                        // The title is not AutoSize and never goes through the shrink loop. A long
                        // TypeSeance entry wraps inside the default Label box, unlike the focus
                        // line, which is shrunk.
                        label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));


                        // AutoSize is on so the label width follows its text. The shrink loop
                        // below relies on that width.
                        Label label3 = new Label(); label3.AutoSize = true; label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        // Position (2, 55) puts the focus line between the title at y = 30 and the
                        // intensity line at y = 75.
                        label3.Location = new System.Drawing.Point(2, 55); label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        // Worked example: a focus label 80 px wide at 8 pt is set to 9 pt on the
                        // first pass (sz 0), then 8 pt (sz 1), then 7 pt (sz 2). If it measures 60
                        // px at 7 pt, the loop stops with sz = 3.
                        int sz = 0;


                        // Type 0: autre indexes tabPhy (valid range 0..5) and autre2 indexes the
                        // intensity table (0..2). A value out of range throws and ends the whole
                        // refresh.
                        if (Convert.ToInt32(rdr["type"]) == 0)
                        {
                            // autre2 values 0, 1 and 2 pick ENTRAINEMENT_PEU_INTENSE,
                            // ENTRAINEMENT_INTENSE and ENTRAINEMENT_TRES_INTENSE, in that order.
                            // The type 2 branch builds its own copy in the same order, so autre2
                            // means the same thing in both types.
                            string[] tabIntensite = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE") };
                            // For example, autre 0 shows ENTRAINEMENT_VITESSE and autre 5 shows
                            // ENTRAINEMENT_EXPLO. A NULL autre or autre2 makes Convert.ToInt32
                            // throw InvalidCastException before the array is even indexed.
                            string[] tabPhy = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_VITESSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ENDURANCE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DETENTE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PUISSANCE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ACC"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_EXPLO") };
                            // The intensity label sits at y = 75, below the focus label at y = 55.
                            label3.Text = tabPhy[Convert.ToInt32(rdr["autre"])]; Label label4 = new Label(); label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); label4.Location = new System.Drawing.Point(2, 75); label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label4.Text = tabIntensite[Convert.ToInt32(rdr["autre2"])]; panel1.Controls.Add(label4);

                        }
                        else if (Convert.ToInt32(rdr["type"]) == 1)
                        {
                            // Type 1: autre is an id in DYN_systemes. If no row matches,
                            // ExecuteScalar returns null and Convert.ToString turns it into an
                            // empty string, so the focus label stays blank.
                            IDbCommand cmd2 = new SqlCeCommand("SELECT nom FROM DYN_systemes WHERE id=" + Convert.ToInt32(rdr["autre"]) + "", maConnexion);
                            // ExecuteScalar returns only the first column of the first row, so if
                            // several DYN_systemes rows shared one id, only one name would appear.
                            // The id is converted to an int before it goes into the SQL text, so
                            // only a number reaches the query.
                            label3.Text = Convert.ToString(cmd2.ExecuteScalar());
                        }
                        else if (Convert.ToInt32(rdr["type"]) == 2)
                        {
                            // Type 2: autre indexes tabSyst (valid range 0..13) and autre2 indexes
                            // the intensity table (0..2).
                            string[] tabSyst = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PLACEMENT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_INT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_EXT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_OFF"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_DEF"),   frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_3PTS"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_2PTS"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_LF"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DRIBBLE"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PASSE"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PENETRATION"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TIR_INT") };
                            // tabSyst has fourteen entries: autre 0 shows ENTRAINEMENT_COLLECTIF
                            // and autre 13 shows ENTRAINEMENT_TIR_INT.
                            label3.Text = tabSyst[Convert.ToInt32(rdr["autre"])];
                            // For type 2, both autre and autre2 are array indexes. Type 1 instead
                            // uses autre as a database id and gets no intensity line.
                            string[] tabIntensite = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE") };
                            // The intensity label is not AutoSize and never goes through the
                            // shrink loop, so its text is wrapped or cut inside the default Label
                            // box.
                            Label label4 = new Label(); label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); label4.Location = new System.Drawing.Point(2, 75); label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label4.Text = tabIntensite[Convert.ToInt32(rdr["autre2"])]; panel1.Controls.Add(label4);


                        }
                        // The focus label must be on the panel before the loop, so its AutoSize
                        // width reflects the text. The loop then steps the font down 9, 8, ... 1
                        // pt until the label is no wider than 64 px. The first pass sets 9 pt,
                        // which is larger than the initial 8 pt. The loop stops once sz reaches 9,
                        // so the font never goes below 1 pt. Type 3 adds no focus text, so its
                        // label skips the loop.
                        panel1.Controls.Add(label2); panel1.Controls.Add(label3); label3.BringToFront(); while (label3.Size.Width > 64 && (9 - sz) > 0)
                        { label3.Font = new System.Drawing.Font("Microsoft Sans Serif", (9 - sz), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); sz++; }
                        // Every child forwards its click to panel1_Click, so a click anywhere in
                        // the slot behaves like a click on the panel itself.
                        panel1.Controls.Add(picturebox);
                        // The sender that panel1_Click receives is the Label or PictureBox that
                        // was clicked, not panel1. Code in that handler cannot treat sender as the
                        // panel.
                        label3.Click += panel1_Click; label2.Click += panel1_Click; picturebox.Click += panel1_Click;
                    }
                    // The reader must be disposed before the next slot's command runs on the same
                    // connection.
                    rdr.Dispose();
                }
                // Slot 1 is complete here. panel1 holds the header and either the rest title and
                // picture, or a set of controls for each row that was read.
                cmd.Dispose();

                // Slot 2 (11H-12H, heure=2) repeats slot 1's steps on panel2 with the same rules
                // and index ranges.
                IDbCommand cmd5 = new SqlCeCommand("SELECT COUNT(*) AS nbr FROM DYN_equipe_train WHERE heure=2 AND equipe_id=" + frmSaisiesBoutons.equipe_id + " AND quand_jour=" + d.Day + " AND quand_mois=" + d.Month + " AND quand_annee=" + d.Year + "", maConnexion);
                // The count runs before panel2 is cleared. If this query throws, panel2 still
                // shows the previous date while panel1 already shows the new one.
                int existe1 = Convert.ToInt32(cmd5.ExecuteScalar());
                // From here until the slot is drawn, panel2 is empty. An exception between this
                // clear and the end of the slot leaves it partly filled, for example with only its
                // header.
                calculs.ViderConteneur(panel2);
                Label labelheure1 = new Label();
                labelheure1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                labelheure1.AutoSize = true;
                labelheure1.Location = new System.Drawing.Point(3, 0);
                labelheure1.Name = "label5";
                labelheure1.Size = new System.Drawing.Size(56, 13);
                labelheure1.TabIndex = 4;
                // Each slot block ties together one panel, one heure value, one header text and
                // one click handler, and all four must agree. Here they are panel2, heure=2,
                // 11H-12H and panel2_Click.
                labelheure1.Text = "11H - 12H";
                labelheure1.TextAlign = ContentAlignment.MiddleCenter;
                panel2.Controls.Add(labelheure1);

                // A count of zero shows rest; clicks go to panel2_Click.
                if (existe1 == 0)
                {
                    // Rest marker for heure 2, with the same 100.bmp file and 63x80 box as the
                    // rest case in slot 1.
                    PictureBox picturebox1 = new PictureBox(); picturebox1.ImageLocation = "images/decor/icones/100.bmp"; picturebox1.Location = new System.Drawing.Point(5, 65);
                    picturebox1.Size = new System.Drawing.Size(63, 80); picturebox1.SizeMode = PictureBoxSizeMode.StretchImage;
                    Label label5 = new Label(); label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label5.Location = new System.Drawing.Point(1, 30);
                    label5.Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REPOS");
                    label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    panel2.Controls.Add(label5);


                    panel2.Controls.Add(picturebox1);
                    label5.Click += panel2_Click; picturebox1.Click += panel2_Click;



                }
                else
                {
                    // Session rows for slot 2. Each row adds its own set of controls at the same
                    // positions.
                    IDbCommand cmd6 = new SqlCeCommand("SELECT * FROM DYN_equipe_train WHERE heure=2 AND equipe_id=" + frmSaisiesBoutons.equipe_id + " AND quand_jour=" + d.Day + " AND quand_mois=" + d.Month + " AND quand_annee=" + d.Year + "", maConnexion);
                    // rdr1 is read row by row and disposed at the end of this else branch, before
                    // slot 3 runs its count on the same connection.
                    IDataReader rdr1 = cmd6.ExecuteReader();
                    while (rdr1.Read())
                    {
                        PictureBox picturebox1 = new PictureBox(); picturebox1.ImageLocation = "images/decor/icones/" + Convert.ToInt32(rdr1["type"]) + ".bmp"; picturebox1.Location = new System.Drawing.Point(5, 80);
                        picturebox1.Size = new System.Drawing.Size(60, 80); picturebox1.SizeMode = PictureBoxSizeMode.StretchImage;
                        int heure = Convert.ToInt32(rdr1["heure"]);
                        Label label5 = new Label(); label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label5.Location = new System.Drawing.Point(1, 30);
                        // TypeSeance is indexed before any type test. A type of 4 or more
                        // therefore throws here even though no branch below would handle it,
                        // leaving panel2 with only its header.
                        label5.Text = TypeSeance[Convert.ToInt32(rdr1["type"])]; label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                        Label label7 = new Label(); label7.AutoSize = true; label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        // sz is reset to 0 for each row, so every focus label in the slot starts
                        // its shrink from 9 pt.
                        label7.Location = new System.Drawing.Point(2, 55); label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; int sz = 0;

                        // Same per-type rules as slot 1: type 0 uses tabPhy and intensity, type 1
                        // uses the DYN_systemes name, type 2 uses tabSyst and intensity.
                        if (Convert.ToInt32(rdr1["type"]) == 0)
                        {
                            string[] tabIntensite = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE") };
                            string[] tabPhy = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_VITESSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ENDURANCE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DETENTE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PUISSANCE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ACC"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_EXPLO") };
                            // A type 0 row needs both autre and autre2 filled, because both go
                            // through Convert.ToInt32 and index an array. A NULL in either one
                            // ends the refresh.
                            label7.Text = tabPhy[Convert.ToInt32(rdr1["autre"])]; Label label10 = new Label(); label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            label10.Location = new System.Drawing.Point(2, 75); label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label10.Text = tabIntensite[Convert.ToInt32(rdr1["autre2"])]; panel2.Controls.Add(label10);

                        }
                        else if (Convert.ToInt32(rdr1["type"]) == 1)
                        {
                            // A type 1 row shows a name from DYN_systemes and gets no intensity
                            // label, so only two text lines appear above its picture.
                            IDbCommand cmd2 = new SqlCeCommand("SELECT nom FROM DYN_systemes WHERE id=" + Convert.ToInt32(rdr1["autre"]) + "", maConnexion);
                            label7.Text = Convert.ToString(cmd2.ExecuteScalar());
                        }
                        else if (Convert.ToInt32(rdr1["type"]) == 2)
                        {
                            // This is the same fourteen-entry table as in slot 1. Every slot
                            // builds its own copy, so changing a key or its order means editing
                            // all seven copies.
                            string[] tabSyst = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PLACEMENT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_INT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_EXT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_OFF"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_DEF"),   frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_3PTS"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_2PTS"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_LF"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DRIBBLE"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PASSE"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PENETRATION"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TIR_INT") };
                            label7.Text = tabSyst[Convert.ToInt32(rdr1["autre"])];
                            string[] tabIntensite = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE") };
                            Label label10 = new Label(); label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            label10.Location = new System.Drawing.Point(2, 75); label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label10.Text = tabIntensite[Convert.ToInt32(rdr1["autre2"])]; panel2.Controls.Add(label10);


                        }

                        // The focus label is added before the width test so AutoSize has measured
                        // it. The font steps from 9 pt down until the width is 64 px or less, or
                        // the font reaches 1 pt.
                        panel2.Controls.Add(label5); panel2.Controls.Add(label7); label7.BringToFront();
                        // The width test reads label7.Size, which AutoSize updates when the font
                        // changes, so each new font is measured before the next test.
                        while (label7.Size.Width > 64 && (9 - sz) > 0)
                        { label7.Font = new System.Drawing.Font("Microsoft Sans Serif", (9 - sz), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); sz++; }
                        // Added last in the row, so the picture lies behind the title, focus and
                        // intensity labels that were added before it.
                        panel2.Controls.Add(picturebox1);
                        // The focus label, the title and the picture all call panel2_Click. The
                        // intensity label for types 0 and 2 is not wired, so a click on that line
                        // does nothing.
                        label7.Click += panel2_Click; label5.Click += panel2_Click; picturebox1.Click += panel2_Click;
                    }
                    rdr1.Dispose();
                }
                // At this point panels 1 and 2 show date d, while panels 3 to 7 still show the
                // previous date until their turn.
                cmd5.Dispose();


                // Slot 3 (14H-15H, heure=3) on panel3, built the same way as slot 1.
                IDbCommand cmd10 = new SqlCeCommand("SELECT COUNT(*) AS nbr FROM DYN_equipe_train WHERE heure=3 AND equipe_id=" + frmSaisiesBoutons.equipe_id + " AND quand_jour=" + d.Day + " AND quand_mois=" + d.Month + " AND quand_annee=" + d.Year + "", maConnexion);
                int existe10 = Convert.ToInt32(cmd10.ExecuteScalar());
                calculs.ViderConteneur(panel3);
                Label labelheure10 = new Label();
                labelheure10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                labelheure10.AutoSize = true;
                labelheure10.Location = new System.Drawing.Point(3, 0);
                labelheure10.Name = "label5";
                labelheure10.Size = new System.Drawing.Size(56, 13);
                labelheure10.TabIndex = 4;
                // Slot 3 is labelled 14H-15H although slot 2 ends at 12H. The heure values run 1
                // to 7 without a gap, and the gap exists only in these header texts.
                labelheure10.Text = "14H - 15H";
                labelheure10.TextAlign = ContentAlignment.MiddleCenter;
                panel3.Controls.Add(labelheure10);

                // A count of zero shows rest; clicks go to panel3_Click.
                if (existe10 == 0)
                {
                    PictureBox picturebox10 = new PictureBox(); picturebox10.ImageLocation = "images/decor/icones/100.bmp"; picturebox10.Location = new System.Drawing.Point(5, 65);
                    picturebox10.Size = new System.Drawing.Size(63, 80); picturebox10.SizeMode = PictureBoxSizeMode.StretchImage;
                    Label label20 = new Label(); label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label20.Location = new System.Drawing.Point(1, 30);
                    label20.Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REPOS");
                    label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    panel3.Controls.Add(label20);

                    panel3.Controls.Add(picturebox10);
                    label20.Click += panel3_Click; picturebox10.Click += panel3_Click;




                }
                else
                {
                    // Session rows for slot 3.
                    IDbCommand cmd11 = new SqlCeCommand("SELECT * FROM DYN_equipe_train WHERE heure=3 AND equipe_id=" + frmSaisiesBoutons.equipe_id + " AND quand_jour=" + d.Day + " AND quand_mois=" + d.Month + " AND quand_annee=" + d.Year + "", maConnexion);
                    // No other reader is open when rdr10 starts, because rdr1 was disposed at the
                    // end of slot 2 and the calendar reader before slot 1.
                    IDataReader rdr10 = cmd11.ExecuteReader();
                    while (rdr10.Read())
                    {
                        PictureBox picturebox10 = new PictureBox(); picturebox10.ImageLocation = "images/decor/icones/" + Convert.ToInt32(rdr10["type"]) + ".bmp"; picturebox10.Location = new System.Drawing.Point(5, 80);
                        picturebox10.Size = new System.Drawing.Size(60, 80); picturebox10.SizeMode = PictureBoxSizeMode.StretchImage;
                        int heure = Convert.ToInt32(rdr10["heure"]);
                        Label label20 = new Label(); label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label20.Location = new System.Drawing.Point(1, 30);
                        label20.Text = TypeSeance[Convert.ToInt32(rdr10["type"])]; label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                        // The focus label starts at 8 pt. A text that already fits in 64 px keeps
                        // 8 pt, while a wider text is first raised to 9 pt on the loop's first
                        // pass.
                        Label label22 = new Label(); label22.AutoSize = true; label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        label22.Location = new System.Drawing.Point(2, 55); label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; int sz = 0;

                        // The per-type label rules and index ranges match slot 1.
                        if (Convert.ToInt32(rdr10["type"]) == 0)
                        {
                            string[] tabIntensite = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE") };
                            string[] tabPhy = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_VITESSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ENDURANCE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DETENTE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PUISSANCE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ACC"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_EXPLO") };
                            label22.Text = tabPhy[Convert.ToInt32(rdr10["autre"])]; Label label4 = new Label(); label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); label4.Location = new System.Drawing.Point(2, 75); label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label4.Text = tabIntensite[Convert.ToInt32(rdr10["autre2"])]; panel3.Controls.Add(label4);

                        }
                        else if (Convert.ToInt32(rdr10["type"]) == 1)
                        {
                            // Each type 1 row builds its own lookup command, so an hour with three
                            // type 1 rows queries DYN_systemes three times on the shared
                            // connection.
                            IDbCommand cmd2 = new SqlCeCommand("SELECT nom FROM DYN_systemes WHERE id=" + Convert.ToInt32(rdr10["autre"]) + "", maConnexion);
                            label22.Text = Convert.ToString(cmd2.ExecuteScalar());
                        }
                        else if (Convert.ToInt32(rdr10["type"]) == 2)
                        {
                            string[] tabSyst = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PLACEMENT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_INT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_EXT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_OFF"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_DEF"),   frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_3PTS"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_2PTS"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_LF"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DRIBBLE"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PASSE"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PENETRATION"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TIR_INT") };
                            label22.Text = tabSyst[Convert.ToInt32(rdr10["autre"])];
                            string[] tabIntensite = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE") };
                            Label label4 = new Label(); label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); label4.Location = new System.Drawing.Point(2, 75); label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label4.Text = tabIntensite[Convert.ToInt32(rdr10["autre2"])]; panel3.Controls.Add(label4);


                        }

                        // Shrinks the focus label to a width of 64 px or less, stopping at 1 pt at
                        // the smallest.
                        panel3.Controls.Add(label20); panel3.Controls.Add(label22); label22.BringToFront();
                        // A type 3 row matches none of the three branches. It gets its TypeSeance
                        // title and the 3.bmp picture, but its focus label keeps empty text and no
                        // intensity label is added.
                        while (label22.Size.Width > 64 && (9 - sz) > 0)
                        { label22.Font = new System.Drawing.Font("Microsoft Sans Serif", (9 - sz), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); sz++; }
                        panel3.Controls.Add(picturebox10);
                        label22.Click += panel3_Click; label20.Click += panel3_Click; picturebox10.Click += panel3_Click;
                    }
                    rdr10.Dispose();
                }
                cmd10.Dispose();

                // Slot 4 (15H-16H, heure=4) on panel4.
                IDbCommand cmd15 = new SqlCeCommand("SELECT COUNT(*) AS nbr FROM DYN_equipe_train WHERE heure=4 AND equipe_id=" + frmSaisiesBoutons.equipe_id + " AND quand_jour=" + d.Day + " AND quand_mois=" + d.Month + " AND quand_annee=" + d.Year + "", maConnexion);
                int existe15 = Convert.ToInt32(cmd15.ExecuteScalar());
                // panel4 is emptied only after its count has succeeded. At this point panels 1 to
                // 3 hold date d and panels 5 to 7 still hold the older date.
                calculs.ViderConteneur(panel4);
                Label labelheure15 = new Label();
                labelheure15.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                labelheure15.AutoSize = true;
                labelheure15.Location = new System.Drawing.Point(3, 0);
                labelheure15.Name = "label5";
                labelheure15.Size = new System.Drawing.Size(56, 13);
                labelheure15.TabIndex = 4;
                labelheure15.Text = "15H - 16H";
                labelheure15.TextAlign = ContentAlignment.MiddleCenter;
                panel4.Controls.Add(labelheure15);
                // A count of zero shows rest; clicks go to panel4_Click.
                if (existe15 == 0)
                {
                    // The rest image path is fixed and depends on no column, so a rest slot looks
                    // the same on every date and for every team.
                    PictureBox picturebox15 = new PictureBox(); picturebox15.ImageLocation = "images/decor/icones/100.bmp"; picturebox15.Location = new System.Drawing.Point(5, 65);
                    picturebox15.Size = new System.Drawing.Size(63, 80); picturebox15.SizeMode = PictureBoxSizeMode.StretchImage;
                    Label label25 = new Label(); label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label25.Location = new System.Drawing.Point(1, 30);
                    label25.Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REPOS");
                    label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    panel4.Controls.Add(label25);

                    panel4.Controls.Add(picturebox15);
                    label25.Click += panel4_Click; picturebox15.Click += panel4_Click;


                }
                else
                {
                    // Session rows for slot 4.
                    IDbCommand cmd16 = new SqlCeCommand("SELECT * FROM DYN_equipe_train WHERE heure=4 AND equipe_id=" + frmSaisiesBoutons.equipe_id + " AND quand_jour=" + d.Day + " AND quand_mois=" + d.Month + " AND quand_annee=" + d.Year + "", maConnexion);
                    IDataReader rdr15 = cmd16.ExecuteReader();
                    // The SELECT has no ORDER BY, so several rows for heure 4 are drawn in
                    // whatever order the database returns them.
                    while (rdr15.Read())
                    {
                        PictureBox picturebox15 = new PictureBox(); picturebox15.ImageLocation = "images/decor/icones/" + Convert.ToInt32(rdr15["type"]) + ".bmp"; picturebox15.Location = new System.Drawing.Point(5, 80);
                        picturebox15.Size = new System.Drawing.Size(60, 80); picturebox15.SizeMode = PictureBoxSizeMode.StretchImage;
                        int heure = Convert.ToInt32(rdr15["heure"]);
                        Label label25 = new Label(); label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label25.Location = new System.Drawing.Point(1, 30);
                        label25.Text = TypeSeance[Convert.ToInt32(rdr15["type"])]; label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                        Label label27 = new Label(); label27.AutoSize = true; label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        label27.Location = new System.Drawing.Point(2, 55); label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; int sz = 0;

                        // The per-type label rules and index ranges match slot 1.
                        if (Convert.ToInt32(rdr15["type"]) == 0)
                        {
                            string[] tabIntensite = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE") };
                            string[] tabPhy = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_VITESSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ENDURANCE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DETENTE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PUISSANCE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ACC"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_EXPLO") };
                            // For type 0 the intensity label is added to panel4 before the title
                            // and the focus label. It stays in front of the picture, which is
                            // added last.
                            label27.Text = tabPhy[Convert.ToInt32(rdr15["autre"])]; Label label4 = new Label(); label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); label4.Location = new System.Drawing.Point(2, 75); label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label4.Text = tabIntensite[Convert.ToInt32(rdr15["autre2"])]; panel4.Controls.Add(label4);

                        }
                        else if (Convert.ToInt32(rdr15["type"]) == 1)
                        {
                            IDbCommand cmd2 = new SqlCeCommand("SELECT nom FROM DYN_systemes WHERE id=" + Convert.ToInt32(rdr15["autre"]) + "", maConnexion);
                            label27.Text = Convert.ToString(cmd2.ExecuteScalar());
                        }
                        else if (Convert.ToInt32(rdr15["type"]) == 2)
                        {
                            string[] tabSyst = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PLACEMENT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_INT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_EXT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_OFF"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_DEF"),   frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_3PTS"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_2PTS"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_LF"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DRIBBLE"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PASSE"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PENETRATION"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TIR_INT") };
                            label27.Text = tabSyst[Convert.ToInt32(rdr15["autre"])];
                            string[] tabIntensite = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE") };
                            Label label4 = new Label(); label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            label4.Location = new System.Drawing.Point(2, 75); label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label4.Text = tabIntensite[Convert.ToInt32(rdr15["autre2"])]; panel4.Controls.Add(label4);


                        }

                        // Shrinks the focus label to a width of 64 px or less, stopping at 1 pt at
                        // the smallest.
                        panel4.Controls.Add(label25); panel4.Controls.Add(label27); label27.BringToFront();
                        while (label27.Size.Width > 64 && (9 - sz) > 0)
                        { label27.Font = new System.Drawing.Font("Microsoft Sans Serif", (9 - sz), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); sz++; }
                        panel4.Controls.Add(picturebox15);
                        label27.Click += panel4_Click; label25.Click += panel4_Click; picturebox15.Click += panel4_Click;
                    }
                    rdr15.Dispose();
                }
                cmd15.Dispose();

                // Slot 5 (16H-17H, heure=5) on panel5. This is the last slot drawn whether or not
                // there is a match.
                IDbCommand cmd20 = new SqlCeCommand("SELECT COUNT(*) AS nbr FROM DYN_equipe_train WHERE heure=5 AND equipe_id=" + frmSaisiesBoutons.equipe_id + " AND quand_jour=" + d.Day + " AND quand_mois=" + d.Month + " AND quand_annee=" + d.Year + "", maConnexion);
                int existe20 = Convert.ToInt32(cmd20.ExecuteScalar());
                calculs.ViderConteneur(panel5);
                Label labelheure20 = new Label();
                labelheure20.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                labelheure20.AutoSize = true;
                labelheure20.Location = new System.Drawing.Point(3, 0);
                labelheure20.Name = "label5";
                labelheure20.Size = new System.Drawing.Size(56, 13);
                labelheure20.TabIndex = 4;
                labelheure20.Text = "16H - 17H";
                labelheure20.TextAlign = ContentAlignment.MiddleCenter;
                panel5.Controls.Add(labelheure20);

                // A count of zero shows rest; clicks go to panel5_Click.
                if (existe20 == 0)
                {
                    PictureBox picturebox20 = new PictureBox(); picturebox20.ImageLocation = "images/decor/icones/100.bmp"; picturebox20.Location = new System.Drawing.Point(5, 65);
                    picturebox20.Size = new System.Drawing.Size(63, 80); picturebox20.SizeMode = PictureBoxSizeMode.StretchImage;
                    Label label30 = new Label(); label30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label30.Location = new System.Drawing.Point(1, 30);
                    label30.Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REPOS");
                    label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    panel5.Controls.Add(label30);

                    panel5.Controls.Add(picturebox20);
                    // Clicks on the rest title and picture reach panel5_Click. This method never
                    // removes panel5's handler, unlike the evening handlers.
                    label30.Click += panel5_Click; picturebox20.Click += panel5_Click;




                }
                else
                {
                    // Session rows for slot 5.
                    IDbCommand cmd21 = new SqlCeCommand("SELECT * FROM DYN_equipe_train WHERE heure=5 AND equipe_id=" + frmSaisiesBoutons.equipe_id + " AND quand_jour=" + d.Day + " AND quand_mois=" + d.Month + " AND quand_annee=" + d.Year + "", maConnexion);
                    IDataReader rdr20 = cmd21.ExecuteReader();
                    while (rdr20.Read())
                    {
                        PictureBox picturebox20 = new PictureBox(); picturebox20.ImageLocation = "images/decor/icones/" + Convert.ToInt32(rdr20["type"]) + ".bmp"; picturebox20.Location = new System.Drawing.Point(5, 80);
                        picturebox20.Size = new System.Drawing.Size(60, 80); picturebox20.SizeMode = PictureBoxSizeMode.StretchImage;
                        int heure = Convert.ToInt32(rdr20["heure"]);
                        Label label30 = new Label(); label30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label30.Location = new System.Drawing.Point(1, 30);
                        label30.Text = TypeSeance[Convert.ToInt32(rdr20["type"])]; label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                        Label label32 = new Label(); label32.AutoSize = true; label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        label32.Location = new System.Drawing.Point(2, 55); label32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; int sz = 0;

                        // The per-type label rules and index ranges match slot 1.
                        if (Convert.ToInt32(rdr20["type"]) == 0)
                        {
                            // tabIntensite is declared in both the type 0 block and the type 2
                            // block of every slot, fourteen separate arrays in all. Changing the
                            // intensity keys means editing every copy.
                            string[] tabIntensite = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE") };
                            string[] tabPhy = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_VITESSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ENDURANCE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DETENTE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PUISSANCE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ACC"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_EXPLO") };
                            label32.Text = tabPhy[Convert.ToInt32(rdr20["autre"])]; Label label4 = new Label(); label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); label4.Location = new System.Drawing.Point(2, 75); label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label4.Text = tabIntensite[Convert.ToInt32(rdr20["autre2"])]; panel5.Controls.Add(label4);

                        }
                        else if (Convert.ToInt32(rdr20["type"]) == 1)
                        {
                            IDbCommand cmd2 = new SqlCeCommand("SELECT nom FROM DYN_systemes WHERE id=" + Convert.ToInt32(rdr20["autre"]) + "", maConnexion);
                            label32.Text = Convert.ToString(cmd2.ExecuteScalar());
                        }
                        else if (Convert.ToInt32(rdr20["type"]) == 2)
                        {
                            string[] tabSyst = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PLACEMENT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_INT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_EXT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_OFF"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_DEF"),   frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_3PTS"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_2PTS"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_LF"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DRIBBLE"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PASSE"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PENETRATION"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TIR_INT") };
                            label32.Text = tabSyst[Convert.ToInt32(rdr20["autre"])];
                            string[] tabIntensite = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE") };
                            Label label4 = new Label(); label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            label4.Location = new System.Drawing.Point(2, 75); label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label4.Text = tabIntensite[Convert.ToInt32(rdr20["autre2"])]; panel5.Controls.Add(label4);


                        }

                        // Shrinks the focus label to a width of 64 px or less, stopping at 1 pt at
                        // the smallest.
                        panel5.Controls.Add(label30); panel5.Controls.Add(label32); label32.BringToFront();
                        while (label32.Size.Width > 64 && (9 - sz) > 0)
                        { label32.Font = new System.Drawing.Font("Microsoft Sans Serif", (9 - sz), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); sz++; }
                        panel5.Controls.Add(picturebox20);
                        label32.Click += panel5_Click; label30.Click += panel5_Click; picturebox20.Click += panel5_Click;
                    }
                    rdr20.Dispose();
                }
                // From here the path splits on JourDeMatch. Both sides clear panel6 and panel7, so
                // neither panel keeps the previous date's content.
                cmd20.Dispose();

                // With no match found, the evening slots 6 and 7 are drawn as training slots.
                // Otherwise both show the match notice.
                if (JourDeMatch == 0)
                {
                    // Slot 6 (17H-18H, heure=6) on panel6.
                    IDbCommand cmd30 = new SqlCeCommand("SELECT COUNT(*) AS nbr FROM DYN_equipe_train WHERE heure=6 AND equipe_id=" + frmSaisiesBoutons.equipe_id + " AND quand_jour=" + d.Day + " AND quand_mois=" + d.Month + " AND quand_annee=" + d.Year + "", maConnexion);
                    // This runs only when no match was found. On a match date the heure 6 rows in
                    // DYN_equipe_train are never read, whatever they contain.
                    int existe30 = Convert.ToInt32(cmd30.ExecuteScalar());
                    calculs.ViderConteneur(panel6);
                    Label labelheure30 = new Label();
                    labelheure30.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                | System.Windows.Forms.AnchorStyles.Right)));
                    labelheure30.AutoSize = true;
                    labelheure30.Location = new System.Drawing.Point(3, 0);
                    labelheure30.Name = "label5";
                    labelheure30.Size = new System.Drawing.Size(56, 13);
                    labelheure30.TabIndex = 4;
                    labelheure30.Text = "17H - 18H";
                    labelheure30.TextAlign = ContentAlignment.MiddleCenter;
                    panel6.Controls.Add(labelheure30);

                    // A count of zero shows rest; clicks go to panel6_Click.
                    if (existe30 == 0)
                    {
                        PictureBox picturebox30 = new PictureBox(); picturebox30.ImageLocation = "images/decor/icones/100.bmp"; picturebox30.Location = new System.Drawing.Point(5, 65);
                        picturebox30.Size = new System.Drawing.Size(63, 80); picturebox30.SizeMode = PictureBoxSizeMode.StretchImage;
                        Label label35 = new Label(); label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label35.Location = new System.Drawing.Point(1, 30);
                        label35.Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REPOS");
                        label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        panel6.Controls.Add(label35);

                        panel6.Controls.Add(picturebox30);
                        // On a date without a match, the rest title and picture are wired to
                        // panel6_Click. Whether panel6 itself carries that handler depends on the
                        // add near the match scan and the remove in the match branch.
                        label35.Click += panel6_Click; picturebox30.Click += panel6_Click;


                    }
                    else
                    {
                        // Session rows for slot 6.
                        IDbCommand cmd31 = new SqlCeCommand("SELECT * FROM DYN_equipe_train WHERE heure=6 AND equipe_id=" + frmSaisiesBoutons.equipe_id + " AND quand_jour=" + d.Day + " AND quand_mois=" + d.Month + " AND quand_annee=" + d.Year + "", maConnexion);
                        IDataReader rdr30 = cmd31.ExecuteReader();
                        while (rdr30.Read())
                        {
                            PictureBox picturebox30 = new PictureBox(); picturebox30.ImageLocation = "images/decor/icones/" + Convert.ToInt32(rdr30["type"]) + ".bmp"; picturebox30.Location = new System.Drawing.Point(5, 80);
                            picturebox30.Size = new System.Drawing.Size(60, 80); picturebox30.SizeMode = PictureBoxSizeMode.StretchImage;
                            picturebox30.Size = new System.Drawing.Size(60, 80); picturebox30.SizeMode = PictureBoxSizeMode.StretchImage;
                            int heure = Convert.ToInt32(rdr30["heure"]);
                            Label label35 = new Label(); label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label35.Location = new System.Drawing.Point(1, 30);
                            label35.Text = TypeSeance[Convert.ToInt32(rdr30["type"])]; label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                            Label label37 = new Label(); label37.AutoSize = true; label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            label37.Location = new System.Drawing.Point(2, 55); label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; int sz = 0;

                            // The per-type label rules and index ranges match slot 1.
                            if (Convert.ToInt32(rdr30["type"]) == 0)
                            {
                                string[] tabIntensite = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE") };
                                string[] tabPhy = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_VITESSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ENDURANCE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DETENTE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PUISSANCE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ACC"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_EXPLO") };
                                label37.Text = tabPhy[Convert.ToInt32(rdr30["autre"])]; Label label4 = new Label(); label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                                label4.Location = new System.Drawing.Point(2, 75); label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label4.Text = tabIntensite[Convert.ToInt32(rdr30["autre2"])]; panel6.Controls.Add(label4);

                            }
                            else if (Convert.ToInt32(rdr30["type"]) == 1)
                            {
                                IDbCommand cmd2 = new SqlCeCommand("SELECT nom FROM DYN_systemes WHERE id=" + Convert.ToInt32(rdr30["autre"]) + "", maConnexion);
                                label37.Text = Convert.ToString(cmd2.ExecuteScalar());
                            }
                            else if (Convert.ToInt32(rdr30["type"]) == 2)
                            {
                                string[] tabSyst = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PLACEMENT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_INT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_EXT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_OFF"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_DEF"),   frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_3PTS"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_2PTS"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_LF"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DRIBBLE"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PASSE"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PENETRATION"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TIR_INT") };
                                label37.Text = tabSyst[Convert.ToInt32(rdr30["autre"])];
                                string[] tabIntensite = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE") };
                                Label label4 = new Label(); label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                                label4.Location = new System.Drawing.Point(2, 75); label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label4.Text = tabIntensite[Convert.ToInt32(rdr30["autre2"])]; panel6.Controls.Add(label4);


                            }

                            // Shrinks the focus label to a width of 64 px or less, stopping at 1
                            // pt at the smallest.
                            panel6.Controls.Add(label35); panel6.Controls.Add(label37); label37.BringToFront();
                            while (label37.Size.Width > 64 && (9 - sz) > 0)
                            { label37.Font = new System.Drawing.Font("Microsoft Sans Serif", (9 - sz), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); sz++; }
                            panel6.Controls.Add(picturebox30);
                            label37.Click += panel6_Click; label35.Click += panel6_Click; picturebox30.Click += panel6_Click;
                            // The loop leaves after the first row, so slot 6 only ever shows one
                            // session even if the table holds several for that hour.
                            break;
                        }
                        // Disposed after the break, so the reader is closed whether or not the
                        // loop ended early.
                        rdr30.Dispose();
                    }
                    // Slot 7 follows under the same condition as slot 6, so the two evening panels
                    // are always drawn together, either both as training or both as match notices.
                    cmd30.Dispose();


                    // Slot 7 (18H-19H, heure=7) on panel7.
                    IDbCommand cmd40 = new SqlCeCommand("SELECT COUNT(*) AS nbr FROM DYN_equipe_train WHERE heure=7 AND equipe_id=" + frmSaisiesBoutons.equipe_id + " AND quand_jour=" + d.Day + " AND quand_mois=" + d.Month + " AND quand_annee=" + d.Year + "", maConnexion);
                    int existe40 = Convert.ToInt32(cmd40.ExecuteScalar());
                    calculs.ViderConteneur(panel7);
                    Label labelheure40 = new Label();
                    labelheure40.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                | System.Windows.Forms.AnchorStyles.Right)));
                    labelheure40.AutoSize = true;
                    labelheure40.Location = new System.Drawing.Point(3, 0);
                    labelheure40.Name = "label5";
                    labelheure40.Size = new System.Drawing.Size(56, 13);
                    labelheure40.TabIndex = 4;
                    labelheure40.Text = "18H - 19H";
                    labelheure40.TextAlign = ContentAlignment.MiddleCenter;
                    panel7.Controls.Add(labelheure40);


                    // A count of zero shows rest; clicks go to panel7_Click.
                    if (existe40 == 0)
                    {
                        PictureBox picturebox40 = new PictureBox(); picturebox40.ImageLocation = "images/decor/icones/100.bmp"; picturebox40.Location = new System.Drawing.Point(5, 65);
                        picturebox40.Size = new System.Drawing.Size(63, 80); picturebox40.SizeMode = PictureBoxSizeMode.StretchImage;
                        Label label40 = new Label(); label40.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label40.Location = new System.Drawing.Point(1, 30);
                        label40.Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REPOS");
                        label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        panel7.Controls.Add(label40);

                        panel7.Controls.Add(picturebox40);
                        label40.Click += panel7_Click; picturebox40.Click += panel7_Click;


                    }
                    else
                    {
                        // Session rows for slot 7. Every row is drawn here, unlike slot 6.
                        IDbCommand cmd41 = new SqlCeCommand("SELECT * FROM DYN_equipe_train WHERE heure=7 AND equipe_id=" + frmSaisiesBoutons.equipe_id + " AND quand_jour=" + d.Day + " AND quand_mois=" + d.Month + " AND quand_annee=" + d.Year + "", maConnexion);
                        IDataReader rdr40 = cmd41.ExecuteReader();
                        while (rdr40.Read())
                        {
                            PictureBox picturebox40 = new PictureBox(); picturebox40.ImageLocation = "images/decor/icones/" + Convert.ToInt32(rdr40["type"]) + ".bmp"; picturebox40.Location = new System.Drawing.Point(5, 80);
                            picturebox40.Size = new System.Drawing.Size(60, 80); picturebox40.SizeMode = PictureBoxSizeMode.StretchImage;
                            int heure = Convert.ToInt32(rdr40["heure"]);
                            Label label40 = new Label(); label40.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label40.Location = new System.Drawing.Point(1, 30);
                            label40.Text = TypeSeance[Convert.ToInt32(rdr40["type"])]; label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                            Label label42 = new Label(); label42.AutoSize = true; label42.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            label42.Location = new System.Drawing.Point(2, 55); label42.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; int sz = 0;

                            // The per-type label rules and index ranges match slot 1.
                            if (Convert.ToInt32(rdr40["type"]) == 0)
                            {
                                string[] tabIntensite = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE") };
                                string[] tabPhy = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_VITESSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ENDURANCE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DETENTE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PUISSANCE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_ACC"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_EXPLO") };
                                label42.Text = tabPhy[Convert.ToInt32(rdr40["autre"])]; Label label4 = new Label(); label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                                label4.Location = new System.Drawing.Point(2, 75); label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label4.Text = tabIntensite[Convert.ToInt32(rdr40["autre2"])]; panel7.Controls.Add(label4);

                            }
                            else if (Convert.ToInt32(rdr40["type"]) == 1)
                            {
                                // The loop stops after nine steps, so a DYN_systemes name that is
                                // still wider than 64 px at 1 pt stays wider than that.
                                IDbCommand cmd2 = new SqlCeCommand("SELECT nom FROM DYN_systemes WHERE id=" + Convert.ToInt32(rdr40["autre"]) + "", maConnexion);
                                label42.Text = Convert.ToString(cmd2.ExecuteScalar());
                            }
                            else if (Convert.ToInt32(rdr40["type"]) == 2)
                            {
                                string[] tabSyst = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PLACEMENT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_INT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DEF_EXT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INT"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_OFF"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_REB_DEF"),   frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_3PTS"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_2PTS"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_LF"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_DRIBBLE"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PASSE"),  frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PENETRATION"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TIR_INT") };
                                label42.Text = tabSyst[Convert.ToInt32(rdr40["autre"])];
                                string[] tabIntensite = { frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_PEU_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTENSE"), frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TRES_INTENSE") };
                                Label label4 = new Label(); label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                                label4.Location = new System.Drawing.Point(2, 75); label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; label4.Text = tabIntensite[Convert.ToInt32(rdr40["autre2"])]; panel7.Controls.Add(label4);


                            }

                            // Shrinks the focus label to a width of 64 px or less, stopping at 1
                            // pt at the smallest.
                            panel7.Controls.Add(label40); panel7.Controls.Add(label42); label42.BringToFront();
                            while (label42.Size.Width > 64 && (9 - sz) > 0)
                            { label42.Font = new System.Drawing.Font("Microsoft Sans Serif", (9 - sz), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); sz++; }
                            panel7.Controls.Add(picturebox40);
                            label42.Click += panel7_Click; label40.Click += panel7_Click; picturebox40.Click += panel7_Click;
                        }
                        rdr40.Dispose();
                    }
                    // This ends the path for a date without a match. Both evening panels are now
                    // filled the same way as the day slots.
                    cmd40.Dispose();
                }
                else
                {
                    // Match day: slot 6 shows only its hour header and the match text, with no
                    // image and no session.
                    calculs.ViderConteneur(panel6);
                    // The match header uses the same 17H-18H text, Name and TabIndex as the normal
                    // slot 6 header, so the top line of panel6 reads the same on both paths.
                    Label labelheure51 = new Label();
                    labelheure51.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                | System.Windows.Forms.AnchorStyles.Right)));
                    labelheure51.AutoSize = true;
                    labelheure51.Location = new System.Drawing.Point(3, 0);
                    labelheure51.Name = "label5";
                    labelheure51.Size = new System.Drawing.Size(56, 13);
                    labelheure51.TabIndex = 4;
                    labelheure51.Text = "17H - 18H";
                    labelheure51.TextAlign = ContentAlignment.MiddleCenter;
                    panel6.Controls.Add(labelheure51);
                    // Unlike the slot 7 notice, this label leaves TextAlign at its default.
                    Label label51 = new Label();
                    // label51 gets no Click handler. Once panel6_Click is removed below, nothing
                    // in panel6 responds to a click on a match date.
                    label51.Location = new System.Drawing.Point(1, 30);
                    // The notice is only the ENTRAINEMENT_MATCH resource text. No fixture detail
                    // from DYN_calendrier, such as the opponent, is shown.
                    label51.Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_MATCH");
                    label51.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    // After this add, panel6 holds exactly two labels: the hour header and the
                    // match notice.
                    panel6.Controls.Add(label51);
                    // Removing the handler stops the slot from being opened for editing on a match
                    // day. It is attached again at the top of a later call when no match is found.
                    panel6.Click -= panel6_Click;
                    // Slot 7 gets the same match notice as slot 6.
                    calculs.ViderConteneur(panel7);

                    // The header for panel7 uses the 18H-19H text, the same literal the normal
                    // slot 7 uses.
                    Label labelheure61 = new Label();
                    labelheure61.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                | System.Windows.Forms.AnchorStyles.Right)));
                    labelheure61.AutoSize = true;
                    labelheure61.Location = new System.Drawing.Point(3, 0);
                    labelheure61.Name = "label5";
                    labelheure61.Size = new System.Drawing.Size(56, 13);
                    labelheure61.TabIndex = 4;
                    labelheure61.Text = "18H - 19H";
                    labelheure61.TextAlign = ContentAlignment.MiddleCenter;
                    panel7.Controls.Add(labelheure61);
                    // label52 is not wired to panel7_Click, so the notice text does not respond to
                    // clicks on a match date.
                    Label label52 = new Label();
                    label52.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    label52.Location = new System.Drawing.Point(1, 30);
                    label52.Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_MATCH");
                    label52.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    // panel7 ends the match branch with the same two-label layout as panel6.
                    panel7.Controls.Add(label52);
                    // Removing the handler makes panel7 unclickable on a match day, as with
                    // panel6.
                    panel7.Click -= panel7_Click;
                }

                // The connection stays open for the whole refresh because every slot runs its
                // commands on it.
                maConnexion.Close();
                // On the normal path the connection is closed and disposed here. On failure the
                // catch below disposes it instead and passes "entrainement 11," plus the exception
                // message to calculs.Erreur. Nothing is rethrown, so the new combo selection stays
                // in place while some panels may still show an older date.
                maConnexion.Dispose();
            }
            catch (Exception ex)
            { maConnexion.Dispose(); calculs.Erreur("entrainement 11," + ex.Message); }
        }

    }
}
