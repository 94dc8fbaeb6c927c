/*
 * Code-behind for a content page whose layout is built from its paired XAML by
 * InitializeComponent.
 */
using MathTools.Styles;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MathTools.Pages
{
    public partial class AdvancedCalculatorPage : ContentPage
    {
        public AdvancedCalculatorPage()
        {
            InitializeComponent();
        }
    }
}
