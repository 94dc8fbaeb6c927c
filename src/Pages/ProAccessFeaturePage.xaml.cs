/*
 * Offers a way to earn access by watching a rewarded video ad, or opens an external link for the
 * paid option. The constructor starts loading the ad and subscribes three plugin events.
 * OnRewarded sets completedVideo, and OnRewardedVideoAdClosed reads it to decide whether to store
 * the current time in Preferences and leave the page. A failed load also stores the time and
 * leaves, and both exit paths unsubscribe the handlers first.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MarcTron.Plugin.Controls;
using MarcTron.Plugin;
using Xamarin.Essentials;

namespace MathTools.Pages
{
    public partial class ProAccessFeaturePage : ContentPage
    {
        /// <summary>
        /// Set only by OnRewarded; if the ad is closed before that fires, the page stays open and
        /// another ad is loaded.
        /// </summary>
        bool completedVideo;

        public ProAccessFeaturePage()
        {
            InitializeComponent();

            completedVideo = false;

            // Requests an ad only when none is ready, so a second request is not made while one is
            // still loaded.
            if (!CrossMTAdmob.Current.IsRewardedVideoLoaded())
            {
                CrossMTAdmob.Current.LoadRewardedVideo("YOUR_REWARDED_AD_UNIT_ID");
            }

            // The plugin instance is shared, so these subscriptions outlive the page unless the
            // exit paths remove them.
            CrossMTAdmob.Current.OnRewarded += OnRewarded;
            CrossMTAdmob.Current.OnRewardedVideoAdClosed += OnRewardedVideoAdClosed;
            CrossMTAdmob.Current.OnRewardedVideoAdFailedToLoad += OnRewardedVideoAdFailedToLoad;

            // Set the Button Click events
            Pro.Clicked += Pro_Clicked;
            Watch.Clicked += Watch_Clicked;

            // Set up the Ads
            myAds.AdsId = "YOUR_BANNER_AD_UNIT_ID";
        }

        async void OnRewardedVideoAdFailedToLoad(object sender, MTEventArgs e)
        {
            System.Console.WriteLine("Failed To Load");
            DateTime saved_timestamp = DateTime.Now;
            // Uses the same key as a completed video, so a failed load stores the same kind of
            // timestamp.
            Preferences.Set("selnerel_math_tools_time_stamp", saved_timestamp);

            CrossMTAdmob.Current.OnRewarded -= OnRewarded;
            CrossMTAdmob.Current.OnRewardedVideoAdClosed -= OnRewardedVideoAdClosed;
            CrossMTAdmob.Current.OnRewardedVideoAdFailedToLoad -= OnRewardedVideoAdFailedToLoad;

            await Navigation.PopAsync();
        }

        async void OnRewardedVideoAdClosed(object sender, EventArgs e)
        {
            System.Console.WriteLine("Closed");
            if (completedVideo)
            {
                DateTime saved_timestamp = DateTime.Now;
                Preferences.Set("selnerel_math_tools_time_stamp", saved_timestamp);

                CrossMTAdmob.Current.OnRewarded -= OnRewarded;
                CrossMTAdmob.Current.OnRewardedVideoAdClosed -= OnRewardedVideoAdClosed;
                CrossMTAdmob.Current.OnRewardedVideoAdFailedToLoad -= OnRewardedVideoAdFailedToLoad;

                await Navigation.PopAsync();
            }
            else if (!CrossMTAdmob.Current.IsRewardedVideoLoaded())
            {
                CrossMTAdmob.Current.LoadRewardedVideo("YOUR_REWARDED_AD_UNIT_ID");
            }
        }

        void OnRewarded(object sender, MTEventArgs e)
        {
            System.Console.WriteLine("Yay!!!");
            completedVideo = true;
        }

        void Watch_Clicked(object sender, EventArgs e)
        {
            // If no ad has loaded yet, the tap does nothing.
            if (CrossMTAdmob.Current.IsRewardedVideoLoaded())
            {
                CrossMTAdmob.Current.ShowRewardedVideo();
            }
        }

        void Pro_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://play.google.com/store/apps/details?id=com.selnerel.mathtools"));
        }
    }
}
