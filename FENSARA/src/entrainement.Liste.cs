/*
 * Custom-paints a list control's column header and opens a context menu from a button. The paint
 * handler draws a background bitmap, then writes each column's title in white, stepping right by
 * each column's width and taking font and text offset from static settings on frmSaisiesBoutons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.Drawing.Drawing2D;
using Microsoft.Win32;

namespace FENSARA
{
    public partial class entrainement : UserControl
    {
        /// <summary>
        /// Static, so shared by every instance of this control.
        /// </summary>
        public static int Creneau = 0;
        public static int GrilleChargee = 0;
        // Per screen, as the click handlers it pairs with: 1 when the shown day is a match day.
        public int JourDeMatch = 0;
        public static int Retard = 0;

        private void glacialList1_Paint(object sender, PaintEventArgs e)
        {

            try
            {
                GlacialComponents.Controls.GlacialList list = (GlacialComponents.Controls.GlacialList)sender;
                // The image is reloaded from a path relative to the working directory on every
                // paint; if it is missing, the outer catch ends the paint silently.
                using (Bitmap fond = new Bitmap("images/design/in game/colonne.bmp"))
                {
                    e.Graphics.DrawImage(fond, -(list.HeaderHeight), 0);
                }
                Int32 i = 0;
                SolidBrush sbrush1 = new SolidBrush(Color.White);
                int position = 0;
                // Titles start at cumulative widths: widths 80 and 120 put them at 0, 80 and 200,
                // plus the X offset.
                for (i = 0; i < this.glacialList1.Columns.Count; i++)
                {
                    try
                    {
                        using (Font police = new Font(FENSARA.frmSaisiesBoutons.DatagridColumnPolice, FENSARA.frmSaisiesBoutons.DatagridColumnTaille, FENSARA.frmSaisiesBoutons.DatagridColumnFontStyle))
                        {
                            e.Graphics.DrawString(list.Columns[i].Text, police, sbrush1, new Point(position + FENSARA.frmSaisiesBoutons.DatagridColumnTextePositionX, FENSARA.frmSaisiesBoutons.DatagridColumnTextePositionY));
                        }
                    }
                    catch
                    {
                    }
                    // This sits outside the inner try, so later titles keep their places even if
                    // one fails to draw.
                    position += this.glacialList1.Columns[i].Width;
                }
                sbrush1.Dispose();
            }
            catch { }
        }


        private void button1_Click(object sender, EventArgs e)
        {
            // MousePosition is in screen coordinates, which this Show overload expects.
            contextMenuStrip1.Show(MousePosition.X, MousePosition.Y);
        }
    }
}
