namespace TelreVex.MagicBakery
{
    public class ScoreManager
    {
        private static ScoreManager _instance;

        public static ScoreManager Instance
        {
            get { return _instance ?? (_instance = new ScoreManager()); }
        }

        public int scoreInCurrentLevel;
        public StarSystem starSystem = new StarSystem();
    }

    public class StarSystem
    {
        /// <summary>
        /// How many of the level's star scores the score in the level reaches.
        /// </summary>
        public int GetCountStars()
        {
            return MatchManager.Instance.levelConfig.starsScore.FindAll(s => ScoreManager.Instance.scoreInCurrentLevel >= s).Count;
        }
    }
}
