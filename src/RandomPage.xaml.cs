/*
 * Code-behind for a page that picks a random integer between two numbers typed into two entries.
 * Typing in either entry clears the shown result and caps that entry at nine characters. The
 * button parses both texts, orders them, and either shows an error or writes a random value from
 * the inclusive range. The page moves focus to the first entry when it appears and again two
 * seconds after it is built.
 */
using System;
using System.Threading.Tasks;
using MarcTron.Plugin.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MathTools.Controls;
using MathTools.MathFunctions;

namespace MathTools
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RandomPage : ContentPage
    {
        /// <summary>
        /// Last accepted text of the first entry, restored when an edit makes it longer than nine
        /// characters.
        /// </summary>
        private string number1 = "";
        private string number2 = "";

        public RandomPage()
        {
            InitializeComponent();
            myAds.AdsId = "YOUR_ADMOB_BANNER_ID";

            GenerateNumber.Clicked += ButtonClicked;

            FirstRandomEntry.TextChanged += DeleteAnswer;
            SecondRandomEntry.TextChanged += DeleteAnswer;

            FirstRandomEntry.TextChanged += UpdateNumber1;
            SecondRandomEntry.TextChanged += UpdateNumber2;

            RedrawPage();
        }

        /// <summary>
        /// Runs without being awaited by the constructor. After two seconds it hides and re-shows
        /// the Page element, then focuses the first entry.
        /// </summary>
        private async void RedrawPage()
        {
            await Task.Delay(2000);
            Page.IsVisible = false;
            Page.IsVisible = true;
            FirstRandomEntry.Focus();
        }
        public void UpdateNumber1(object sender, EventArgs e)
        {
            // Writing the old text back raises TextChanged again. That second pass is nine
            // characters or fewer, so it stores the restored text and stops.
            if (FirstRandomEntry.Text.Length > 9)
            {
                FirstRandomEntry.Text = number1;
                return;
            }
            number1 = FirstRandomEntry.Text;
        }
        public void UpdateNumber2(object sender, EventArgs e)
        {
            if (SecondRandomEntry.Text.Length > 9)
            {
                SecondRandomEntry.Text = number2;
                return;
            }
            number2 = SecondRandomEntry.Text;
        }
        public void DeleteAnswer(object sender, EventArgs e)
        {
            RandomNumberLabel.Text = string.Empty;
        }
        private void InvalidInput()
        {
            RandomNumberLabel.Text = "Enter Integers";
        }
        public void ButtonClicked(object sender, EventArgs e)
        {
            string Number1 = FirstRandomEntry.Text;
            string Number2 = SecondRandomEntry.Text;

            int Num1 = Numbers.toInt(Number1);
            int Num2 = Numbers.toInt(Number2);

            // Swaps the texts with the numbers so each later check still pairs a number with its
            // own text. For example, entries 9 and 4 become Num1 = 4 and Num2 = 9.
            if (Num1 > Num2)
            {
                int tempOne = Num1;
                string tempTwo = Number1;
                Num1 = Num2;
                Num2 = tempOne;
                Number1 = Number2;
                Number2 = tempTwo;
            }


            if (Number1 == null || Number2 == null)
            {
                InvalidInput();
            }

            else if (Num1 == -1 && String.Compare(Number1, "-1", true) != 0)
            {
                InvalidInput();
            }
            else if (Num2 == -1 && String.Compare(Number2, "-1", true) != 0)
            {
                InvalidInput();
            }

            else if (Num1 == -2 && String.Compare(Number1, "-2", true) != 0)
            {
                InvalidInput();
            }
            else if (Num2 == -2 && String.Compare(Number2, "-2", true) != 0)
            {
                InvalidInput();
            }
            else
            {
                // Next excludes its upper bound, so the + 1 makes Num2 reachable. For 4 and 9,
                // results run from 4 through 9.
                RandomNumberLabel.Text = new Random().Next(Num1, Num2 + 1).ToString();
            }
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            FirstRandomEntry.Focus();
        }
    }
}
