/*
 * Menu page whose constructor wires three XAML buttons so that each click pushes a new
 * prime-related page onto the navigation stack.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MathTools.Pages;

namespace MathTools
{
    public partial class PrimesPage : ContentPage
    {
        public PrimesPage()
        {
            // Must run first, since it creates the button fields the handlers below attach to.
            InitializeComponent();

            PrimeFactorization.Clicked +=
                (s, e) => Navigation.PushAsync(new PrimeFactorizationPage());

            nthPrime.Clicked +=
                (s, e) => Navigation.PushAsync(new nthPrimePage());

            ListnPrimes.Clicked +=
                (s, e) => Navigation.PushAsync(new ListPrimesPage());
        }
    }
}
