using Sydelio.Common;

namespace Sydelio
{
    /// <summary>
    /// The run being set up or played: mode, level, ship and drone, and the score earned in it.
    /// </summary>
    public class GamePlayState : Service<GamePlayState>
    {
        public ModePlay ModePlay;
        public TypeGame TypeGame;
        /// <summary>
        /// 0-based level index.
        /// </summary>
        public int CurrentLevelSelect;
        public bool IsTry;
        public int CurPlayerIndex;
        public int CurDroneIndex;
        public int InGameScore;

        private GamePlayState()
        {
        }

        public void AddInGameScore(int score)
        {
            InGameScore += score;
        }
    }
}
