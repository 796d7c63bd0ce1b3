using System;

/// <summary>
/// Currency change events raised by PlayerInfo, and the event types handed to EventDispatcher
/// during play.
/// </summary>
public static class GameEvent
{
    /// <summary>Raised with the new gold total.</summary>
    public static Action<int> OnGoldChanged;
    /// <summary>Raised with the new gem total.</summary>
    public static Action<int> OnGemChanged;
    /// <summary>Raised with the new fuel and the maximum fuel.</summary>
    public static Action<int, int> OnFuelChanged;

    public class OnStartGame
    {
        /// <summary>-2 means the drone saved in GamePlayState.</summary>
        public int droneId;
    }

    public class OnStartAttack
    {
    }

    public class OnStopGame
    {
    }

    public class OnStartWave
    {
        public ModePlay modePlay;
        public WaveType waveType;
    }

    public class OnEndWave
    {
    }

    public class OnChangeDrone
    {
        public int droneId;
    }
}
