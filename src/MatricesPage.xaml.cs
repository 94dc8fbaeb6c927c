/*
 * Shows a menu whose three buttons each open a matrix tool by pushing a newly built page onto the
 * navigation stack.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MathTools.Pages;

namespace MathTools
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MatricesPage : ContentPage
    {
        public MatricesPage()
        {
            InitializeComponent();

            // Handlers are attached only after InitializeComponent, because that call creates the
            // named buttons.
            MatrixMultiplication.Clicked += (s, e) =>
            {
                // Each click builds a new page instance, and the push is not awaited.
                Navigation.PushAsync(new MatrixMultiplicationSelectionPage());
            };

            MatrixInverse.Clicked += (s, e) =>
            {
                Navigation.PushAsync(new MatrixInversePage());
            };

            MatrixDeterminant.Clicked += (s, e) =>
            {
                Navigation.PushAsync(new MatrixDeterminantPage());
            };


        }
    }
}
