namespace Sydelio.Common.AdsEvent
{
    /// <summary>
    /// Dispatched when a rewarded video becomes ready or stops being ready.
    /// </summary>
    public class OnRewardVideoChanged
    {
        public bool available;
    }
}
