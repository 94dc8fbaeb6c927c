/*
 * Xamarin.Forms page with no code-behind logic; the constructor only loads its XAML-declared
 * layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MathTools.Pages {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class MatrixInversePage : ContentPage {
        public MatrixInversePage() {
            InitializeComponent();
        }
    }
}
