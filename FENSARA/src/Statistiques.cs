/*
 * Plain field holders for box-score numbers. A Statistiques record counts one player's minutes,
 * shots and other actions. A timer3actions bundles a player's record with optional passer and
 * defender records.
 */
namespace FENSARA
{
    public class Statistiques
    {
        public int Minute;
        public int Points;
        public int TirTente;
        public int TirReussi;
        public int TroisPtsTente;
        public int TroisPtsReussi;
        public int LfTente;
        public int LfReussi;
        public int RebondDef;
        public int RebondOff;
        public int Contre;
        public int PasseDecisive;
        public int Interception;
        public int Faute;
        public int FauteProvoquee;
        public int BallePerdue;
        public int Eval;
    }

    public class timer3actions
    {
       public int Ok;
       public int rangj;
       public int equipej;
       public int Ajoute;
        public Statistiques Stat=new Statistiques();
       /// <summary>
       /// The passer and defender indexes start at -1. Their Statistiques objects are created
       /// eagerly, so PassJ and Defenj are never null, even when no passer or defender is set.
       /// </summary>
       public int Passeurj=-1;
       public Statistiques PassJ = new Statistiques();

       public int Defenseurj=-1;
       public Statistiques Defenj = new Statistiques();
       public int Defequipe;

    }

   
}
