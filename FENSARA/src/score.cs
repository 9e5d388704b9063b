using System.Windows.Forms;

namespace FENSARA
{
   /// <summary>
   /// Cette classe contrôle le score du match et l'écoulement du temps
   /// </summary>
    public class score
    {
        /// <summary>Determine si un temps mort a été demandé ainsi que par qu'elle equipe</summary>
        public int TempsMortDemande = -1; 
        /// <summary>Durée maximum d'un quart temps</summary>
        public int QuartTempsMax = 60000;

        public int Coupe;

        /// <summary>Id du championnat/competition dans lequel a lieu la rencontre</summary>
        public int Competitionid;
        /// <summary>
        /// Each team starts the match with two time-outs.
        /// </summary>
        public int TempsmortHome = 2;        
        public int TempsmortAway = 2;
        public int SangFroid = 1;
        /// <summary>Nombre de fautes max autorisees</summary>
        public int FauteMax = 5;
        /// <summary> Logo du championnat et/ou coupe en cours </summary>
        public PictureBox LogoChamp = null;
        /// <summary> Libelle du championnat et/ou coupe en cours </summary>
        public Label Rencontre = null;
        public string AbreChamp = "";
        /// <summary> Id du pays du championnat et/ou coupe en cours </summary>
        public int Paysid;
        /// <summary> Identifiant du match en cours</summary> 
        public int MatchId;
        public int Timer3Max; 
        /// <summary> Indique si le Timer3 est actif</summary>
        public int Timer3Encours;
        /// <summary>
        /// This stays null until an array is assigned to it.
        /// </summary>
        public timer3actions[] Timer3Ac;
        /// <summary> Indique si le ballon est parti en rebond</summary>
        public int Timer3Rebond;
        /// <summary>
        /// These three values are kept together as a set for Timer3.
        /// </summary>
        public int MemoireTimer3, MemoireTimer3t,MemoireTimer3Rang;
        /// <summary> Bilan cote home + lancer_franc cote home [ 0 = LS rate, 1 = LS reussi ]</summary>
        public string BilanHome = "";
        /// <summary> Bilan cote away + lancer_franc cote away [ 0 = LS rate, 1 = LS reussi ]</summary>
        public string BilanAway = "";
        /// <summary> Horloge du 24 secondes en milliemes de secondes </summary>
        public int Horloge24 = 24000;
        /// <summary> Temps en milliemes de seconde du match </summary>
        public int MatchTime = 2400000;
        /// <summary> Durée en milliemes de seconde du match depuis le début </summary>
        public int TempsEcoule = 0;
        /// <summary> Indique si le dialogue couvre l'action des joueurs</summary>
        public int EntreDeux = 0;
        /// <summary> Indique si le jeu doit reprendre suite a une faute/marche</summary>
        public int BalleRemiseEnJeu = 0;
        public int MemoireNbLF;
        /// <summary> Compteur des actions du match + Dernier commentaire enregistré </summary>
        public int LastCommentaire = 0;
        /// <summary>
        /// It starts at 0 alongside LastCommentaire.
        /// </summary>
        public int IncreaseCommentaire = 0;
        /// <summary> Indice du commentaire affiché a l'écran et indice du commentaire à ecrire dans la BD</summary>
        public int CommentaireId = 0;
        /// <summary>
        /// It starts at 0, like CommentaireId.
        /// </summary>
        public int CommentaireIdAffiche = 0;
        /// <summary> Tableau des commentaires a l'affichage + taille </summary> 
        public string[] ListeCommentaire = new string[10000]; 
        /// <summary>
        /// This array, CommentaireTime and CommentaireEquipe share their index with
        /// ListeCommentaire and have the same fixed size of 10000, so an index at or beyond 10000
        /// throws instead of growing the arrays.
        /// </summary>
        public int[] CommentaireDuree = new int[10000];
        /// <summary> Tableau des générations de commentaire en duree de jeu </summary>
        public int[] CommentaireTime = new int[10000];
        public int[] CommentaireEquipe = new int[10000];
        /// <summary>
        /// Quarters are counted from 1.
        /// </summary>
        public int QuartTemps=1;
        /// <summary>
        /// This is 600000 milliseconds, ten minutes per quarter, and four of them make up the
        /// 2400000 of MatchTime.
        /// </summary>
        public int QuartTempsTime = 600000;
        /// <summary> Tableau des changements par équipe // Changement[0][] = home // Changement[1][] = away</summary>
        public int[][] Changement = new int[2][];
        /// <summary>
        /// Each side's array has five entries.
        /// </summary>
        public int[] ChangementHome = new int[5];
        public int[] ChangementAway = new int[5];
        /// <summary>
        /// It has two entries, one per team, with no value set until assigned.
        /// </summary>
        public bool[] Droite = new bool[2];
       /// <summary> Indique si la durée du milieu du champ apres une montée de ballon au score ou changements de panier est terminée</summary>
        public int DureeMonteeBalle = 0;
        /// <summary> Indique si l'équipe a monté la balle en TC </summary>
        public int MonteeBalle = 0;
        /// <summary> Scenario_id des scenarios en cours</summary>
        public int EncoursScenario = 0;
        /// <summary> N° du prochain scenario </summary>
        public int FuturScenarioId = -1;
        /// <summary>
        /// It starts at -1 like FuturScenarioId.
        /// </summary>
        public int FuturScenarioSysteme = -1;
        public int ApresMonteeBalle = 0;
        public int FinScenario = 2;
        /// <summary>
        /// Both this and ChoixScenarioSysteme start at -1, matching the initial values of the
        /// future scenario fields.
        /// </summary>
        public int ChoixScenarioId = -1;
        public int ChoixScenarioSysteme = -1;

        /// <summary> Pour vérifier si le temps mort est terminé </summary>
        public int TempsMortOk;
        /// <summary> Pour vérifier si le changement est terminé </summary>
        public int ChangementOk;
        public int rate;
        /// <summary> Equipe qui monte la balle (voir MonteeBalle)</summary>
        public int MonteurBalle;
        /// <summary> Score champ: home et away </summary>
        public int ScoreHome, ScoreAway;
        /// <summary> Fautes: home et away </summary>
        public int FauteHome, FauteAway;
        /// <summary> Indique que le match et fini et le temps de le dire</summary>
        public int MatchFin;
        /// <summary> Indique l'équipe qui a la possession de la balle</summary>
        public int PossessionBalle;
        /// <summary> id de l'utilisateur du programme </summary>
        public int UserId;
        /// <summary> Liste des equipes qui ont réussi leur lancer</summary>
        public System.Collections.ArrayList EquipeReussi = new System.Collections.ArrayList();
    }
}
