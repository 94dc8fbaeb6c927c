/*
 * Menu page whose two buttons each push a new calculator page, simple or advanced, onto the
 * navigation stack.
 */
using MathTools.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MathTools
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CalculatorPage : ContentPage
    {
        public CalculatorPage()
        {
            // Must run first, since it creates the XAML-named buttons that the handlers below
            // attach to.
            InitializeComponent();
            // Each click builds a fresh page instance.
            SimpleCalculator.Clicked += (s, e) => { Navigation.PushAsync(new SimpleCalculatorPage()); };
            AdvancedCalculator.Clicked += (s, e) => { Navigation.PushAsync(new AdvancedCalculatorPage()); };
        }
    }
}
