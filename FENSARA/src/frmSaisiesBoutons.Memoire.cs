using System;

namespace FENSARA
{
	/// <summary>
	/// The game state that the start-up loaders (frmSaisiesBoutons.Simulation.cs) keep in memory for the whole career.
	/// </summary>
	public partial class frmSaisiesBoutons : System.Windows.Forms.Form
	{
		/// <summary>Leagues (DYN_championnat) in id order.</summary>
		public static championnats[] LChamp;
		/// <summary>League id -> its index in LChamp.</summary>
		public static int[] CorrespondanceChampionnat;
		/// <summary>Countries indexed by DYN_pays.id.</summary>
		public static pays[] ListePays;
		/// <summary>Country ids sorted by name.</summary>
		public static int[] CorrespondancePays;
		public static int[] CorrespondanceNationalite;
		/// <summary>The injuries of STA_blessure.</summary>
		public static calculblessure Blessures;
		/// <summary>League id -> 1 when its matches are fully simulated (DYN_championnat.joue).</summary>
		public static int[] SimulationChampionnat;
		/// <summary>League id -> 1 when it had a match whose standings are still to order.</summary>
		public static int[] ClassementChamp;
		/// <summary>The tactical systems whose scenarios are made, and their ids.</summary>
		public static Systèmes[] SystemesMemoire;
		public static int[] IdSystemeMemoire;
	}
}
