using System;
using DG.Tweening;
using Sydelio.Common.AdsEvent;
using UnityEngine.Advertisements;

namespace Sydelio.Common
{
    /// <summary>
    /// Rewarded videos through Unity Ads. Listeners hear an OnRewardVideoChanged whenever the
    /// readiness of the video is found to differ from the last one seen.
    /// </summary>
    public static class Ads
    {
        private static bool _available;

        public static bool HasRewardVideo()
        {
            var available = Advertisement.IsReady();
            if (available != _available)
            {
                _available = available;
                EventDispatcher.Dispatch(new OnRewardVideoChanged { available = available });
            }
            return available;
        }

        /// <summary>
        /// Shows the video of the placement after showDelay seconds; callbackDelay seconds after it
        /// ends, onCompleted runs when it was watched to the end and onSkipOrFailed otherwise. Both
        /// delays ignore the time scale.
        /// </summary>
        public static void ShowRewardVideo(string placement, Action onCompleted, Action onSkipOrFailed, float showDelay, float callbackDelay)
        {
            After(showDelay, () =>
            {
                if (!Advertisement.IsReady(placement))
                {
                    After(callbackDelay, onSkipOrFailed);
                    return;
                }
                Advertisement.Show(placement, new ShowOptions
                {
                    resultCallback = result =>
                    {
                        HasRewardVideo();
                        After(callbackDelay, result == ShowResult.Finished ? onCompleted : onSkipOrFailed);
                    }
                });
            });
        }

        public static void RegisterOnRewardVideoChanged(Action<OnRewardVideoChanged> listener)
        {
            EventDispatcher.AddListener(listener);
        }

        public static void UnRegisterOnRewardVideoChanged(Action<OnRewardVideoChanged> listener)
        {
            EventDispatcher.RemoveListener(listener);
        }

        private static void After(float delay, Action action)
        {
            if (action == null) return;
            if (delay > 0) DOVirtual.DelayedCall(delay, () => action());
            else action();
        }
    }
}
