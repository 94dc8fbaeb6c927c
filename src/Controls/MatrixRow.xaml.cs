using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MathTools.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MatrixRow : ContentView
    {
        public MatrixRow()
        {
            // Loads the view's XAML: an empty horizontal row, which its page fills with cells.
            InitializeComponent();
        }

        /// <summary>
        /// The cells of one row of a matrix, left to right.
        /// </summary>
        public IList<View> Cells => Row.Children;
    }
}
