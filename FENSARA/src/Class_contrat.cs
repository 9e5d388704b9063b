/*
 * Scores a contract offer made to a player. Create copies every term into public fields, keeps the
 * connection and then runs Calcul, which adds up points from each term and from values read from
 * the DYN_joueur and DYN_equipe tables, and leaves the total in calcul. Each private helper
 * returns one points contribution. Statut and Salaire can also set refus to 1 or 2. The connection
 * must be open when Create is called because the queries run during that call, and Salaire also
 * reads the game date from frmSaisiesBoutons.aujourdhui.
 */
using System;
using FENSARA;
using System.Data.SqlServerCe;
namespace FENSARA
{
    public class Class_contrat
    {
        public int id_joueur;
        public int id_equipe;
        public int duree;
        public int debut_jour;
        public int debut_mois;
        public int debut_annee;
        public int fin_jour;
        public int fin_mois;
        public int fin_annee;
        public int salaire;
        public int voiture;
        public int logement;
        public int statut;
        public int responsabilite;
        public int promesse;
        public int accepte;
        public int emission_jour;
        public int emission_mois;
        public int emission_annee;
        public int prime;
        public int victoire_championnat;
        public int victoire_coupe;
        public long clause_liberatoire;
        public int liberation_europe;
        public int liberation_relegation;
        public int augmentation_annuelle;
        private System.Data.SqlServerCe.SqlCeConnection connev;
        /// <summary>
        /// Written only by Statut (value 1) and Salaire (value 2); Create never resets it, so a
        /// value set earlier stays until some code clears it.
        /// </summary>
        public int refus;
        /// <summary>
        /// Total score, written once by Calcul at the end of Create.
        /// </summary>
        public long calcul;
        /// <summary>
        /// All fields are assigned before Calcul runs, because every scoring helper reads these
        /// fields and not the parameters.
        /// </summary>
        public void Create(System.Data.SqlServerCe.SqlCeConnection connev, int id_joueur, int id_equipe, int duree, int debut_jour, int debut_mois, int debut_annee, int fin_jour, int fin_mois, int fin_annee, int salaire, int voiture, int logement, int statut, int responsabilite, int promesse, int accepte, int emission_jour, int emission_mois, int emission_annee, int prime, int victoire_championnat, int victoire_coupe, long clause_liberatoire, int liberation_europe, int liberation_relegation, int augmentation_annuelle)
        {
            this.connev = connev;
            this.promesse = promesse;
            this.id_joueur = id_joueur;
            this.id_equipe = id_equipe;
            this.duree = duree;
            this.debut_jour = debut_jour;
            this.debut_mois = debut_mois;
            this.debut_annee = debut_annee;
            this.fin_jour = fin_jour;
            this.fin_mois = fin_mois;
            this.fin_annee = fin_annee;
            this.salaire = salaire;
            this.voiture = voiture;
            this.logement = logement;
            this.statut = statut;
            this.responsabilite = responsabilite;
            this.accepte = accepte;
            this.emission_jour = emission_jour;
            this.emission_mois = emission_mois;
            this.emission_annee = emission_annee;
            this.prime = prime;
            this.victoire_championnat = victoire_championnat;
            this.victoire_coupe = victoire_coupe;
            this.clause_liberatoire = clause_liberatoire;
            this.liberation_europe = liberation_europe;
            this.liberation_relegation = liberation_relegation;
            this.augmentation_annuelle = augmentation_annuelle;
            Calcul();
        }
        private void Calcul()
        {
            long di = 0;
            // pk is 1 only when the team's pays_id is 1. It doubles the housing and car points and
            // adds a flat 40: with pk 1, logement 1 and voiture 1 give 20 + 20 + 40 = 80, and with
            // pk 0 they give 10 + 10 = 20.
            long pk = Pays();
            di += Statut();
            di += logement * 10 * (pk + 1);
            di += voiture * 10 * (pk + 1);
            di += pk * 40;
            di += Augmentation();
            di += LiberationEurope();
            di += LiberationDescente();
            di += ClauseLiberatoire();
            di += Primechampionnat();
            di += Primecoupe();
            di += PromesseJeu();
            di += Duree();
            di += BudgetEquipe();
            di += Salaire();
            // The sum is held as a long because Salaire returns a long, and it can drop when
            // Salaire's polynomial goes negative.
            calcul = di;
        }
        private int Statut()
        {
            int sstatut = 0;
            // Statut 6 skips the rank check: it scores 100 for a player younger than 23 and 0
            // otherwise.
            if (statut == 6)
            {
                SqlCeCommand commandv = new SqlCeCommand("SELECT age FROM DYN_joueur WHERE joueur_id=" + id_joueur, connev);
                if (System.Convert.ToInt32(commandv.ExecuteScalar()) < 23)
                {
                    sstatut = 100;
                }
                commandv.Dispose();
            }
            else
            {
                // Ranks 0 to 5 map to falling points from 300 down to 10; any other value scores
                // 0.
                switch (statut)
                {
                    case 0:
                        sstatut = 300;
                        break;
                    case 1:
                        sstatut = 245;
                        break;
                    case 2:
                        sstatut = 190;
                        break;
                    case 3:
                        sstatut = 120;
                        break;
                    case 4:
                        sstatut = 60;
                        break;
                    case 5:
                        sstatut = 10;
                        break;
                }
                // The player's own rank is compared with the offered one. With a moyenne of 11.5
                // the rank is 3, so an offer of statut 1 gives 3 > 1, sets refus to 1 and scores
                // 0, while statut 4 keeps its 60 points.
                if (ComparaisonStatut() > statut)
                {
                    refus = 1;
                    sstatut = 0;
                }
            }
            return sstatut;
        }
        private int Pays()
        {
            SqlCeCommand commandv = new SqlCeCommand("SELECT nationalite FROM DYN_joueur WHERE joueur_id=" + id_joueur, connev);
            System.Convert.ToInt32(commandv.ExecuteScalar());
            commandv.CommandText = "SELECT pays_id FROM DYN_equipe WHERE id_equipe=" + id_equipe;
            int pays = System.Convert.ToInt32(commandv.ExecuteScalar());
            commandv.Dispose();
            // Only pays_id 1 yields 1; every other country yields 0.
            if (pays == 1)
            {
                return 1;
            }
            return 0;
        }
        private int Augmentation()
        {
            // When duree is above 20, an augmentation_annuelle of 5 adds 30 points; shorter
            // contracts get nothing from it.
            if (duree > 20)
            {
                return augmentation_annuelle * 6;
            }
            return 0;
        }
        private int ComparaisonStatut()
        {
            // A moyenne of 11 or below keeps rank 5. Higher averages give lower rank numbers, with
            // 1 the best; for example 12.5 gives 2.
            int nowstatut = 5;
            SqlCeCommand commandv = new SqlCeCommand("SELECT moyenne FROM DYN_joueur WHERE joueur_id=" + id_joueur, connev);
            double moyenne = System.Convert.ToDouble(commandv.ExecuteScalar());
            if (moyenne > 13)
            {
                nowstatut = 1;
            }
            else if (moyenne > 12)
            {
                nowstatut = 2;
            }
            else if (moyenne > 11)
            {
                nowstatut = 3;
            }
            commandv.Dispose();
            return nowstatut;
        }
        private int LiberationEurope()
        {
            // Each release option adds a flat 40 points only when its flag is exactly 1.
            if (liberation_europe == 1)
            {
                return 40;
            }
            return 0;
        }
        private int LiberationDescente()
        {
            if (liberation_relegation == 1)
            {
                return 40;
            }
            return 0;
        }
        private int ClauseLiberatoire()
        {
            if (duree > 20)
            {
                SqlCeCommand commandv = new SqlCeCommand("SELECT joueur_valeur FROM DYN_joueur WHERE joueur_id=" + id_joueur, connev);
                int valeurj = System.Convert.ToInt32(commandv.ExecuteScalar());
                commandv.Dispose();
                // The clause scores 40 when it is at least the player's value minus 200000: a
                // value of 1000000 needs a clause of 800000 or more.
                if (valeurj - 200000 <= clause_liberatoire)
                {
                    return 40;
                }
                return 0;
            }
            return 0;
        }
        private int Primecoupe()
        {
            // victoire_coupe / 10000 is integer division: 30000 gives 3 and 42 points, while 9999
            // gives 0.
            float pc = victoire_coupe / 10000;
            return System.Convert.ToInt32(Math.Round(pc, 0)) * 14;
        }
        private int Primechampionnat()
        {
            // Uses the same scale as Primecoupe, applied to victoire_championnat.
            float pc = victoire_championnat / 10000;
            return System.Convert.ToInt32(Math.Round(pc, 0)) * 14;
        }
        private int PromesseJeu()
        {
            int promesseU = 0;
            // Levels 0 to 7 score rising points up to 70; any other value scores 0.
            switch (promesse)
            {
                case 0: promesseU = 0;
                    break;
                case 1: promesseU = 5;
                    break;
                case 2: promesseU = 8;
                    break;
                case 3: promesseU = 14;
                    break;
                case 4: promesseU = 25;
                    break;
                case 5: promesseU = 35;
                    break;
                case 6: promesseU = 50;
                    break;
                case 7: promesseU = 70;
                    break;
            }
            return promesseU;
            
        }
        private int Duree()
        {
            int duree2 = 0;
            // The second test overrides the first: 23 to 34 gives 70, and above 34 gives 120.
            if (duree > 22)
            {
                duree2 = 70;
            }
            if (duree > 34)
            {
                duree2 = 120;
            }
            return duree2;
        }
        private int BudgetEquipe()
        {
            int points = 0;
            SqlCeCommand commandv = new SqlCeCommand("SELECT masse_salariale FROM DYN_equipe WHERE id_equipe=" + id_equipe, connev);
            int budget = System.Convert.ToInt32(commandv.ExecuteScalar());
            commandv.Dispose();
            // Thresholds are checked in rising order, so the last one exceeded wins: a
            // masse_salariale of 2600000 gives 25, anything up to 1000000 gives 0, and anything
            // above 4000000 gives 45.
            if (budget > 1000000)
            {
                points = 10;
            }
            if (budget > 1500000)
            {
                points = 15;
            }
            if (budget > 2000000)
            {
                points = 20;
            }
            if (budget > 2500000)
            {
                points = 25;
            }
            if (budget > 3000000)
            {
                points = 30;
            }
            if (budget > 3500000)
            {
                points = 35;
            }
            if (budget > 4000000)
            {
                points = 45;
            }
            return points;
        }
        private long Salaire()
        {
            long JoueurSalaire = 0;
            int AugmentJour = 0;
            // AugmentJour depends on the game date: 15 June to 15 July gives 2000, 16 July to 1
            // August gives 1100, 2 to 15 August gives 600, 16 to 30 August gives 300, and any
            // other date gives 0.
            if (frmSaisiesBoutons.aujourdhui.Day >= 15 && frmSaisiesBoutons.aujourdhui.Month == 6 || frmSaisiesBoutons.aujourdhui.Day <= 15 && frmSaisiesBoutons.aujourdhui.Month == 7)
                AugmentJour = 2000;
            else if (frmSaisiesBoutons.aujourdhui.Day >= 16 && frmSaisiesBoutons.aujourdhui.Month == 7 || frmSaisiesBoutons.aujourdhui.Day <= 1 && frmSaisiesBoutons.aujourdhui.Month == 8)
                AugmentJour = 1100;
            else if (frmSaisiesBoutons.aujourdhui.Day >= 2 && frmSaisiesBoutons.aujourdhui.Month == 8 && frmSaisiesBoutons.aujourdhui.Day <= 15)
                AugmentJour = 600;
            else if (frmSaisiesBoutons.aujourdhui.Day >= 16 && frmSaisiesBoutons.aujourdhui.Month == 8 && frmSaisiesBoutons.aujourdhui.Day <= 30)
                AugmentJour = 300;
            SqlCeCommand commandv = new SqlCeCommand("SELECT joueur_valeur FROM DYN_joueur WHERE joueur_id=" + id_joueur, connev);
            long valeurj = System.Convert.ToInt64(commandv.ExecuteScalar());
            // The expected monthly wage is the player value divided by 13 (integer division on the
            // long), then by 12, plus AugmentJour: a value of 1560000 gives 120000, then 10000.
            float salaireF = valeurj / 13;
            salaireF = salaireF / 12;
            salaireF += AugmentJour;
            // salaireD is how far the offered salaire is above that expectation. The cubic turns
            // it into points: an offer exactly on target gives 78.801, rounded to 79, and an offer
            // 2000 below gives about -153.
            float salaireD = salaire - salaireF;
            double di = (-4.0E-12 * salaireD * salaireD * salaireD) + (0.00000007 * salaireD * salaireD) + (0.1159 * salaireD) + 78.801;
            di=Math.Round(di,0);
            JoueurSalaire = System.Convert.ToInt64(di);
            // A result under -40 sets refus to 2, but the negative points are still returned and
            // added to the total.
            if (di < -40.0)
            {
                refus = 2;
            }
            return JoueurSalaire;
        }

    }
}
