using System;
using System.Resources;

namespace FENSARA
{
	/// <summary>
	/// The main window's static state, read by the other classes as frmSaisiesBoutons.X.
	/// </summary>
	public partial class frmSaisiesBoutons : System.Windows.Forms.Form
	{
		/// <summary>Texts of the game (Resources/Langue.resx).</summary>
		public static ResourceManager RM = new ResourceManager("FENSARA.Resources.Langue", typeof(frmSaisiesBoutons).Assembly);
		/// <summary>Current game date.</summary>
		public static DateTime aujourdhui;
		/// <summary>The manager's team.</summary>
		public static int equipe_id;
		/// <summary>The player chosen last in a list (page_transfert's grids) or shown on his card (transfert).</summary>
		public static int Joueuri;
		/// <summary>Grid header skin: font family, size and style of the column titles, and their offset.</summary>
		public static string DatagridColumnPolice = "Microsoft Sans Serif";
		public static float DatagridColumnTaille = 8.25F;
		public static System.Drawing.FontStyle DatagridColumnFontStyle = System.Drawing.FontStyle.Bold;
		public static int DatagridColumnTextePositionX = 3;
		public static int DatagridColumnTextePositionY = 4;
	}
}
