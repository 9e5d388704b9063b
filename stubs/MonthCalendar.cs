// Stand-in for Pabo.Calendar's MonthCalendar control, which no registry serves.
// Only what the team calendar screen calls: a month grid that shows each date's image and text,
// moves between months through the header arrows (within MinDate..MaxDate) and raises DaySelected
// on a click or when SelectDate changes the selected day. Days[0] is written "dd/MM/yyyy".
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Pabo.Calendar
{
    public delegate void DaySelectedEventHandler(object sender, DaySelectedEventArgs e);

    public class DaySelectedEventArgs : EventArgs
    {
        public DaySelectedEventArgs(string[] days)
        {
            Days = days;
        }

        public string[] Days { get; private set; }
    }

    public class DateItem
    {
        public DateTime Date { get; set; }
        public Image BackgroundImage { get; set; }
        public string Text { get; set; }
    }

    public class ActiveMonth
    {
        private readonly MonthCalendar owner;
        private int month = DateTime.Today.Month, year = DateTime.Today.Year;

        internal ActiveMonth(MonthCalendar owner)
        {
            this.owner = owner;
        }

        public int Month { get { return month; } set { month = value; owner.Invalidate(); } }
        public int Year { get { return year; } set { year = value; owner.Invalidate(); } }
    }

    public class Header
    {
        public Color BackColor1 { get; set; } = SystemColors.ActiveCaption;
    }

    public class Footer
    {
        public Color TextColor { get; set; } = Color.Black;
    }

    public class MonthCalendar : Control
    {
        private const int HauteurBande = 24;
        private readonly Dictionary<DateTime, DateItem> infos = new Dictionary<DateTime, DateItem>();
        private DateTime selection = DateTime.MinValue;

        public event DaySelectedEventHandler DaySelected;

        public MonthCalendar()
        {
            ActiveMonth = new ActiveMonth(this);
            Header = new Header();
            Footer = new Footer();
            MinDate = DateTime.MinValue;
            MaxDate = DateTime.MaxValue;
            ShowToday = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
        }

        public ActiveMonth ActiveMonth { get; private set; }
        public Header Header { get; private set; }
        public Footer Footer { get; private set; }
        public DateTime MinDate { get; set; }
        public DateTime MaxDate { get; set; }
        public bool ShowToday { get; set; }

        /// <summary>Gives dates their image and text; empty slots of the array are passed over.</summary>
        public void AddDateInfo(DateItem[] items)
        {
            foreach (DateItem item in items)
                if (item != null)
                    infos[item.Date.Date] = item;
            Invalidate();
        }

        /// <summary>Shows the month of the date and selects it; a changed selection raises DaySelected.</summary>
        public void SelectDate(DateTime date)
        {
            ActiveMonth.Month = date.Month;
            ActiveMonth.Year = date.Year;
            Choisir(date.Date);
        }

        private void Choisir(DateTime jour)
        {
            if (jour < MinDate.Date || jour > MaxDate.Date || jour == selection)
                return;
            selection = jour;
            Invalidate();
            if (DaySelected != null)
                DaySelected(this, new DaySelectedEventArgs(new string[] { jour.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) }));
        }

        private DateTime Premier { get { return new DateTime(ActiveMonth.Year, ActiveMonth.Month, 1); } }

        // Monday-first grid of 6 weeks starting on the Monday on or before the 1st.
        private DateTime DebutGrille { get { return Premier.AddDays(-(((int)Premier.DayOfWeek + 6) % 7)); } }

        private Rectangle Case(int ligne, int colonne)
        {
            int l = Width / 7, h = (Height - 2 * HauteurBande - 16) / 6;
            return new Rectangle(colonne * l, HauteurBande + 16 + ligne * h, l, h);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            StringFormat centre = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            using (Brush b = new SolidBrush(Header.BackColor1))
                g.FillRectangle(b, 0, 0, Width, HauteurBande);
            g.DrawString("<", Font, Brushes.Black, new Rectangle(0, 0, HauteurBande, HauteurBande), centre);
            g.DrawString(">", Font, Brushes.Black, new Rectangle(Width - HauteurBande, 0, HauteurBande, HauteurBande), centre);
            g.DrawString(Premier.ToString("MMMM yyyy", CultureInfo.CurrentCulture), Font, Brushes.Black, new Rectangle(0, 0, Width, HauteurBande), centre);
            DateTime debut = DebutGrille;
            for (int c = 0; c < 7; c++)
            {
                Rectangle r = Case(0, c);
                g.DrawString(CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(debut.AddDays(c).DayOfWeek), Font, Brushes.DimGray, new Rectangle(r.X, HauteurBande, r.Width, 16), centre);
            }
            for (int i = 0; i < 42; i++)
            {
                DateTime jour = debut.AddDays(i);
                Rectangle r = Case(i / 7, i % 7);
                DateItem info;
                if (infos.TryGetValue(jour, out info) && info.BackgroundImage != null)
                    g.DrawImage(info.BackgroundImage, r);
                if (jour == selection)
                    using (Brush b = new SolidBrush(Color.FromArgb(90, SystemColors.Highlight)))
                        g.FillRectangle(b, r);
                g.DrawRectangle(Pens.LightGray, r);
                Brush texte = jour.Month == ActiveMonth.Month ? Brushes.Black : Brushes.Gray;
                g.DrawString(jour.Day.ToString(CultureInfo.InvariantCulture), Font, texte, r.X + 2, r.Y + 2);
                if (info != null && info.Text != null)
                    g.DrawString(info.Text, Font, texte, new Rectangle(r.X, r.Y + r.Height / 2, r.Width, r.Height / 2), centre);
            }
            using (Brush b = new SolidBrush(Header.BackColor1))
                g.FillRectangle(b, 0, Height - HauteurBande, Width, HauteurBande);
            if (ShowToday)
                using (Brush b = new SolidBrush(Footer.TextColor))
                    g.DrawString(DateTime.Today.ToString("d", CultureInfo.CurrentCulture), Font, b, new Rectangle(0, Height - HauteurBande, Width, HauteurBande), centre);
            base.OnPaint(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (e.Y < HauteurBande)
            {
                DateTime mois = Premier;
                if (e.X < HauteurBande && mois.AddDays(-1) >= MinDate.Date)
                    mois = mois.AddMonths(-1);
                else if (e.X > Width - HauteurBande && mois.AddMonths(1) <= MaxDate.Date)
                    mois = mois.AddMonths(1);
                ActiveMonth.Year = mois.Year;
                ActiveMonth.Month = mois.Month;
            }
            else
            {
                DateTime debut = DebutGrille;
                for (int i = 0; i < 42; i++)
                    if (Case(i / 7, i % 7).Contains(e.Location))
                        Choisir(debut.AddDays(i));
            }
            base.OnMouseClick(e);
        }
    }
}
