// Stand-in for the ad plug-in's rewarded videos: no ad network is here, so no video ever loads,
// showing one does nothing, and none of the events is raised.
using System;
using Plugin.MtAdmob;

namespace MarcTron.Plugin
{
    public static class CrossMTAdmob
    {
        public static MTAdmob Current { get; } = new MTAdmob();
    }

    public class MTEventArgs : EventArgs
    {
    }
}

namespace Plugin.MtAdmob
{
    public class MTAdmob
    {
#pragma warning disable CS0067 // no ad network: the events are never raised
        public event EventHandler<MarcTron.Plugin.MTEventArgs> OnRewarded;
        public event EventHandler OnRewardedVideoAdClosed;
        public event EventHandler<MarcTron.Plugin.MTEventArgs> OnRewardedVideoAdFailedToLoad;
#pragma warning restore CS0067

        public bool IsRewardedVideoLoaded() => false;

        public void LoadRewardedVideo(string adUnitId)
        {
        }

        public void ShowRewardedVideo()
        {
        }
    }
}
