using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MathTools.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MatrixRow : ContentView
    {
        public MatrixRow()
        {
            // Loads the view's XAML, which sets no Content, so the row starts empty.
            InitializeComponent();
        }
    }
}
