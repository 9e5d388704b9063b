// Stand-in for GlacialComponents.Controls' GlacialList (a list view with embedded controls), which no registry serves.
// Only what the training screen calls: Columns of GLColumn (Text, Width), Items of GLItem whose SubItems
// can host a Control, HeaderHeight; it draws the header and the rows and hosts each subitem's Control
// in its cell, then raises Paint.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace GlacialComponents.Controls
{
    public class GLColumn
    {
        public string Text { get; set; } = "";
        public int Width { get; set; } = 100;
    }

    public class GLSubItem
    {
        private readonly GlacialList liste;
        private Control control;

        internal GLSubItem(GlacialList liste)
        {
            this.liste = liste;
        }

        public string Text { get; set; } = "";

        public Control Control
        {
            get { return control; }
            set
            {
                if (control != null)
                    liste.Controls.Remove(control);
                control = value;
                liste.Disposer();
            }
        }
    }

    public class GLItem
    {
        internal GLItem(GlacialList liste, string texte)
        {
            SubItems = new GLSubItem[liste.Columns.Count];
            for (int i = 0; i < SubItems.Length; i++)
                SubItems[i] = new GLSubItem(liste);
            SubItems[0].Text = texte;
        }

        public GLSubItem[] SubItems { get; private set; }
    }

    public class GLColumnCollection : Collection<GLColumn>
    {
    }

    public class GLItemCollection : Collection<GLItem>
    {
        private readonly GlacialList liste;

        internal GLItemCollection(GlacialList liste)
        {
            this.liste = liste;
        }

        public GLItem Add(string texte)
        {
            GLItem item = new GLItem(liste, texte);
            Add(item);
            return item;
        }

        protected override void ClearItems()
        {
            foreach (GLItem item in this)
                foreach (GLSubItem s in item.SubItems)
                    if (s.Control != null)
                        liste.Controls.Remove(s.Control);
            base.ClearItems();
            liste.Disposer();
        }

        protected override void InsertItem(int index, GLItem item)
        {
            base.InsertItem(index, item);
            liste.Disposer();
        }
    }

    public class GlacialList : Control
    {
        public GlacialList()
        {
            Columns = new GLColumnCollection();
            Items = new GLItemCollection(this);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
        }

        public GLColumnCollection Columns { get; private set; }
        public GLItemCollection Items { get; private set; }
        public int HeaderHeight { get; set; } = 22;
        private int HauteurLigne { get { return Font.Height + 8; } }

        /// <summary>Places each hosted control in its cell (row below the header, its column's span).</summary>
        internal void Disposer()
        {
            for (int l = 0; l < Items.Count; l++)
            {
                int x = 0;
                for (int c = 0; c < Items[l].SubItems.Length && c < Columns.Count; c++)
                {
                    Control ctl = Items[l].SubItems[c].Control;
                    if (ctl != null)
                    {
                        ctl.Bounds = new Rectangle(x + 1, HeaderHeight + l * HauteurLigne + 1, Columns[c].Width - 2, HauteurLigne - 2);
                        if (ctl.Parent != this)
                            Controls.Add(ctl);
                    }
                    x += Columns[c].Width;
                }
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            StringFormat gauche = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter };
            g.FillRectangle(SystemBrushes.Control, 0, 0, Width, HeaderHeight);
            int x = 0;
            foreach (GLColumn col in Columns)
            {
                g.DrawString(col.Text, Font, SystemBrushes.ControlText, new Rectangle(x + 2, 0, col.Width - 4, HeaderHeight), gauche);
                g.DrawLine(SystemPens.ControlDark, x + col.Width - 1, 0, x + col.Width - 1, Height);
                x += col.Width;
            }
            for (int l = 0; l < Items.Count; l++)
            {
                int y = HeaderHeight + l * HauteurLigne;
                x = 0;
                for (int c = 0; c < Items[l].SubItems.Length && c < Columns.Count; c++)
                {
                    if (Items[l].SubItems[c].Control == null)
                        using (Brush b = new SolidBrush(ForeColor))
                            g.DrawString(Items[l].SubItems[c].Text, Font, b, new Rectangle(x + 2, y, Columns[c].Width - 4, HauteurLigne), gauche);
                    x += Columns[c].Width;
                }
                g.DrawLine(SystemPens.ControlLight, 0, y + HauteurLigne - 1, Width, y + HauteurLigne - 1);
            }
            base.OnPaint(e);
        }
    }
}
