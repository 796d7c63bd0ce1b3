/*
 * Wraps the Sydelio reward-video call so that a completed ad runs the caller's callback and then
 * counts the ad on the player's info.
 */
using Sydelio;
using Sydelio.Common;
using System;

public class AdsModify
{
    public static void ShowRewardVideo(string position, Action onAdCompleted = null, Action onSkipOrFailed = null)
    {
        Action action = () => 
        {
            if (onAdCompleted != null) onAdCompleted();

            MonoService<GameData>.Instance.PlayerInfo.AddWatchedAds();
        };
        
        // The skip or failed callback is passed on unwrapped, so only completed ads are counted.
        Ads.ShowRewardVideo(position, action, onSkipOrFailed, 0f, 0.05f);
    }
}
