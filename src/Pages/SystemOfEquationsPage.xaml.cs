/*
 * Code-behind for a XAML-compiled page; its constructor builds the markup's view and adds no
 * logic.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MathTools.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SystemOfEquationsPage : ContentPage
    {
        public SystemOfEquationsPage()
        {
            InitializeComponent();
        }
    }
}
