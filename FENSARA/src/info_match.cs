namespace FENSARA
{
    /// <summary>
    /// The match in play as the time-out screen (TempsMort) reads it: the score and clock of the match engine
    /// (Score) and its two teams, T[0] home and T[1] away, whose players' Fatigue and Mental the engine plays with.
    /// </summary>
    public class info_match
    {
        public score Score;
        public equipe_match[] T;

        public info_match(score s, equipe_match[] t)
        {
            Score = s;
            T = t;
        }
    }
}
