namespace FENSARA
{
	/// <summary>
	/// One match handed to a simulation thread (frmSaisiesBoutons.routineThreadMatch).
	/// </summary>
	public class parametre_thread
	{
		public int id_match;
		public int competitionid;
		public int paysid;
		public int coupe;

		public parametre_thread(int id_match, int competitionid, int paysid, int coupe)
		{
			this.id_match = id_match;
			this.competitionid = competitionid;
			this.paysid = paysid;
			this.coupe = coupe;
		}
	}
}
