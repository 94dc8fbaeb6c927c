/*
 * Xamarin.Forms page with no logic of its own; its paired XAML defines all content.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MathTools.Pages {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class MatrixDeterminantPage : ContentPage {
        public MatrixDeterminantPage () {
            InitializeComponent();
        }
    }
}
