/*
 * Wires three buttons so that each tap pushes a new page instance onto the navigation stack.
 */
using MathTools.Pages;
using Xamarin.Forms;

namespace MathTools
{
    public partial class FactorPage : ContentPage
    {
        public FactorPage()
        {
            InitializeComponent();
            // Handlers are attached after InitializeComponent, which creates the named buttons.
            PrimeFactorization.Clicked += delegate
            {
                Navigation.PushAsync(new PrimeFactorizationPage());
            };
            GCD.Clicked += delegate
            {
                Navigation.PushAsync(new GCDPage());
            };
            ListAllFactors.Clicked += delegate
            {
                Navigation.PushAsync(new FindAllFactorsPage());
            };

        }
    }
}
