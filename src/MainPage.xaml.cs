/*
 * Home page of the app: four buttons each push a tool page onto the navigation stack, and the
 * ad-free button opens an external store listing.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace MathTools
{
    [DesignTimeVisible(true)]
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();

            // Each click builds a new page instance, and the push is not awaited.
            Factors.Clicked += (s, e) => { Navigation.PushAsync(new FactorPage()); };
            Primes.Clicked += (s, e) => { Navigation.PushAsync(new PrimesPage()); };
            Numbers.Clicked += (s, e) => { Navigation.PushAsync(new NumbersPage()); };
            Random.Clicked += (s, e) => { Navigation.PushAsync(new RandomPage()); };

            AdFree.Clicked += AdFree_Clicked;
        }

        private void AdFree_Clicked(object sender, EventArgs e)
        {
            // This leaves the app for an outside store page.
            Device.OpenUri(new Uri("https://play.google.com/store/apps/details?id=com.selnerel.mathtools"));
        }
    }
}
