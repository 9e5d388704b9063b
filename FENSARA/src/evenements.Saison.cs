/*
 * Builds and advances a season in a SQL Server Compact database. creer_calendrier writes the
 * league round robins and the first cup round into DYN_calendrier, and queues dated rows in
 * DYN_evenement that name a function and its integer arguments. Playoffs, VainqueurSerie and
 * simuler_coupe_tour read results back, pick winners, and write the next round of matches plus the
 * event that will process it, so each stage chains into the next. The remaining methods handle
 * scout and academy reports, salary entries, stat averages, archiving, retirements, staff
 * contracts and promotion/relegation, all keyed on the shared game date
 * frmSaisiesBoutons.aujourdhui.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

namespace FENSARA
{
    //Les événements de la saison : calendrier, playoffs, coupe, rapports, fin de saison
    partial class evenements
    {
        //Crée le calendrier de la saison de chaque championnat (matchs aller et retour) et le premier tour de la coupe
        public static void creer_calendrier(SqlCeConnection connev)
        {
            // Any exception goes to calculs.Erreur; matches and events inserted before the failure
            // stay in their tables.
            try
            {
                // The season is named after the year it starts in July.
                int saison = frmSaisiesBoutons.aujourdhui.Year;
                // A game date in January–June of year Y gives season Y-1, so that calendar runs
                // from September of Y-1 to April of Y.
                if (frmSaisiesBoutons.aujourdhui.Month < 7)
                {
                    saison = saison - 1;
                }
                // League days start on a Saturday in mid-September; the regular season ends by
                // 15 April so that the playoffs end before the end-of-season jobs of June.
                DateTime debut = new DateTime(saison, 9, 15);
                // Moves forward at most six days, to the first Saturday on or after 15 September.
                while (debut.DayOfWeek != DayOfWeek.Saturday)
                {
                    debut = debut.AddDays(1);
                }
                // fin is used only to size the gap between league days; the match dates themselves
                // all come from debut plus whole multiples of that gap.
                DateTime fin = new DateTime(saison + 1, 4, 15);
                // One generator seeded from the clock ticks, truncated to int, serves every cup
                // shuffle in this call.
                Random hasard = new Random((int)DateTime.Now.Ticks);

                // Each cup (DYN_coupe) takes the teams of its country's leagues. The draw needs a
                // power of two, so the last teams of the lowest division are left out when the
                // count is not one; the kept teams are then drawn at random. Cup rounds are played
                // on Wednesdays from late October, four weeks apart.
                DateTime datecoupe = new DateTime(saison, 10, 20);
                // First cup round: the first Wednesday on or after 20 October.
                while (datecoupe.DayOfWeek != DayOfWeek.Wednesday)
                {
                    datecoupe = datecoupe.AddDays(1);
                }
                IDbCommand commandecoupes = new SqlCeCommand("SELECT id, pays_id FROM DYN_coupe ORDER BY id", connev);
                IDataReader myCoupeReader = commandecoupes.ExecuteReader();
                while (myCoupeReader.Read())
                {
                    int idcoupe = Convert.ToInt32(myCoupeReader["id"]);
                    int payscoupe = Convert.ToInt32(myCoupeReader["pays_id"]);
                    // Ordering by division and then id puts the largest division numbers last, so
                    // trimming from the end drops those teams first, highest id first within a
                    // division.
                    SqlCeCommand commandecoupe = new SqlCeCommand("SELECT DYN_equipe.id_equipe FROM DYN_equipe, DYN_championnat WHERE DYN_equipe.championnat_id=DYN_championnat.id AND DYN_championnat.championnat_pays=@pays ORDER BY DYN_championnat.division, DYN_equipe.id_equipe", connev);
                    commandecoupe.Parameters.AddWithValue("@pays", payscoupe);
                    List<int> equipescoupe = ListerEquipes(commandecoupe);
                    // A country with fewer than two teams gets no cup matches and no cup event.
                    if (equipescoupe.Count < 2)
                    {
                        continue;
                    }
                    // nbcoupe becomes the largest power of two not above the count: 20 teams give
                    // 2, 4, 8, 16, then 32 > 20 stops, so 16 are kept and 4 removed.
                    int nbcoupe = 2;
                    while (nbcoupe * 2 <= equipescoupe.Count)
                    {
                        nbcoupe = nbcoupe * 2;
                    }
                    equipescoupe.RemoveRange(nbcoupe, equipescoupe.Count - nbcoupe);
                    // Fisher–Yates shuffle: each position from the end swaps with a random index
                    // from 0 to itself.
                    for (int i = equipescoupe.Count - 1; i > 0; i--)
                    {
                        int j = hasard.Next(0, i + 1);
                        int tmp = equipescoupe[i];
                        equipescoupe[i] = equipescoupe[j];
                        equipescoupe[j] = tmp;
                    }
                    // Consecutive shuffled pairs meet, the first of each pair at home; the count
                    // is an even power of two, so i + 1 is always in range.
                    for (int i = 0; i < equipescoupe.Count; i = i + 2)
                    {
                        AjouterMatch(connev, datecoupe, equipescoupe[i], equipescoupe[i + 1], idcoupe, payscoupe, 1);
                    }
                    // The round is processed the day after it is played, with the cup id and round
                    // number 1 as arguments.
                    AjouterEvenement(connev, datecoupe.AddDays(1), "simuler_coupe_tour", idcoupe, 1, 0, 0, 0);
                }
                myCoupeReader.Dispose();

                IDbCommand commandechamp = new SqlCeCommand("SELECT id, championnat_pays FROM DYN_championnat ORDER BY id", connev);
                IDataReader myChampReader = commandechamp.ExecuteReader();
                while (myChampReader.Read())
                {
                    int idchamp = Convert.ToInt32(myChampReader["id"]);
                    int idpays = Convert.ToInt32(myChampReader["championnat_pays"]);
                    // Teams in id order; this order fixes who meets whom on each day of the round
                    // robin.
                    SqlCeCommand commandeequipes = new SqlCeCommand("SELECT id_equipe FROM DYN_equipe WHERE championnat_id=@champ ORDER BY id_equipe", connev);
                    commandeequipes.Parameters.AddWithValue("@champ", idchamp);
                    List<int> equipes = ListerEquipes(commandeequipes);
                    // Leagues with fewer than two teams get no matches, no end-of-season event and
                    // no news.
                    if (equipes.Count < 2)
                    {
                        continue;
                    }
                    // With an odd count, 0 stands for the team that rests that day.
                    if (equipes.Count % 2 == 1)
                    {
                        // 9 teams become 10 slots; whoever is paired with slot value 0 rests that
                        // day.
                        equipes.Add(0);
                    }
                    int n = equipes.Count;
                    // n slots give n-1 days per leg, doubled for the return leg: 10 slots give 18
                    // days.
                    int nbjournees = 2 * (n - 1);
                    // The days are spread up to 15 April, in whole weeks when they are a week
                    // or more apart, so that they stay on Saturdays.
                    int ecart = Math.Max(1, (fin - debut).Days / (nbjournees - 1));
                    if (ecart >= 7)
                    {
                        // Truncates to whole weeks: 12 becomes 7, 23 becomes 21. A gap under 7 is
                        // kept in days, and then days leave Saturday.
                        ecart = ecart / 7 * 7;
                    }

                    // Round robin: the first team stays, the others turn one place each day. The
                    // return leg is the same day order with home and away swapped.
                    for (int journee = 0; journee < n - 1; journee++)
                    {
                        // Slot i plays slot n-1-i: with [A,B,C,D], day 0 gives A–D and B–C.
                        for (int i = 0; i < n / 2; i++)
                        {
                            int eq1 = equipes[i];
                            int eq2 = equipes[n - 1 - i];
                            // Pairs with the rest marker produce no match.
                            if (eq1 == 0 || eq2 == 0)
                            {
                                continue;
                            }
                            // Home and away alternate by day and slot parity; the fixed team in
                            // slot 0 is at home on even days and away on odd ones.
                            if ((journee + i) % 2 == 1)
                            {
                                int tmp = eq1;
                                eq1 = eq2;
                                eq2 = tmp;
                            }
                            // First leg on day journee of the calendar.
                            AjouterMatch(connev, debut.AddDays(journee * ecart), eq1, eq2, idchamp, idpays, 0);
                            // Return leg n-1 days later with home and away swapped, so every pair
                            // meets once at each ground.
                            AjouterMatch(connev, debut.AddDays((journee + n - 1) * ecart), eq2, eq1, idchamp, idpays, 0);
                        }
                        // Rotation keeps slot 0 fixed and moves the last team to slot 1: [A,B,C,D]
                        // becomes [A,D,B,C]; over n-1 days every pair meets exactly once.
                        int dernier = equipes[n - 1];
                        equipes.RemoveAt(n - 1);
                        equipes.Insert(1, dernier);
                    }

                    // The day after the last league day, the playoffs of this league begin.
                    AjouterEvenement(connev, debut.AddDays((nbjournees - 1) * ecart + 1), "fin_saison_reguliere", idchamp, 0, 0, 0, 0);
                    // Type 4 news for the league, with no team and no title flag.
                    AjouterInfoLigue(connev, idchamp, 4, 0, 0);
                }
                myChampReader.Dispose();
            }
            catch (Exception e)
            {
                calculs.Erreur("Création du calendrier " + e.Message);
            }
        }//fin fonction créer calendrier

        //Fin de la saison régulière (tour 0) ou d'un tour de playoffs : les séries du tour suivant
        public static void Playoffs(SqlCeConnection connev, int id_champ, int tour)
        {
            // Failures are reported through calculs.Erreur; rows written before them remain.
            try
            {
                // playoff_match is the number of games per series; a missing rule row gives
                // ExecuteScalar null, which Convert.ToInt32 turns into 0 and the floor below
                // raises to 1.
                SqlCeCommand commandechamp = new SqlCeCommand("SELECT playoff_match FROM DYN_regles WHERE ligue_id=@champ", connev);
                commandechamp.Parameters.AddWithValue("@champ", id_champ);
                int nbm = Convert.ToInt32(commandechamp.ExecuteScalar());
                if (nbm < 1)
                {
                    nbm = 1;
                }
                // Reuses the command and its @champ parameter for the league's country.
                commandechamp.CommandText = "SELECT championnat_pays FROM DYN_championnat WHERE id=@champ";
                int idpays = Convert.ToInt32(commandechamp.ExecuteScalar());

                List<int> qualifies = new List<int>();
                if (tour == 0)
                {
                    // The largest power of two below the league's size qualifies, seeded so that
                    // 1 meets the last qualified team, and the two best can only meet in the final.
                    SqlCeCommand commandeclassement;
                    // League 44 takes its standings from DYN_classement_divisions, whose columns
                    // are idt and idl; every other league uses DYN_classement.
                    if (id_champ == 44)
                    {
                        commandeclassement = new SqlCeCommand("SELECT idt FROM DYN_classement_divisions WHERE idl=@champ ORDER BY points DESC, victoire DESC", connev);
                    }
                    else
                    {
                        commandeclassement = new SqlCeCommand("SELECT id_equipe FROM DYN_classement WHERE id_champ=@champ ORDER BY points DESC, victoire DESC", connev);
                    }
                    commandeclassement.Parameters.AddWithValue("@champ", id_champ);
                    List<int> classement = ListerEquipes(commandeclassement);
                    // nbq is the largest power of two strictly below the team count, at least 2:
                    // 10 teams give 8, 8 teams give 4, 3 teams give 2.
                    int nbq = 2;
                    while (nbq * 2 < classement.Count)
                    {
                        nbq = nbq * 2;
                    }
                    // With under two ranked teams no series, no news and no further event are
                    // written, so the playoff chain stops here.
                    if (classement.Count < 2)
                    {
                        return;
                    }
                    List<int> tetes = new List<int>();
                    tetes.Add(1);
                    tetes.Add(2);
                    // Each pass doubles the bracket, pairing seed s with 2k+1-s for the current
                    // size k: [1,2] → [1,4,2,3] → [1,8,4,5,2,7,3,6]; adjacent pairs always sum to
                    // k+1.
                    while (tetes.Count < nbq)
                    {
                        List<int> suivant = new List<int>();
                        for (int i = 0; i < tetes.Count; i++)
                        {
                            suivant.Add(tetes[i]);
                            suivant.Add(2 * tetes.Count + 1 - tetes[i]);
                        }
                        tetes = suivant;
                    }
                    for (int i = 0; i < tetes.Count; i++)
                    {
                        // Seed s maps to the team at rank index s-1.
                        qualifies.Add(classement[tetes[i] - 1]);
                    }
                    // Type 5 news marks the start of the playoffs.
                    AjouterInfoLigue(connev, id_champ, 5, 0, 0);
                }
                else
                {
                    // Each series of the round just ended gives its winner, in series order.
                    SqlCeCommand commandeseries = new SqlCeCommand("SELECT DISTINCT idm FROM DYN_playoff_correspondance WHERE id_championnat=@champ AND tour=@tour ORDER BY idm", connev);
                    commandeseries.Parameters.AddWithValue("@champ", id_champ);
                    commandeseries.Parameters.AddWithValue("@tour", tour);
                    IDataReader mySeriesReader = commandeseries.ExecuteReader();
                    while (mySeriesReader.Read())
                    {
                        // VainqueurSerie opens its own reader while this one is still open on the
                        // same connection.
                        qualifies.Add(VainqueurSerie(connev, id_champ, tour, Convert.ToInt32(mySeriesReader["idm"])));
                    }
                    mySeriesReader.Dispose();
                    // One winner left means the final has been decided; news type 7 with title
                    // flag 1 names the league champion.
                    if (qualifies.Count == 1)
                    {
                        // The winner of the last series is the champion.
                        AjouterInfoLigue(connev, id_champ, 7, qualifies[0], 1);
                        return;
                    }
                    // No series found for this round: nothing is scheduled.
                    if (qualifies.Count == 0)
                    {
                        return;
                    }
                }

                // League 44 plays best of seven before its fourth round, as VerifierPlay expects.
                int nouveautour = tour + 1;
                // For league 44, rounds 1 to 3 become best of seven whatever the rules table says.
                if (id_champ == 44 && nouveautour < 4)
                {
                    nbm = 7;
                }
                // A game every other day, each checked by VerifierPlay the next day; the next
                // round is made once the longest series can have ended.
                DateTime jour = frmSaisiesBoutons.aujourdhui.Date;
                // Series idm takes qualified teams 2·idm−2 and 2·idm−1, the two neighbours in
                // seeding or series order.
                for (int idm = 1; idm * 2 <= qualifies.Count; idm++)
                {
                    for (int g = 0; g < nbm; g++)
                    {
                        int home = qualifies[2 * idm - 2];
                        int away = qualifies[2 * idm - 1];
                        // The first-listed team hosts even-numbered games: in a best of seven it
                        // hosts games 1, 3, 5 and 7.
                        if (g % 2 == 1)
                        {
                            home = qualifies[2 * idm - 1];
                            away = qualifies[2 * idm - 2];
                        }
                        // Games fall on days 1, 3, 5 … after today; game g = 6 falls on day 13.
                        DateTime datematch = jour.AddDays(1 + 2 * g);
                        int idmatch = AjouterMatch(connev, datematch, home, away, id_champ, idpays, 0);
                        // Each game is linked to its league, new round and series; VainqueurSerie
                        // and the next call to Playoffs read these links back.
                        SqlCeCommand commandecorr = new SqlCeCommand("INSERT INTO DYN_playoff_correspondance (id_championnat, tour, idm, match_id, conference) VALUES (@champ, @tour, @idm, @match, 0)", connev);
                        commandecorr.Parameters.AddWithValue("@champ", id_champ);
                        commandecorr.Parameters.AddWithValue("@tour", nouveautour);
                        commandecorr.Parameters.AddWithValue("@idm", idm);
                        commandecorr.Parameters.AddWithValue("@match", idmatch);
                        commandecorr.ExecuteNonQuery();
                        // Each game is checked the following day, with league, series, round and
                        // match id as arguments.
                        AjouterEvenement(connev, datematch.AddDays(1), "verifyplayoff", id_champ, idm, nouveautour, idmatch, 0);
                    }
                }
                // Next round on day 2·nbm+1: best of seven gives day 15, one day after the check
                // of a day-13 final game.
                AjouterEvenement(connev, jour.AddDays(2 * nbm + 1), "fin_saison_reguliere", id_champ, nouveautour, 0, 0, 0);
            }
            catch (Exception e)
            {
                calculs.Erreur("Playoffs " + e.Message);
            }
        }//fin fonction playoffs

        //Le vainqueur d'une série de playoffs : le plus de victoires parmi ses matchs joués
        private static int VainqueurSerie(SqlCeConnection connev, int id_champ, int tour, int idm)
        {
            // The LEFT JOIN keeps unplayed games with null scores; ordering by date makes the
            // first row game 1.
            SqlCeCommand commandematchs = new SqlCeCommand("SELECT DYN_calendrier.equipe_home, DYN_calendrier.equipe_away, DYN_resultat.home_score, DYN_resultat.away_score FROM DYN_playoff_correspondance INNER JOIN DYN_calendrier ON DYN_calendrier.match_id=DYN_playoff_correspondance.match_id LEFT JOIN DYN_resultat ON DYN_resultat.id_match=DYN_calendrier.match_id WHERE DYN_playoff_correspondance.id_championnat=@champ AND DYN_playoff_correspondance.tour=@tour AND DYN_playoff_correspondance.idm=@idm ORDER BY DYN_calendrier.date", connev);
            commandematchs.Parameters.AddWithValue("@champ", id_champ);
            commandematchs.Parameters.AddWithValue("@tour", tour);
            commandematchs.Parameters.AddWithValue("@idm", idm);
            IDataReader myMatchReader = commandematchs.ExecuteReader();
            int[] equipe = new int[2];
            int[] gain = new int[2];
            int cpt = 0;
            while (myMatchReader.Read())
            {
                // The first game's home team is the first-listed team of the series, the one that
                // hosts the odd-numbered games.
                if (cpt == 0)
                {
                    equipe[0] = Convert.ToInt32(myMatchReader["equipe_home"]);
                    equipe[1] = Convert.ToInt32(myMatchReader["equipe_away"]);
                }
                cpt++;
                // Column 2 is home_score; an unplayed game is counted in cpt but gives no win.
                if (myMatchReader.IsDBNull(2))
                {
                    continue;
                }
                // As in VerifierPlay, anything but a home win goes to the away team.
                int gagnant = Convert.ToInt32(myMatchReader["equipe_away"]);
                if (Convert.ToInt32(myMatchReader["home_score"]) > Convert.ToInt32(myMatchReader["away_score"]))
                {
                    gagnant = Convert.ToInt32(myMatchReader["equipe_home"]);
                }
                // Any winner other than equipe[0] is credited to the other team.
                if (gagnant == equipe[0])
                {
                    gain[0]++;
                }
                else
                {
                    gain[1]++;
                }
            }
            myMatchReader.Dispose();
            // A level series goes to the better seed, the home team of its first game.
            if (gain[1] > gain[0])
            {
                return equipe[1];
            }
            return equipe[0];
        }//fin fonction vainqueur série

        //Les vainqueurs d'un tour de coupe se rencontrent au tour suivant, jusqu'à la finale
        public static void simuler_coupe_tour(SqlCeConnection connev, int tour)
        {
            // Failures go to calculs.Erreur; next-round matches already inserted remain.
            try
            {
                // Every cup with unarchived matches in this round is handled, whatever cup id the
                // triggering event carried.
                SqlCeCommand commandecoupes = new SqlCeCommand("SELECT DISTINCT competition_id FROM DYN_calendrier WHERE coupe=@tour AND archives=0", connev);
                commandecoupes.Parameters.AddWithValue("@tour", tour);
                IDataReader myCoupeReader = commandecoupes.ExecuteReader();
                while (myCoupeReader.Read())
                {
                    int idcoupe = Convert.ToInt32(myCoupeReader["competition_id"]);
                    // A round already drawn is not drawn twice.
                    SqlCeCommand commandesuivant = new SqlCeCommand("SELECT COUNT(*) FROM DYN_calendrier WHERE coupe=@tour AND competition_id=@coupe AND archives=0", connev);
                    commandesuivant.Parameters.AddWithValue("@tour", tour + 1);
                    commandesuivant.Parameters.AddWithValue("@coupe", idcoupe);
                    // A second call for the same round therefore adds no duplicate matches or
                    // events.
                    if (Convert.ToInt32(commandesuivant.ExecuteScalar()) > 0)
                    {
                        continue;
                    }

                    // match_id is assigned in increasing order by AjouterMatch, so winners come
                    // out in draw order and bracket neighbours meet.
                    SqlCeCommand commandematchs = new SqlCeCommand("SELECT DYN_calendrier.match_id, equipe_home, equipe_away, pays_id, DYN_calendrier.date, home_score, away_score FROM DYN_calendrier LEFT JOIN DYN_resultat ON DYN_resultat.id_match=DYN_calendrier.match_id WHERE coupe=@tour AND competition_id=@coupe AND archives=0 ORDER BY DYN_calendrier.match_id", connev);
                    commandematchs.Parameters.AddWithValue("@tour", tour);
                    commandematchs.Parameters.AddWithValue("@coupe", idcoupe);
                    IDataReader myMatchReader = commandematchs.ExecuteReader();
                    List<int> vainqueurs = new List<int>();
                    DateTime datetour = DateTime.MinValue;
                    int idpays = 0;
                    while (myMatchReader.Read())
                    {
                        // Date and country are taken from the last row read; every match of a
                        // round written here shares both.
                        datetour = Convert.ToDateTime(myMatchReader["date"]);
                        idpays = Convert.ToInt32(myMatchReader["pays_id"]);
                        // As in VerifierPlay, anything but a home win goes to the away team; a match
                        // without a result sends its home team on.
                        int gagnant = Convert.ToInt32(myMatchReader["equipe_home"]);
                        // Column 5 is home_score; a draw goes to the away team.
                        if (!myMatchReader.IsDBNull(5) && Convert.ToInt32(myMatchReader["away_score"]) >= Convert.ToInt32(myMatchReader["home_score"]))
                        {
                            gagnant = Convert.ToInt32(myMatchReader["equipe_away"]);
                        }
                        vainqueurs.Add(gagnant);
                    }
                    myMatchReader.Dispose();

                    // A single match in the round is the final.
                    if (vainqueurs.Count == 1)
                    {
                        // The final's winner takes the cup; the news goes to its league.
                        SqlCeCommand commandeligue = new SqlCeCommand("SELECT championnat_id FROM DYN_equipe WHERE id_equipe=@equipe", connev);
                        commandeligue.Parameters.AddWithValue("@equipe", vainqueurs[0]);
                        AjouterInfoLigue(connev, Convert.ToInt32(commandeligue.ExecuteScalar()), 7, vainqueurs[0], 2);
                        continue;
                    }
                    // The next round is 28 days later, on the same weekday.
                    DateTime datesuivant = datetour.Date.AddDays(28);
                    // The i + 1 guard leaves an odd last winner without a match.
                    for (int i = 0; i + 1 < vainqueurs.Count; i = i + 2)
                    {
                        AjouterMatch(connev, datesuivant, vainqueurs[i], vainqueurs[i + 1], idcoupe, idpays, tour + 1);
                    }
                    // The new round is processed the day after it is played.
                    AjouterEvenement(connev, datesuivant.AddDays(1), "simuler_coupe_tour", idcoupe, tour + 1, 0, 0, 0);
                }
                myCoupeReader.Dispose();
            }
            catch (Exception e)
            {
                calculs.Erreur("Tour de coupe " + e.Message);
            }
        }//fin fonction tour de coupe

        //Un recruteur commence l'observation d'un joueur pour quelques jours
        public static void Nouveau_rapport_observation(SqlCeConnection connev, int idj, int jours)
        {
            try
            {
                // Observations last at least one day.
                if (jours < 1)
                {
                    jours = 1;
                }
                // The end-of-observation event carries the player id and the length, which
                // Fin_Rapport_observation receives.
                AjouterEvenement(connev, frmSaisiesBoutons.aujourdhui.Date.AddDays(jours), "Fin_Rapport_observation", idj, jours, 0, 0, 0);
                // Message type 30, linked to the player; the template gets the player's name and
                // the number of days.
                gestion_contrats.EnvoyerMessage(connev, "EMAIL_RECRUTEUR", "SUJET_OBSERVATION", String.Format(frmSaisiesBoutons.RM.GetString("MESSAGE_OBSERVATION"), gestion_contrats.NomJoueur(connev, idj), jours), 30, idj, 0);
            }
            catch (Exception e)
            {
                calculs.Erreur("Nouveau rapport observation " + e.Message);
            }
        }//fin fonction nouveau rapport

        //A la fin de l'observation, le rapport du recruteur arrive par message
        public static void Fin_Rapport_observation(SqlCeConnection connev, int idj, int jours)
        {
            try
            {
                SqlCeCommand commandejoueur = new SqlCeCommand("SELECT joueur_prenom, joueur_nom, age, moyenne, joueur_valeur FROM DYN_joueur WHERE joueur_id=@idj", connev);
                commandejoueur.Parameters.AddWithValue("@idj", idj);
                IDataReader myJoueurReader = commandejoueur.ExecuteReader();
                // One message per matching row; an unknown player id sends nothing.
                while (myJoueurReader.Read())
                {
                    // Template arguments: full name, days, age, average rounded to one decimal,
                    // and value as a 64-bit integer.
                    string rapport = String.Format(frmSaisiesBoutons.RM.GetString("MESSAGE_RAPPORT_OBSERVATION"), Convert.ToString(myJoueurReader["joueur_prenom"]) + " " + Convert.ToString(myJoueurReader["joueur_nom"]), jours, Convert.ToInt32(myJoueurReader["age"]), Math.Round(Convert.ToDouble(myJoueurReader["moyenne"]), 1), Convert.ToInt64(myJoueurReader["joueur_valeur"]));
                    gestion_contrats.EnvoyerMessage(connev, "EMAIL_RECRUTEUR", "SUJET_RAPPORT_OBSERVATION", rapport, 31, idj, 0);
                }
                myJoueurReader.Dispose();
            }
            catch (Exception e)
            {
                calculs.Erreur("Fin rapport observation " + e.Message);
            }
        }//fin fonction fin rapport

        //Le rapport de fin d'année sur un espoir du centre de formation : son année, son âge et la moyenne de ses attributs
        public static void Rapport_Fin_espoir(SqlCeConnection connev, int idespoir)
        {
            try
            {
                SqlCeCommand commandeespoir = new SqlCeCommand("SELECT * FROM DYN_centre_formation2 WHERE espoir_id=@id", connev);
                commandeespoir.Parameters.AddWithValue("@id", idespoir);
                IDataReader myEspoirReader = commandeespoir.ExecuteReader();
                while (myEspoirReader.Read())
                {
                    double somme = 0;
                    int nbattributs = 0;
                    // Averages every column whose name starts with attribut_, so adding such a
                    // column changes the reported average.
                    for (int i = 0; i < myEspoirReader.FieldCount; i++)
                    {
                        if (myEspoirReader.GetName(i).StartsWith("attribut_"))
                        {
                            somme += Convert.ToDouble(myEspoirReader[i]);
                            nbattributs++;
                        }
                    }
                    // With no such column, 0.0 divided by 0 gives NaN, not an exception.
                    string rapport = String.Format(frmSaisiesBoutons.RM.GetString("MESSAGE_RAPPORT_ESPOIR"), Convert.ToString(myEspoirReader["joueur_prenom"]) + " " + Convert.ToString(myEspoirReader["joueur_nom"]), Convert.ToInt32(myEspoirReader["annee"]), Convert.ToInt32(myEspoirReader["age"]), Math.Round(somme / nbattributs, 1));
                    // Message type 32, linked to the academy prospect's id.
                    gestion_contrats.EnvoyerMessage(connev, "EMAIL_CENTRE_FORMATION", "SUJET_RAPPORT_ESPOIR", rapport, 32, idespoir, 0);
                }
                myEspoirReader.Dispose();
            }
            catch (Exception e)
            {
                calculs.Erreur("Rapport fin espoir " + e.Message);
            }
        }//fin fonction rapport espoir

        //Le 25 : le salaire du mois est versé ; FaireBanque l'a déjà retiré du budget, donc l'écriture est faite (fait=1)
        public static void VerserSalaires(SqlCeConnection connev)
        {
            try
            {
                // Uses the in-memory teams, not the database, for the team list and salary totals.
                List<memoire_equipe> GrandeEquipe = memoire_service.RechercherToutesLesEquipe();
                for (int ikj = 0; ikj < GrandeEquipe.Count; ikj++)
                {
                    // Only teams with at least one player get a ledger row.
                    if (GrandeEquipe[ikj].Listej.Count > 0)
                    {
                        SqlCeCommand commandesalaire = new SqlCeCommand("INSERT INTO DYN_banque (id_equipe, mois, annee, prix, fait) VALUES (@equipe, @mois, @annee, @prix, 1)", connev);
                        commandesalaire.Parameters.AddWithValue("@equipe", GrandeEquipe[ikj].id_equipe);
                        commandesalaire.Parameters.AddWithValue("@mois", frmSaisiesBoutons.aujourdhui.Month);
                        commandesalaire.Parameters.AddWithValue("@annee", frmSaisiesBoutons.aujourdhui.Year);
                        // The amount is the team's salary total from memory, stored negated as an
                        // expense.
                        commandesalaire.Parameters.AddWithValue("@prix", -memoire_service.RechercherSalaireParEquipe(GrandeEquipe[ikj].id_equipe));
                        commandesalaire.ExecuteNonQuery();
                    }
                    // The progress bar moves once per team, including teams without players;
                    // DoEvents lets the window repaint during the loop.
                    frmSaisiesBoutons.Avancement.Value += 1;
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            catch (Exception e)
            {
                calculs.Erreur("Verser salaires " + e.Message);
            }
        }//fin fonction verser salaires

        //Le 1er juillet : les moyennes de la saison de chaque joueur, tirées de DYN_stat
        public static void AjouterStatsMoyennes(SqlCeConnection connev)
        {
            try
            {
                // Run on 1 July, the previous calendar year is the season's start year.
                int saison = frmSaisiesBoutons.aujourdhui.Year - 1;
                SqlCeCommand commandemoyennes = new SqlCeCommand("INSERT INTO DYN_stat_moyenne (joueur_id, saison, matchs, minute, points, rebonds, passe_decisive, interception, contre, eval) " +
                    "SELECT DYN_stat.joueur_id, @saison, COUNT(*), AVG(minute), AVG(points), AVG(rebond_def+rebond_off), AVG(passe_decisive), AVG(interception), AVG(contre), AVG(eval) " +
                    "FROM DYN_stat, DYN_calendrier WHERE DYN_stat.match_id=DYN_calendrier.match_id AND DYN_calendrier.date>=@debut AND DYN_calendrier.date<@fin GROUP BY DYN_stat.joueur_id", connev);
                commandemoyennes.Parameters.AddWithValue("@saison", saison);
                // The window is 1 July to the next 1 July, upper bound excluded; it takes archived
                // and unarchived, league and cup matches alike.
                commandemoyennes.Parameters.AddWithValue("@debut", new DateTime(saison, 7, 1));
                commandemoyennes.Parameters.AddWithValue("@fin", new DateTime(saison + 1, 7, 1));
                commandemoyennes.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                calculs.Erreur("Stats moyennes " + e.Message);
            }
        }//fin fonction stats moyennes

        //Le 29 juin : les matchs de la saison passent aux archives et le calendrier ne les montre plus
        public static void ArchiverMatchs(SqlCeConnection connev)
        {
            try
            {
                // Other queries in these methods filter on archives=0, so archived matches drop
                // out of cup rounds and scheduling checks.
                IDbCommand commandearchives = new SqlCeCommand("UPDATE DYN_calendrier SET archives=1 WHERE archives=0", connev);
                commandearchives.ExecuteNonQuery();
                commandearchives.Dispose();
            }
            catch (Exception e)
            {
                calculs.Erreur("Archiver matchs " + e.Message);
            }
        }//fin fonction archiver

        //Le 15 juin : le manager apprend que les contrats du staff arrivent à leur terme
        public static void MailRenouvellementStaff(SqlCeConnection connev)
        {
            try
            {
                // Only the manager's team is checked; duree ≤ 1 matches contracts in their last
                // season.
                SqlCeCommand commandestaff = new SqlCeCommand("SELECT COUNT(*) FROM DYN_staff WHERE id_equipe=@equipe AND duree<=1", connev);
                commandestaff.Parameters.AddWithValue("@equipe", frmSaisiesBoutons.equipe_id);
                // One message however many contracts are ending.
                if (Convert.ToInt32(commandestaff.ExecuteScalar()) > 0)
                {
                    gestion_contrats.EnvoyerMessage(connev, "TITRE_DIRIGEANT", "SUJET_RENOUVELLEMENT_STAFF", frmSaisiesBoutons.RM.GetString("MESSAGE_RENOUVELLEMENT_STAFF"), 33, 0, 0);
                }
            }
            catch (Exception e)
            {
                calculs.Erreur("Mail renouvellement staff " + e.Message);
            }
        }//fin fonction mail staff

        //Le 28 juin : les joueurs âgés prennent leur retraite et quittent le jeu
        public static void Retraites(SqlCeConnection connev)
        {
            try
            {
                Random hasard = new Random((int)DateTime.Now.Ticks);
                // From 36 every player retires; at 34 and 35 one in two does.
                SqlCeCommand commandevieux = new SqlCeCommand("SELECT joueur_id, joueur_nom, age, team_id FROM DYN_joueur WHERE age>=34", connev);
                IDataReader myVieuxReader = commandevieux.ExecuteReader();
                int nb = 0;
                while (myVieuxReader.Read())
                {
                    int idj = Convert.ToInt32(myVieuxReader["joueur_id"]);
                    // Under 36, a coin flip keeps the player for another season.
                    if (Convert.ToInt32(myVieuxReader["age"]) < 36 && hasard.Next(0, 2) == 0)
                    {
                        continue;
                    }
                    // Only retirements from the manager's team send a message.
                    if (Convert.ToInt32(myVieuxReader["team_id"]) == frmSaisiesBoutons.equipe_id)
                    {
                        gestion_contrats.EnvoyerMessage(connev, "TITRE_DIRIGEANT", "SUJET_RETRAITE", String.Format(frmSaisiesBoutons.RM.GetString("MESSAGE_RETRAITE"), Convert.ToString(myVieuxReader["joueur_nom"]), Convert.ToInt32(myVieuxReader["age"])), 34, idj, 0);
                    }
                    // Each entry is a table plus its player-id column, completed by =@idj;
                    // dependent rows are deleted before the player row.
                    string[] tables = { "DYN_contrat WHERE id_joueur", "DYN_joueur_forme WHERE idj", "DYN_joueur_fatigue WHERE id_joueur", "DYN_joueur_moral WHERE id_joueur", "DYN_joueur WHERE joueur_id" };
                    for (int i = 0; i < tables.Length; i++)
                    {
                        SqlCeCommand commanderetraite = new SqlCeCommand("DELETE FROM " + tables[i] + "=@idj", connev);
                        commanderetraite.Parameters.AddWithValue("@idj", idj);
                        commanderetraite.ExecuteNonQuery();
                    }
                    nb++;
                }
                myVieuxReader.Dispose();
                // The in-memory teams and players follow the database.
                if (nb > 0)
                {
                    // Memory is reloaded only if at least one player was removed.
                    memoire_service.Charger(connev);
                }
            }
            catch (Exception e)
            {
                calculs.Erreur("Retraites " + e.Message);
            }
        }//fin fonction retraites

        //Le 28 juin : les contrats du staff qui finissent sont renouvelés, les autres ont une saison de moins
        public static void RenouvelerStaff(SqlCeConnection connev)
        {
            try
            {
                // Decrementing first and then resetting ≤ 0 to 3 turns a last-season contract (1)
                // into a fresh three-season one, while 3 becomes 2.
                IDbCommand commandestaff = new SqlCeCommand("UPDATE DYN_staff SET duree=duree-1", connev);
                commandestaff.ExecuteNonQuery();
                commandestaff.CommandText = "UPDATE DYN_staff SET duree=3 WHERE duree<=0";
                commandestaff.ExecuteNonQuery();
                commandestaff.Dispose();
            }
            catch (Exception e)
            {
                calculs.Erreur("Renouveler staff " + e.Message);
            }
        }//fin fonction renouveler staff

        //Le 28 juin : le dernier de chaque division et le premier de la division en dessous échangent leur championnat
        public static void MonteeDescente(SqlCeConnection connev)
        {
            try
            {
                // Self-join pairing each division with the next one down in the same country.
                IDbCommand commandedivisions = new SqlCeCommand("SELECT haut.id AS idhaut, bas.id AS idbas FROM DYN_championnat AS haut, DYN_championnat AS bas WHERE haut.championnat_pays=bas.championnat_pays AND bas.division=haut.division+1", connev);
                IDataReader myDivReader = commandedivisions.ExecuteReader();
                List<int[]> echanges = new List<int[]>();
                while (myDivReader.Read())
                {
                    int idhaut = Convert.ToInt32(myDivReader["idhaut"]);
                    int idbas = Convert.ToInt32(myDivReader["idbas"]);
                    // ExecuteScalar returns the first row: fewest points, then fewest wins.
                    SqlCeCommand commandedernier = new SqlCeCommand("SELECT id_equipe FROM DYN_classement WHERE id_champ=@champ ORDER BY points ASC, victoire ASC", connev);
                    commandedernier.Parameters.AddWithValue("@champ", idhaut);
                    object dernier = commandedernier.ExecuteScalar();
                    SqlCeCommand commandepremier = new SqlCeCommand("SELECT id_equipe FROM DYN_classement WHERE id_champ=@champ ORDER BY points DESC, victoire DESC", connev);
                    commandepremier.Parameters.AddWithValue("@champ", idbas);
                    object premier = commandepremier.ExecuteScalar();
                    // Both divisions need at least one ranked team; otherwise neither team moves.
                    if (dernier != null && premier != null)
                    {
                        // Codes 35 and 36 are both the message type and the choice of relegation
                        // or promotion text.
                        echanges.Add(new int[] { Convert.ToInt32(dernier), idbas, 35 });
                        echanges.Add(new int[] { Convert.ToInt32(premier), idhaut, 36 });
                    }
                }
                myDivReader.Dispose();
                // Both moves of every pair are read from the standings first, so a team that
                // goes down is not counted again in the division below.
                for (int i = 0; i < echanges.Count; i++)
                {
                    SqlCeCommand commandechange = new SqlCeCommand("UPDATE DYN_equipe SET championnat_id=@champ WHERE id_equipe=@equipe", connev);
                    commandechange.Parameters.AddWithValue("@champ", echanges[i][1]);
                    commandechange.Parameters.AddWithValue("@equipe", echanges[i][0]);
                    commandechange.ExecuteNonQuery();
                    // The in-memory team is updated with the database so later jobs see the new
                    // league.
                    memoire_service.RechercherEquipeParId(echanges[i][0]).championnat_id = echanges[i][1];
                    if (echanges[i][0] == frmSaisiesBoutons.equipe_id)
                    {
                        // Only the manager's team gets the promotion or relegation message.
                        string cle = echanges[i][2] == 35 ? "DESCENTE" : "MONTEE";
                        gestion_contrats.EnvoyerMessage(connev, "TITRE_DIRIGEANT", "SUJET_" + cle, frmSaisiesBoutons.RM.GetString("MESSAGE_" + cle), echanges[i][2], 0, 0);
                    }
                }
            }
            catch (Exception e)
            {
                calculs.Erreur("Montée descente " + e.Message);
            }
        }//fin fonction montée descente

        //Un match au calendrier ; rend son identifiant
        private static int AjouterMatch(SqlCeConnection connev, DateTime date, int home, int away, int competition, int pays, int coupe)
        {
            // The next id is the table's maximum plus one; on an empty table MAX returns DBNull
            // and the id is 1.
            IDbCommand commandeid = new SqlCeCommand("SELECT MAX(match_id) FROM DYN_calendrier", connev);
            object max = commandeid.ExecuteScalar();
            int idmatch = 1;
            if (max != null && max != DBNull.Value)
            {
                idmatch = Convert.ToInt32(max) + 1;
            }
            // coupe is 0 for league and playoff games and the round number for cup games; each new
            // match starts unarchived.
            SqlCeCommand commandematch = new SqlCeCommand("INSERT INTO DYN_calendrier (match_id, date, equipe_home, equipe_away, competition_id, pays_id, coupe, archives) VALUES (@match, @date, @home, @away, @comp, @pays, @coupe, 0)", connev);
            commandematch.Parameters.AddWithValue("@match", idmatch);
            commandematch.Parameters.AddWithValue("@date", date);
            commandematch.Parameters.AddWithValue("@home", home);
            commandematch.Parameters.AddWithValue("@away", away);
            commandematch.Parameters.AddWithValue("@comp", competition);
            commandematch.Parameters.AddWithValue("@pays", pays);
            commandematch.Parameters.AddWithValue("@coupe", coupe);
            commandematch.ExecuteNonQuery();
            return idmatch;
        }

        //Un événement daté que gerer_jour_suivant lancera ce jour-là
        internal static void AjouterEvenement(SqlCeConnection connev, DateTime jour, string fonction, int arg1, int arg2, int arg3, int arg4, int arg5)
        {
            // The date is stored as separate day, month and year columns; five arguments are used,
            // the other four are always 0.
            SqlCeCommand commandeevt = new SqlCeCommand("INSERT INTO DYN_evenement (date_jour, date_mois, date_annee, fonction, arg_id, arg_id2, arg_id3, arg_id4, arg_id5, arg_id6, arg_id7, arg_id8, arg_id9) VALUES (@jour, @mois, @annee, @fonction, @a1, @a2, @a3, @a4, @a5, 0, 0, 0, 0)", connev);
            commandeevt.Parameters.AddWithValue("@jour", jour.Day);
            commandeevt.Parameters.AddWithValue("@mois", jour.Month);
            commandeevt.Parameters.AddWithValue("@annee", jour.Year);
            commandeevt.Parameters.AddWithValue("@fonction", fonction);
            commandeevt.Parameters.AddWithValue("@a1", arg1);
            commandeevt.Parameters.AddWithValue("@a2", arg2);
            commandeevt.Parameters.AddWithValue("@a3", arg3);
            commandeevt.Parameters.AddWithValue("@a4", arg4);
            commandeevt.Parameters.AddWithValue("@a5", arg5);
            commandeevt.ExecuteNonQuery();
        }

        //Une nouvelle de la ligue (4 calendrier, 5 playoffs, 7 titre : info2 l'équipe, info3 1 championnat / 2 coupe)
        private static void AjouterInfoLigue(SqlCeConnection connev, int ligue, int type, int equipe, int titre)
        {
            // Dated with the current game date; info2 is the team and info3 the title flag, all
            // other info columns 0.
            SqlCeCommand commandeinfo = new SqlCeCommand("INSERT INTO DYN_info_ligue (ligue_id, type, date, info1, info2, info3, info4, info5, info6, info7, info8, info9) VALUES (@ligue, @type, @date, 0, @equipe, @titre, 0, 0, 0, 0, 0, 0)", connev);
            commandeinfo.Parameters.AddWithValue("@ligue", ligue);
            commandeinfo.Parameters.AddWithValue("@type", type);
            commandeinfo.Parameters.AddWithValue("@date", frmSaisiesBoutons.aujourdhui);
            commandeinfo.Parameters.AddWithValue("@equipe", equipe);
            commandeinfo.Parameters.AddWithValue("@titre", titre);
            commandeinfo.ExecuteNonQuery();
        }

        /// <summary>
        /// Reads the first column of each row as an int, in the command's order, and disposes the
        /// reader before returning the list.
        /// </summary>
        private static List<int> ListerEquipes(SqlCeCommand commande)
        {
            List<int> equipes = new List<int>();
            IDataReader myEquipeReader = commande.ExecuteReader();
            while (myEquipeReader.Read())
            {
                equipes.Add(Convert.ToInt32(myEquipeReader[0]));
            }
            myEquipeReader.Dispose();
            return equipes;
        }
    }
}
