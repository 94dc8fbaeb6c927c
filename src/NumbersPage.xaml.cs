/*
 * Builds a menu page whose four buttons each open a new fraction or decimal tool page on the
 * navigation stack when clicked.
 */
using MathTools.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MathTools
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NumbersPage : ContentPage
    {
        public NumbersPage()
        {
            // Must run before the handlers below, because it creates the named buttons from the
            // XAML.
            InitializeComponent();

            // Each click pushes a fresh page instance.
            FractionToDecimal.Clicked += (s, e) => { Navigation.PushAsync(new FractionToDecimalPage()); };
            DecimalToFraction.Clicked += (s, e) => { Navigation.PushAsync(new DecimalToFractionPage()); };
            SimplifyFraction.Clicked += (s, e) => { Navigation.PushAsync(new FractionSimplifierPage()); };
            FractionArithmetic.Clicked += (s, e) => { Navigation.PushAsync(new FractionArithmeticPage()); };
        }
    }
}
