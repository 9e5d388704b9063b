/*
 * Holds one player's id, five positional aptitude scores and a status value, all set once by the
 * constructor and read through public fields.
 */
using System;

namespace FENSARA
{
    class JoueurIAcontrat
    {        
        public Int32 idj;
        public Int32 aptitude_meneur;
        public Int32 aptitude_arriere;
        public Int32 aptitude_ailier;
        public Int32 aptitude_interieur;
        public Int32 aptitude_pivot;
        public Int32 statut;
        
        public JoueurIAcontrat(Int32 idja, Int32 m, Int32 ar, Int32 ai, Int32 inte, Int32 pi, Int32 statut)
        {
            this.idj = idja;
            this.aptitude_meneur = m;
            this.aptitude_arriere = ar;
            this.aptitude_ailier = ai;
            this.aptitude_interieur = inte;
            this.aptitude_pivot = pi;
            this.statut = statut;
        }
    }
}
