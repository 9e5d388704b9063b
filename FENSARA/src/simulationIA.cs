/*
 * Simulates one basketball match possession by possession. It loads each team's fit players from
 * DYN_joueur, best average first, with the first five on court. Starting Fatigue is lowered by
 * stored fatigue, and known systems are attached from frmSaisiesBoutons.SystemesMemoire. Each
 * JouerPossession picks a shooter and an action, from a system scenario or from player attributes,
 * runs the clock through Avancer, and settles the play in Attaquer. Quarter ends go through
 * FinirQuart, which sets Score.MatchFin. Score and the T arrays, which substitutions reorder, hold
 * all match state; MAJResultat plays on to the end and writes the result, player statistics,
 * fatigue and standings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

namespace FENSARA
{
    /// <summary>
    /// A player during a match: his match attributes, Fatigue (100 = fresh, 0 = exhausted), Mental (1..100),
    /// his time on court and his figures (Statistiques).
    /// </summary>
    public class joueur_match
    {
        public int Id;
        public string Nom = "";
        public double Moyenne;
        /// <summary>
        /// These values are read through Attribut, so they lie on 0..100 (five times the stored
        /// 1..20). Taille is kept raw and is used as Taille / 10 in rebounding.
        /// </summary>
        public int Tir3, Tir2, TirInterieur, Penetration, Passe, Dribble, LancerFranc, RebondDef, RebondOff, Contre, Interception, DefenseExt, DefenseInt, Endurance, CreationShoot, Taille;
        /// <summary>Aptitudes meneur, arrière, ailier, intérieur, pivot.</summary>
        public int[] Aptitude = new int[5];
        /// <summary>
        /// ChargerEquipe lowers this start value by stored fatigue, with a floor of 30. It drops
        /// while the player is on court and rises while he sits, both in Avancer.
        /// </summary>
        public int Fatigue = 100;
        /// <summary>
        /// Attaquer adds (Mental - 50) * 0.001 to shot success, so the default of 50 has no effect.
        /// </summary>
        public int Mental = 50;
        /// <summary>Time on court in milliseconds.</summary>
        public int TempsJeu;
        /// <summary>1 once the player has reached the match's foul limit: he plays no further.</summary>
        public int Exclu;
        public Statistiques Stat = new Statistiques();
        /// <summary>
        /// These are remainders carried between Avancer calls, so short possessions still add up. A
        /// fatigue point is lost for every 6,000,000 of duration × (200 - Endurance), and a rest
        /// point is gained for every 40,000 ms on the bench.
        /// </summary>
        public int CumulFatigue, CumulRepos;
    }

    /// <summary>
    /// A team during a match: its NbJoueurs players in j, the five on court being j[0..4].
    /// </summary>
    public class equipe_match
    {
        public int Id;
        public int NbJoueurs;
        /// <summary>
        /// Changer swaps entries, so a player's index changes during the match. Slots 0 to 4 are on
        /// court and the rest are the bench.
        /// </summary>
        public joueur_match[] j;
        /// <summary>
        /// ChargerEquipe fills this only with systems that have at least one scenario, so
        /// JouerPossession can always draw one.
        /// </summary>
        public List<Systèmes> Systemes = new List<Systèmes>();
    }

    /// <summary>
    /// The match engine: simulates one match of DYN_calendrier between the two teams' fit players, possession by
    /// possession, from their attributes, fatigue, mental and fouls, keeping the score and play-by-play in Score.
    /// The AI path builds it and calls MAJResultat, which plays the match to its end and saves it; the manager's
    /// live match calls JouerPossession from its timer, then MAJResultat.
    /// </summary>
    public class simulationIA
    {
        public score Score = new score();
        /// <summary>T[0] home, T[1] away.</summary>
        public equipe_match[] T = new equipe_match[2];
        /// <summary>
        /// Every random decision of the match comes from this one generator, seeded in the
        /// constructor.
        /// </summary>
        private Random hasard;
        /// <summary>TempsEcoule at which the current quarter ends.</summary>
        private int FinQuart;
        /// <summary>
        /// One extra period lasts 300,000 ms, which is 5 minutes.
        /// </summary>
        private const int Prolongation = 300000;
        /// <summary>The match's day (DYN_calendrier.date).</summary>
        private DateTime DateMatch;

        /// <summary>
        /// quart_temps is the quarter length in minutes, and faute_max is the personal foul count
        /// that sends a player off.
        /// </summary>
        public simulationIA(int id_match, SqlCeConnection connev, int quart_temps, int faute_max)
        {
            // Adding the match id gives matches built within the same clock tick different draws.
            hasard = new Random((int)DateTime.Now.Ticks + id_match);
            Score.MatchId = id_match;
            Score.FauteMax = faute_max;
            // Minutes become milliseconds. For example, 10 gives 600,000 per quarter and a
            // MatchTime of 2,400,000.
            Score.QuartTempsTime = quart_temps * 60000;
            Score.QuartTempsMax = Score.QuartTempsTime;
            Score.MatchTime = 4 * Score.QuartTempsTime;
            // The first quarter ends after one quarter's length; FinirQuart pushes this forward
            // each time.
            FinQuart = Score.QuartTempsTime;
            try
            {
                IDbCommand cmd = new SqlCeCommand("SELECT date, equipe_home, equipe_away, competition_id, pays_id, coupe FROM DYN_calendrier WHERE match_id=@m", connev);
                cmd.Parameters.Add(new SqlCeParameter("@m", id_match));
                IDataReader reader = cmd.ExecuteReader();
                // If the calendar has no row for this match, T stays null. JouerPossession then
                // returns false, and MAJResultat saves nothing.
                while (reader.Read())
                {
                    DateMatch = Convert.ToDateTime(reader["date"]);
                    T[0] = ChargerEquipe(Convert.ToInt32(reader["equipe_home"]), connev);
                    T[1] = ChargerEquipe(Convert.ToInt32(reader["equipe_away"]), connev);
                    Score.Competitionid = Convert.ToInt32(reader["competition_id"]);
                    Score.Paysid = Convert.ToInt32(reader["pays_id"]);
                    Score.Coupe = Convert.ToInt32(reader["coupe"]);
                }
                reader.Dispose();
                cmd.Dispose();
                // Next(0, 2) excludes its upper bound, so the ball starts with side 0 or 1 at
                // random.
                Score.PossessionBalle = hasard.Next(0, 2);
            }
            catch (Exception ex)
            {
                // An exception here can leave one or both entries of T unloaded, which stops the
                // match in the same way as a missing row.
                calculs.Erreur("Probleme chargement match " + ex.Message);
            }
        }

        // The fit players of the team, best average first: the first five start.
        private equipe_match ChargerEquipe(int ide, SqlCeConnection connev)
        {
            equipe_match e = new equipe_match();
            e.Id = ide;
            List<joueur_match> Liste = new List<joueur_match>();
            // The filter and ordering match the prematch screen, so the players it shows in bold
            // are the five put in slots 0 to 4 here.
            IDbCommand cmd = new SqlCeCommand("SELECT * FROM DYN_joueur WHERE team_id=@e AND (blesse IS NULL OR blesse=0) ORDER BY moyenne DESC", connev);
            cmd.Parameters.Add(new SqlCeParameter("@e", ide));
            IDataReader r = cmd.ExecuteReader();
            while (r.Read())
            {
                joueur_match p = new joueur_match();
                p.Id = Convert.ToInt32(r["joueur_id"]);
                p.Nom = Convert.ToString(r["joueur_nom"]);
                p.Moyenne = Convert.ToDouble(r["moyenne"]);
                p.Tir3 = Attribut(r, "attribut_3_points");
                p.Tir2 = Attribut(r, "attribut_2_ponts");
                p.TirInterieur = Attribut(r, "attribut_tir_interieur");
                p.Penetration = Attribut(r, "attribut_penetration");
                p.Passe = Attribut(r, "attribut_passe");
                p.Dribble = Attribut(r, "attribut_dribble");
                p.LancerFranc = Attribut(r, "attribut_lancer_franc");
                p.RebondDef = Attribut(r, "attribut_rebond_def");
                p.RebondOff = Attribut(r, "attribut_rebond_off");
                p.Contre = Attribut(r, "attribut_contre");
                p.Interception = Attribut(r, "attribut_interception");
                p.DefenseExt = Attribut(r, "attribut_defense_ext");
                p.DefenseInt = Attribut(r, "attribut_defense_int");
                p.Endurance = Attribut(r, "attribut_endurance");
                p.CreationShoot = Attribut(r, "attribut_creation_shoot");
                p.Taille = Convert.ToInt32(r["taille"]);
                p.Aptitude[0] = Convert.ToInt32(r["aptitude_meneur"]);
                p.Aptitude[1] = Convert.ToInt32(r["aptitude_arriere"]);
                p.Aptitude[2] = Convert.ToInt32(r["aptitude_ailier"]);
                p.Aptitude[3] = Convert.ToInt32(r["aptitude_interieur"]);
                p.Aptitude[4] = Convert.ToInt32(r["aptitude_pivot"]);
                Liste.Add(p);
            }
            r.Dispose();
            // The fatigue left from training and earlier matches (DYN_joueur_fatigue) lowers the start value.
            for (int i = 0; i < Liste.Count; i++)
            {
                // The command is reused only after the reader is disposed, with its text and
                // parameters replaced for each player.
                cmd.CommandText = "SELECT SUM(combien) FROM DYN_joueur_fatigue WHERE id_joueur=@j";
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlCeParameter("@j", Liste[i].Id));
                object somme = cmd.ExecuteScalar();
                // A SUM over no rows gives DBNull, so the player keeps 100. Otherwise a sum of 20
                // gives 80, and a sum of 85 is held at the floor of 30.
                if (somme != null && somme != DBNull.Value)
                    Liste[i].Fatigue = Math.Max(30, 100 - Convert.ToInt32(somme));
            }
            // The systems the team knows whose scenarios are in memory.
            if (frmSaisiesBoutons.SystemesMemoire != null)
            {
                cmd.CommandText = "SELECT id_systeme FROM DYN_equipes_systemes WHERE id_equipe=@e";
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlCeParameter("@e", ide));
                r = cmd.ExecuteReader();
                while (r.Read())
                {
                    int ids = Convert.ToInt32(r["id_systeme"]);
                    Systèmes[] Memoire = frmSaisiesBoutons.SystemesMemoire;
                    for (int i = 0; i < Memoire.Length; i++)
                    {
                        // Each matching row adds the system again, so a system listed twice for
                        // the team is drawn twice as often.
                        if (Memoire[i] != null && Memoire[i].Id == ids && Memoire[i].NbScenario > 0)
                            e.Systemes.Add(Memoire[i]);
                    }
                }
                r.Dispose();
            }
            cmd.Dispose();
            // A team with fewer than five fit players simply has fewer players on court, because
            // EnJeu and Changements stop at NbJoueurs.
            e.j = Liste.ToArray();
            e.NbJoueurs = e.j.Length;
            return e;
        }

        // The attributes run from 1 to 20; the engine reads them on 0..100, like the aptitudes.
        private static int Attribut(IDataReader r, string colonne)
        {
            // For example, a stored 14 becomes 70.
            return 5 * Convert.ToInt32(r[colonne]);
        }

        /// <summary>
        /// Each comment is a resource string formatted with valeurs and stamped with the elapsed
        /// time, the team (-1 for quarter ends) and a duration.
        /// </summary>
        private void Commenter(int equipe, int duree, string cle, params object[] valeurs)
        {
            // Comments go into fixed-size arrays in Score; once they are full, later comments are
            // dropped without error.
            if (Score.LastCommentaire >= Score.ListeCommentaire.Length)
                return;
            Score.ListeCommentaire[Score.LastCommentaire] = string.Format(frmSaisiesBoutons.RM.GetString(cle), valeurs);
            Score.CommentaireTime[Score.LastCommentaire] = Score.TempsEcoule;
            Score.CommentaireEquipe[Score.LastCommentaire] = equipe;
            Score.CommentaireDuree[Score.LastCommentaire] = duree;
            Score.LastCommentaire++;
        }

        // The players of team t on court and still allowed to play.
        private List<joueur_match> EnJeu(int t)
        {
            List<joueur_match> l = new List<joueur_match>();
            // The k < NbJoueurs test guards small squads. A sent-off player with no replacement
            // keeps his slot but is left out, so the list can hold fewer than five.
            for (int k = 0; k < 5 && k < T[t].NbJoueurs; k++)
            {
                if (T[t].j[k].Exclu == 0)
                    l.Add(T[t].j[k]);
            }
            return l;
        }

        /// <summary>
        /// This is a weighted draw in which each weight is raised by 1, so a zero weight can still
        /// win. With weights 10, 0 and 30, the slots are 11, 1 and 31, out of 43. n in 0..10 picks
        /// the first player, 11 picks the second, and 12..42 picks the third. Callers pass a
        /// non-empty list.
        /// </summary>
        private joueur_match Tirer(List<joueur_match> l, Func<joueur_match, int> poids)
        {
            int total = 0;
            for (int i = 0; i < l.Count; i++)
                total += poids(l[i]) + 1;
            int n = hasard.Next(0, total);
            for (int i = 0; i < l.Count; i++)
            {
                n -= poids(l[i]) + 1;
                if (n < 0)
                    return l[i];
            }
            return l[l.Count - 1];
        }

        private void Marquer(int t, joueur_match p, int points)
        {
            p.Stat.Points += points;
            if (t == 0)
                Score.ScoreHome += points;
            else
                Score.ScoreAway += points;
            // One team index is added per scoring event, whether a basket or a single free throw.
            Score.EquipeReussi.Add(t);
        }

        private void LancersFrancs(int t, joueur_match p, int nombre)
        {
            for (int i = 0; i < nombre; i++)
            {
                p.Stat.LfTente++;
                // Free-throw success runs from 45 percent (attribute 0) to 90 percent (attribute
                // 100); an attribute of 70 gives 0.765.
                if (hasard.NextDouble() < 0.45 + p.LancerFranc * 0.0045)
                {
                    p.Stat.LfReussi++;
                    Marquer(t, p, 1);
                    Commenter(t, 0, "MATCH_LF_REUSSI", p.Nom);
                }
                else
                {
                    Commenter(t, 0, "MATCH_LF_RATE", p.Nom);
                }
            }
        }

        // A defensive foul: the foul limit sends the player off and a fresh team-mate comes in.
        private void Faute(int d, joueur_match def, joueur_match att)
        {
            def.Stat.Faute++;
            att.Stat.FauteProvoquee++;
            if (d == 0)
                Score.FauteHome++;
            else
                Score.FauteAway++;
            Commenter(d, 0, "MATCH_FAUTE", def.Nom);
            if (def.Stat.Faute >= Score.FauteMax)
            {
                def.Exclu = 1;
                Commenter(d, 0, "MATCH_EXCLU", def.Nom);
                // IndexOf finds the defender's current slot, because Changer moves players. With
                // no eligible bench player, he stays in the slot but EnJeu leaves him out.
                Changer(d, Array.IndexOf(T[d].j, def));
            }
        }

        // Puts the best fresh bench player (not sent off) in slot k.
        private void Changer(int t, int k)
        {
            int meilleur = -1;
            for (int i = 5; i < T[t].NbJoueurs; i++)
            {
                // The bench player with the highest Moyenne × Fatigue is chosen, and the strict
                // comparison keeps the first on ties. For example, 15 × 60 = 900 beats 12 × 70 =
                // 840.
                if (T[t].j[i].Exclu == 0 && (meilleur < 0 || T[t].j[i].Moyenne * T[t].j[i].Fatigue > T[t].j[meilleur].Moyenne * T[t].j[meilleur].Fatigue))
                    meilleur = i;
            }
            if (meilleur < 0)
                return;
            joueur_match sortant = T[t].j[k];
            // The outgoing player goes to the incoming player's bench slot. A sent-off player
            // never returns, because every selection checks Exclu.
            T[t].j[k] = T[t].j[meilleur];
            T[t].j[meilleur] = sortant;
            Commenter(t, 0, "MATCH_CHANGEMENT", T[t].j[k].Nom, sortant.Nom);
        }

        // At a dead ball, tired players on court make way for fresher ones.
        private void Changements()
        {
            for (int t = 0; t < 2; t++)
            {
                for (int k = 0; k < 5 && k < T[t].NbJoueurs; k++)
                {
                    // A player is replaced only when some bench player is more than 20 points
                    // fresher. Changer then picks by Moyenne × Fatigue, which can be a different
                    // player. For example, with a tired player at 50, bench player A (80, average
                    // 10) qualifies, but B (65, average 14, score 910) beats A's 800 and comes in.
                    if (T[t].j[k].Exclu == 0 && T[t].j[k].Fatigue < 55)
                    {
                        int frais = -1;
                        for (int i = 5; i < T[t].NbJoueurs; i++)
                        {
                            if (T[t].j[i].Exclu == 0 && T[t].j[i].Fatigue > T[t].j[k].Fatigue + 20)
                                frais = i;
                        }
                        if (frais >= 0)
                            Changer(t, k);
                    }
                }
            }
        }

        // The clock runs: players on court tire by their endurance, those on the bench rest.
        private void Avancer(int duree)
        {
            Score.TempsEcoule += duree;
            // The 24-second clock shows what remains after this possession, floored at 0. For
            // example, 9,000 ms leaves 15,000.
            Score.Horloge24 = 24000 - Math.Min(24000, duree);
            for (int t = 0; t < 2; t++)
            {
                for (int i = 0; i < T[t].NbJoueurs; i++)
                {
                    joueur_match p = T[t].j[i];
                    if (i < 5 && p.Exclu == 0)
                    {
                        p.TempsJeu += duree;
                        // With Endurance 100, this adds 100 per ms, so one point is lost per
                        // minute on court. With Endurance 0, it adds 200 per ms, so one point is
                        // lost every 30 seconds.
                        p.CumulFatigue += duree * (200 - p.Endurance);
                        while (p.CumulFatigue >= 6000000)
                        {
                            p.CumulFatigue -= 6000000;
                            if (p.Fatigue > 0)
                                p.Fatigue--;
                        }
                    }
                    else
                    {
                        // The else branch covers the bench and also sent-off players still in
                        // slots 0 to 4, so both recover one point per 40 seconds.
                        p.CumulRepos += duree;
                        while (p.CumulRepos >= 40000)
                        {
                            p.CumulRepos -= 40000;
                            if (p.Fatigue < 100)
                                p.Fatigue++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Plays one possession of the team in Score.PossessionBalle (and the quarter's end when it comes).
        /// Returns false once the match is over (Score.MatchFin = 1).
        /// </summary>
        public bool JouerPossession()
        {
            // T is null when loading failed in the constructor.
            if (Score.MatchFin == 1 || T[0] == null || T[1] == null)
                return false;
            int o = Score.PossessionBalle;
            int d = 1 - o;
            List<joueur_match> Attaque = EnJeu(o);
            List<joueur_match> Defense = EnJeu(d);
            // This is the time left in the quarter. The possession is clipped to it so the quarter
            // ends exactly at FinQuart.
            int restant = FinQuart - Score.TempsEcoule;
            // The play: one of the team's scenarios (a known system) or the players' own choice.
            joueur_match tireur = null;
            // Next excludes its upper bound, so the default possession lasts 4,000 to 18,999 ms.
            int action = 0, duree = hasard.Next(4000, 19000);
            if (Attaque.Count > 0 && T[o].Systemes.Count > 0)
            {
                Systèmes s = T[o].Systemes[hasard.Next(0, T[o].Systemes.Count)];
                // A scenario drawn for the defence of the other side's first system, when the system has one.
                int defenseAdverse = T[d].Systemes.Count > 0 ? T[d].Systemes[0].Defense : 0;
                List<int> Adaptes = new List<int>();
                for (int i = 0; i < s.NbScenario; i++)
                {
                    if (s.DefenseScenario[i] == defenseAdverse)
                        Adaptes.Add(i);
                }
                // Scenarios written for that defence are preferred. If none fits, any scenario of
                // the system can be drawn.
                int n = Adaptes.Count > 0 ? Adaptes[hasard.Next(0, Adaptes.Count)] : hasard.Next(0, s.NbScenario);
                // The scenario's position is clamped to 1..5 and then used as a 0-based index into
                // Aptitude.
                int poste = Math.Max(1, Math.Min(5, s.Tireur[n])) - 1;
                // The scenario's shooting position goes, more often than not, to the player most apt for it.
                tireur = Tirer(Attaque, p => p.Aptitude[poste]);
                // Action codes are 1 for a three-pointer, 2 for a two-pointer, 3 for an inside
                // shot and 4 for a drive. A scenario gives 4 for TypeAction 6, otherwise 1 or 2 by
                // its points, and never gives 3.
                action = s.TypeAction[n] == 6 ? 4 : (s.Points[n] == 3 ? 1 : 2);
                if (s.Duree[n] > 0)
                    duree = Math.Min(24000, s.Duree[n]);
            }
            else if (Attaque.Count > 0)
            {
                // A player's weight is CreationShoot plus his best shooting attribute, so players
                // who create and shoot well take most shots.
                tireur = Tirer(Attaque, p => p.CreationShoot + Math.Max(Math.Max(p.Tir3, p.Tir2), Math.Max(p.TirInterieur, p.Penetration)));
                // The three-point weight is cut to 60 percent. Take Tir3 70, Tir2 60, TirInterieur
                // 50 and Penetration 40: the weights are 42, 60, 50 and 40, and c runs over
                // 0..192. c < 42 gives a three, c < 102 a two, c < 152 an inside shot, and
                // anything else a drive.
                int w3 = tireur.Tir3 * 6 / 10, w2 = tireur.Tir2, wi = tireur.TirInterieur, wp = tireur.Penetration;
                int c = hasard.Next(0, w3 + w2 + wi + wp + 1);
                action = c < w3 ? 1 : (c < w3 + w2 ? 2 : (c < w3 + w2 + wi ? 3 : 4));
            }
            if (duree > restant)
                duree = restant;
            Avancer(duree);
            int garde = o;
            // A possession cut below 2 seconds by the quarter's end has no shot, and the ball
            // stays with the attacking side.
            if (tireur != null && duree >= 2000)
                garde = Attaquer(o, d, Attaque, Defense, tireur, action);
            else if (tireur == null)
                garde = d;
            Score.PossessionBalle = garde;
            // Substitutions happen only when the ball changes hands.
            if (garde != o)
                Changements();
            // The quarter closes after the possession that reaches its end, because the duration
            // was clipped to match it.
            if (Score.TempsEcoule >= FinQuart)
                FinirQuart();
            return Score.MatchFin == 0;
        }

        // Resolves the play of tireur; returns the team that has the ball afterwards.
        private int Attaquer(int o, int d, List<joueur_match> Attaque, List<joueur_match> Defense, joueur_match tireur, int action)
        {
            // The shooter faces the defender at the same index, held to the last defender. A
            // shooter at index 4 against 3 defenders meets Defense[2]. With no defenders, k is -1
            // and def is null.
            int k = Math.Min(Attaque.IndexOf(tireur), Defense.Count - 1);
            joueur_match def = k >= 0 ? Defense[k] : null;
            // Turnover: a bad pass or dribble, often stolen by the defender.
            if (hasard.NextDouble() < 0.08 + (100 - (tireur.Dribble + tireur.Passe) / 2) * 0.0008)
            {
                tireur.Stat.BallePerdue++;
                // A turnover is a steal in 40 to 90 percent of cases, depending on Interception.
                if (def != null && hasard.NextDouble() < 0.4 + def.Interception / 200.0)
                {
                    def.Stat.Interception++;
                    Commenter(d, 0, "MATCH_INTERCEPTION", def.Nom, tireur.Nom);
                }
                else
                {
                    Commenter(o, 0, "MATCH_BALLE_PERDUE", tireur.Nom);
                }
                return d;
            }
            // A foul away from the shot: the ball stays, two free throws past four team fouls in the quarter.
            if (def != null && hasard.NextDouble() < 0.06)
            {
                Faute(d, def, tireur);
                // Team fouls reset in FinirQuart. From the fifth foul of the quarter on, the
                // shooter takes two free throws and the ball goes over; before that, the attacking
                // side keeps it for a new possession.
                if ((d == 0 ? Score.FauteHome : Score.FauteAway) > 4)
                {
                    LancersFrancs(o, tireur, 2);
                    return d;
                }
                return o;
            }
            int points = action == 1 ? 3 : 2;
            double reussite;
            // Outside shots (actions 1 and 2) meet DefenseExt; inside shots and drives meet
            // DefenseInt.
            int defense = def == null ? 0 : (action <= 2 ? def.DefenseExt : def.DefenseInt);
            if (action == 1)
                reussite = 0.22 + tireur.Tir3 * 0.0018;
            else if (action == 2)
                reussite = 0.30 + tireur.Tir2 * 0.0020;
            else if (action == 3)
                reussite = 0.38 + tireur.TirInterieur * 0.0022;
            else
                reussite = 0.36 + tireur.Penetration * 0.0022;
            // For example, a two-pointer with Tir2 60 starts at 0.42. DefenseExt 50 lowers it to
            // 0.36, Mental 50 adds nothing, and Fatigue 80 multiplies by 0.96 to give 0.3456.
            reussite = (reussite - defense * 0.0012 + (tireur.Mental - 50) * 0.001) * (0.8 + 0.2 * tireur.Fatigue / 100.0);
            double fauteTir = action == 1 ? 0.03 : (action == 2 ? 0.06 : (action == 3 ? 0.12 : 0.16));
            if (def != null && hasard.NextDouble() < fauteTir)
            {
                Faute(d, def, tireur);
                // A fouled shot still counts 60 percent of the time, plus one free throw.
                // Otherwise the shooter takes as many free throws as the shot was worth. The ball
                // then goes over.
                if (hasard.NextDouble() < reussite * 0.6)
                {
                    Reussir(o, Attaque, tireur, points);
                    LancersFrancs(o, tireur, 1);
                }
                else
                {
                    LancersFrancs(o, tireur, points);
                }
                return d;
            }
            tireur.Stat.TirTente++;
            if (points == 3)
                tireur.Stat.TroisPtsTente++;
            // Only inside shots and drives can be blocked, with a chance of Contre × 0.0012 (at
            // most 12 percent). A block counts as an attempt and leads to a rebound.
            if (def != null && action >= 3 && hasard.NextDouble() < def.Contre * 0.0012)
            {
                def.Stat.Contre++;
                Commenter(d, 0, "MATCH_CONTRE", def.Nom, tireur.Nom);
            }
            else if (hasard.NextDouble() < reussite)
            {
                Reussir(o, Attaque, tireur, points);
                return d;
            }
            else
            {
                Commenter(o, 0, "MATCH_TIR_RATE", tireur.Nom);
            }
            return Rebond(o, d, Attaque, Defense);
        }

        private void Reussir(int o, List<joueur_match> Attaque, joueur_match tireur, int points)
        {
            tireur.Stat.TirReussi++;
            if (points == 3)
                tireur.Stat.TroisPtsReussi++;
            Marquer(o, tireur, points);
            List<joueur_match> Passeurs = Attaque.FindAll(p => p != tireur);
            // A made basket is credited with an assist 60 percent of the time when a team-mate is
            // on court, with the passer drawn by Passe.
            if (Passeurs.Count > 0 && hasard.NextDouble() < 0.6)
            {
                joueur_match passeur = Tirer(Passeurs, p => p.Passe);
                passeur.Stat.PasseDecisive++;
                Commenter(o, 0, points == 3 ? "MATCH_PANIER_3_PASSE" : "MATCH_PANIER_2_PASSE", tireur.Nom, passeur.Nom);
            }
            else
            {
                Commenter(o, 0, points == 3 ? "MATCH_PANIER_3" : "MATCH_PANIER_2", tireur.Nom);
            }
        }

        private int Rebond(int o, int d, List<joueur_match> Attaque, List<joueur_match> Defense)
        {
            int off = 0, def = 0;
            for (int i = 0; i < Attaque.Count; i++)
                off += Attaque[i].RebondOff + Attaque[i].Taille / 10;
            for (int i = 0; i < Defense.Count; i++)
                def += Defense[i].RebondDef + Defense[i].Taille / 10;
            // The offensive rebound chance is 0.28 × (off + 1) / (def + 1), held between 0.1 and
            // 0.45. Equal sums give 0.28, while off 300 against def 400 gives about 0.21.
            double offensif = Math.Max(0.1, Math.Min(0.45, 0.28 * (off + 1) / (double)(def + 1)));
            // With no defender on court, the attacking side always takes the rebound.
            if (Defense.Count == 0 || (Attaque.Count > 0 && hasard.NextDouble() < offensif))
            {
                joueur_match p = Tirer(Attaque, x => x.RebondOff + x.Taille / 10);
                p.Stat.RebondOff++;
                Commenter(o, 0, "MATCH_REBOND_OFF", p.Nom);
                return o;
            }
            joueur_match q = Tirer(Defense, x => x.RebondDef + x.Taille / 10);
            q.Stat.RebondDef++;
            Commenter(d, 0, "MATCH_REBOND_DEF", q.Nom);
            return d;
        }

        // End of a quarter: the next one (5 minutes of extra time while the score is level after the fourth) or the end.
        private void FinirQuart()
        {
            Commenter(-1, 0, "MATCH_FIN_QUART", Score.QuartTemps, Score.ScoreHome, Score.ScoreAway);
            // The match ends after the fourth quarter, or any extra period, only if the scores
            // differ; a tie plays on.
            if (Score.QuartTemps >= 4 && Score.ScoreHome != Score.ScoreAway)
            {
                Score.MatchFin = 1;
                return;
            }
            Score.QuartTemps++;
            // Each quarter beyond the fourth is an extra period that adds 5 minutes to both the
            // quarter's end and the match length.
            if (Score.QuartTemps > 4)
            {
                FinQuart += Prolongation;
                Score.MatchTime += Prolongation;
            }
            else
            {
                FinQuart += Score.QuartTempsTime;
            }
            Score.FauteHome = 0;
            Score.FauteAway = 0;
            // The side holding the ball is swapped when the new quarter's number is even and kept
            // otherwise.
            Score.PossessionBalle = (Score.QuartTemps % 2 == 0) ? 1 - Score.PossessionBalle : Score.PossessionBalle;
            Changements();
        }

        /// <summary>
        /// Eval adds up the positive figures and subtracts missed shots, missed free throws and
        /// turnovers. For example, 20 points, 5 rebounds, 3 assists, 1 steal, 8 of 15 shots, 3 of 4
        /// free throws and 2 turnovers give 20+5+3+1-7-1-2 = 19.
        /// </summary>
        private static int Eval(Statistiques s)
        {
            return s.Points + s.RebondDef + s.RebondOff + s.PasseDecisive + s.Interception + s.Contre
                - (s.TirTente - s.TirReussi) - (s.LfTente - s.LfReussi) - s.BallePerdue;
        }

        /// <summary>
        /// Plays what is left of the match, then saves it: DYN_resultat, one DYN_stat row per player who played,
        /// the fatigue that the match left each of them (DYN_joueur_fatigue type 0, 100 less his Fatigue at the end, recovered by
        /// evenements.GestionForme), and, for a league match, the standings as SimulationPasNormale keeps them.
        /// </summary>
        public void MAJResultat(SqlCeConnection connev)
        {
            try
            {
                // This plays only the possessions left, so after a live match that has already
                // ended it returns at once.
                while (JouerPossession())
                {
                }
                if (T[0] == null || T[1] == null)
                    return;
                SqlCeCommand cmd = new SqlCeCommand("INSERT INTO DYN_resultat (id_match, home_score, away_score) VALUES(@m, @h, @a)", connev);
                cmd.Parameters.AddWithValue("@m", Score.MatchId);
                cmd.Parameters.AddWithValue("@h", Score.ScoreHome);
                cmd.Parameters.AddWithValue("@a", Score.ScoreAway);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                for (int t = 0; t < 2; t++)
                {
                    for (int i = 0; i < T[t].NbJoueurs; i++)
                    {
                        joueur_match p = T[t].j[i];
                        // Players who never took the court get neither a statistics row nor a
                        // fatigue row.
                        if (p.TempsJeu == 0)
                            continue;
                        Statistiques s = p.Stat;
                        // Minutes are rounded to the nearest whole minute: 89,999 ms gives 1 and
                        // 90,000 gives 2.
                        s.Minute = (p.TempsJeu + 30000) / 60000;
                        s.Eval = Eval(s);
                        SqlCeCommand st = new SqlCeCommand("INSERT INTO DYN_stat (match_id, joueur_id, equipe_id, minute, points, tir_tente, tir_reussi, trois_pts_tente, trois_pts_reussi, lf_tente, lf_reussi, rebond_def, rebond_off, contre, passe_decisive, interception, faute, faute_provoquee, balle_perdue, eval) "
                            + "VALUES(@m, @j, @e, @mi, @pt, @tt, @tr, @t3t, @t3r, @lt, @lr, @rd, @ro, @co, @pd, @in, @fa, @fp, @bp, @ev)", connev);
                        st.Parameters.AddWithValue("@m", Score.MatchId);
                        st.Parameters.AddWithValue("@j", p.Id);
                        st.Parameters.AddWithValue("@e", T[t].Id);
                        st.Parameters.AddWithValue("@mi", s.Minute);
                        st.Parameters.AddWithValue("@pt", s.Points);
                        st.Parameters.AddWithValue("@tt", s.TirTente);
                        st.Parameters.AddWithValue("@tr", s.TirReussi);
                        st.Parameters.AddWithValue("@t3t", s.TroisPtsTente);
                        st.Parameters.AddWithValue("@t3r", s.TroisPtsReussi);
                        st.Parameters.AddWithValue("@lt", s.LfTente);
                        st.Parameters.AddWithValue("@lr", s.LfReussi);
                        st.Parameters.AddWithValue("@rd", s.RebondDef);
                        st.Parameters.AddWithValue("@ro", s.RebondOff);
                        st.Parameters.AddWithValue("@co", s.Contre);
                        st.Parameters.AddWithValue("@pd", s.PasseDecisive);
                        st.Parameters.AddWithValue("@in", s.Interception);
                        st.Parameters.AddWithValue("@fa", s.Faute);
                        st.Parameters.AddWithValue("@fp", s.FauteProvoquee);
                        st.Parameters.AddWithValue("@bp", s.BallePerdue);
                        st.Parameters.AddWithValue("@ev", s.Eval);
                        st.ExecuteNonQuery();
                        // The same command is reused for the fatigue row, and @j still holds the
                        // player's id from the statistics insert.
                        st.CommandText = "INSERT INTO DYN_joueur_fatigue (id_joueur, type, combien, debut_jour, debut_mois, debut_annee) VALUES(@j, 0, @fat, @dj, @dm, @da)";
                        // A player who ends the match at Fatigue 72 records 28.
                        st.Parameters.AddWithValue("@fat", 100 - p.Fatigue);
                        st.Parameters.AddWithValue("@dj", DateMatch.Day);
                        st.Parameters.AddWithValue("@dm", DateMatch.Month);
                        st.Parameters.AddWithValue("@da", DateMatch.Year);
                        st.ExecuteNonQuery();
                        st.Dispose();
                    }
                }
                // Coupe 0 marks a league match; cup matches skip the standings.
                if (Score.Coupe == 0)
                {
                    // Winner: a win and 2 points; loser: a defeat and 1 point (competition 44 in DYN_classement_divisions).
                    int gagnant = Score.ScoreHome > Score.ScoreAway ? T[0].Id : T[1].Id;
                    int perdant = Score.ScoreHome > Score.ScoreAway ? T[1].Id : T[0].Id;
                    string table = Score.Competitionid == 44 ? "DYN_classement_divisions" : "DYN_classement";
                    string equipe = Score.Competitionid == 44 ? "idt" : "id_equipe";
                    string ligue = Score.Competitionid == 44 ? "idl" : "id_champ";
                    // Table and column names come only from the two fixed sets chosen above, and
                    // the values go in as parameters.
                    SqlCeCommand cl = new SqlCeCommand("UPDATE " + table + " SET victoire=victoire+1, points=points+2 WHERE " + equipe + "=@e AND " + ligue + "=@l", connev);
                    cl.Parameters.AddWithValue("@e", gagnant);
                    cl.Parameters.AddWithValue("@l", Score.Competitionid);
                    cl.ExecuteNonQuery();
                    cl.CommandText = "UPDATE " + table + " SET defaite=defaite+1, points=points+1 WHERE " + equipe + "=@e AND " + ligue + "=@l";
                    // The @e parameter at index 0 is switched to the loser; @l still holds the
                    // competition.
                    cl.Parameters[0].Value = perdant;
                    cl.ExecuteNonQuery();
                    cl.Dispose();
                }
            }
            catch (Exception ex)
            {
                calculs.Erreur("Probleme enregistrement du match " + ex.Message);
            }
        }
    }
}
