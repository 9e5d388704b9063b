using System.Windows.Forms;
using Microsoft.VisualBasic.PowerPacks;

namespace FENSARA
{
	/// <summary>
	/// One player of a play system in the editor (new_systeme): index 0 is the ball, 1 to 5 the
	/// meneur, arrière, ailier, intérieur and pivot. Each array holds one value per frame of 60 ms,
	/// 400 frames (a milliseconde element of the system's file each).
	/// Action codes: 1 start with the ball, 10 start without it, 2/11 a pass (Info its speed),
	/// 4 shot, 5 wait with the ball, 6 drive, 12 screen.
	/// </summary>
	public class Scenario_joueur
	{
		/// <summary>The attacker's disc (the ball for index 0).</summary>
		public OvalShape j = new OvalShape();
		/// <summary>The disc of the defender facing him.</summary>
		public OvalShape jD = new OvalShape();
		/// <summary>The position caption over the disc.</summary>
		public Label Affichage = new Label();

		public int[] X = new int[400];
		public int[] Y = new int[400];
		public int[] Action = new int[400];
		public int[] Info = new int[400];
		public int[] XD = new int[400];
		public int[] YD = new int[400];
		public int[] InfoD = new int[400];

		/// <summary>Last frame filled for the attacker (the ball for index 0).</summary>
		public int encours = 0;
		/// <summary>Last frame filled for his defender.</summary>
		public int encoursD = 0;
	}
}
