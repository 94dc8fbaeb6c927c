/*
 * Code-behind for a XAML page compiled at build time; its constructor only loads that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MathTools.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimplfyEquationPage : ContentPage
    {
        public SimplfyEquationPage()
        {
            InitializeComponent();
        }
    }
}
