/*
 * Multiplies two matrices of the sizes given to the constructor. Each matrix is built as rows of
 * numeric ClearEntries, and any edit clears the shown product. The button reads every field,
 * refuses the whole product if one field holds no number, and otherwise builds the product row by
 * row as labels in Product.
 */
using MathTools.Controls;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MathTools.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MatrixMultiplicationPage : ContentPage
    {
        /// <summary>
        /// An A×B matrix times a C×N one; MatrixMultiplicationSelectionPage keeps B equal to C.
        /// Each matrix is a column of MatrixRows, and the A×N product is shown as labels.
        /// </summary>
        public MatrixMultiplicationPage(int A, int B, int C, int N)
        {
            InitializeComponent();
            myAds.AdsId = "YOUR_ADMOB_AD_UNIT_ID";

            // The first matrix has A rows of B fields and the second has C rows of N. The loops in
            // ButtonClicked rely on B equal to C and on at least one row in the second matrix.
            AddRows(FirstMatrix, A, B);
            AddRows(SecondMatrix, C, N);
            MultiplyButton.Clicked += ButtonClicked;

            RedrawPage();
        }

        async void RedrawPage()
        {
            await Task.Delay(2000);
            Page.IsVisible = false;
            Page.IsVisible = true;
            FirstEntry().Focus();
        }

        void AddRows(StackLayout matrix, int rows, int columns)
        {
            for (int i = 0; i < rows; i++)
            {
                var row = new MatrixRow();
                for (int j = 0; j < columns; j++)
                {
                    var entry = new ClearEntry
                    {
                        TextColor = (Color)Resources["TextLight"],
                        HorizontalTextAlignment = TextAlignment.Center,
                        WidthRequest = 60,
                        FontSize = 24,
                        Keyboard = Keyboard.Numeric
                    };
                    // Any change to a cell drops the old product and the prompt, so a product on
                    // screen always matches the fields as they are.
                    entry.TextChanged += DeleteAnswer;
                    row.Cells.Add(entry);
                }
                matrix.Children.Add(row);
            }
        }

        Entry FirstEntry()
        {
            // This needs at least one row and one column in the first matrix, or the indexing
            // throws.
            return (Entry)((MatrixRow)FirstMatrix.Children[0]).Cells[0];
        }

        /// <summary>
        /// The matrix's numbers by row, with NaN where a field holds no number.
        /// </summary>
        static double[][] Read(StackLayout matrix)
        {
            // TryParse uses the current culture's number format. An empty field, and the text
            // "NaN" itself, both end up as NaN and are refused by the caller.
            return matrix.Children.Cast<MatrixRow>()
                .Select(row => row.Cells.Cast<Entry>()
                    .Select(cell => double.TryParse(cell.Text, out double value) ? value : double.NaN)
                    .ToArray())
                .ToArray();
        }

        void DeleteAnswer(object sender, EventArgs e)
        {
            Product.Children.Clear();
            Prompt.Text = "";
        }

        void ButtonClicked(object sender, EventArgs e)
        {
            // Clearing first means a refused input leaves only the prompt, not the product from
            // the previous press.
            DeleteAnswer(this, null);
            double[][] first = Read(FirstMatrix);
            double[][] second = Read(SecondMatrix);
            if (first.Concat(second).Any(row => row.Any(double.IsNaN)))
            {
                Prompt.Text = "Fill every field with a number";
                return;
            }

            foreach (double[] firstRow in first)
            {
                var row = new MatrixRow();
                // Each cell is the dot product of a row of the first matrix with column j of the
                // second. For [1 2] times the column [3; 4], that is 1·3 + 2·4 = 11.
                for (int j = 0; j < second[0].Length; j++)
                {
                    double sum = 0;
                    for (int k = 0; k < firstRow.Length; k++)
                        sum += firstRow[k] * second[k][j];
                    row.Cells.Add(new Label
                    {
                        Text = string.Format("{0:0.#######}", sum),
                        TextColor = (Color)Resources["TextLight"],
                        HorizontalTextAlignment = TextAlignment.Center,
                        WidthRequest = 60,
                        FontSize = 24
                    });
                }
                Product.Children.Add(row);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            FirstEntry().Focus();
        }
    }
}
