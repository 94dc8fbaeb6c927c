/*
 * Code-behind for a page that prime-factorizes a number typed into an entry and lists the factors.
 * Typing caps the text at 18 characters and clears any shown answer. The button converts the text,
 * factorizes it with PrimesAndFactors, and binds the result to ListOfPrimeFactors. ToDisplay
 * groups repeated primes into "p^k" strings in primeFactorsStrings, which the caller then assigns
 * as the list's items source.
 */
using MathTools.Controls;
using MathTools.MathFunctions;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MathTools.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrimeFactorizationPage : ContentPage
    {
        /// <summary>
        /// Last accepted entry text, restored when an edit goes over the length limit.
        /// </summary>
        string number = "";
        public string[] primeFactorsStrings;

        public PrimeFactorizationPage()
        {
            InitializeComponent();
            myAds.AdsId = "ca-app-pub-0000000000000000/0000000000";


            PrimeFactorsButton.Clicked += ButtonClicked;
            NumberToPrimeFactorize.TextChanged += UpdateNumber;

            NumberToPrimeFactorize.TextChanged += DeleteAnswer;
            RedrawPage();
        }
        async void RedrawPage()
        {
            // Waits two seconds, then hides and reshows the Page element and focuses the entry.
            await System.Threading.Tasks.Task.Delay(2000);
            Page.IsVisible = false;
            Page.IsVisible = true;
            NumberToPrimeFactorize.Focus();
        }

        public void UpdateNumber(object sender, EventArgs e)
        {
            // Any text of 18 characters or fewer is an integer below the ulong maximum of about
            // 1.8e19. Setting Text here raises TextChanged again, and that second call stores the
            // restored text.
            if (NumberToPrimeFactorize.Text.Length > 18)
            {
                NumberToPrimeFactorize.Text = number;
            }
            else
            {
                number = NumberToPrimeFactorize.Text;
            }
        }

        public void DeleteAnswer(object sender, EventArgs e)
        {
            primeFactorsStrings = new string[0];
            ListOfPrimeFactors.ItemsSource = primeFactorsStrings;
        }
        /// <summary>
        /// Equal primes must sit next to each other, because the array is sized by the distinct
        /// count. For example, [2,2,2,3,5,5] gives "2^3", "3", "5^2".
        /// </summary>
        public void ToDisplay(List<ulong> primeFactors)
        {
            if (primeFactors.Count == 0)
            {
                primeFactorsStrings = new string[0];
                return;
            }
            // One output string per distinct prime.
            int numberOfPrimeFactorsDistinct = primeFactors.Distinct().Count();

            primeFactorsStrings = new string[numberOfPrimeFactorsDistinct];

            int index = 0;
            int length = 0;
            ulong current = primeFactors[0];
            foreach (ulong primeFactor in primeFactors)
            {
                if (primeFactor != current)
                {
                    // A run of length 1 needs no reset, since the new prime's first occurrence
                    // already counts as 1.
                    if (length == 1)
                    {
                        primeFactorsStrings[index] = current.ToString();
                    }
                    else
                    {
                        primeFactorsStrings[index] = current.ToString() + "^" + length.ToString();
                        length = 1;
                    }
                    current = primeFactor;
                    index++;
                }
                else
                {
                    length++;
                }
            }
            // Writes the final run, which the loop never closes.
            if (length == 1)
            {
                primeFactorsStrings[index] = current.ToString();
            }
            else
            {
                primeFactorsStrings[index] = current.ToString() + "^" + length.ToString();
            }
        }
        void InvalidInput()
        {
            // Shows the message as two list rows.
            primeFactorsStrings = new string[2];
            primeFactorsStrings[0] = "Enter a Positive";
            primeFactorsStrings[1] = "Integer";
            ListOfPrimeFactors.ItemsSource = primeFactorsStrings;
            return;
        }
        public void ButtonClicked(object sender, EventArgs e)
        {
            ulong n = Numbers.toULong(NumberToPrimeFactorize.Text);
            // n is unsigned, so this test only catches zero.
            if (n < 1)
            {
                InvalidInput();
                return;
            }
            List<ulong> primeFactors = PrimesAndFactors.PrimeFactorizeEfficiently(n);
            if (primeFactors.Count > 0)
            {
                ToDisplay(primeFactors);
                ListOfPrimeFactors.ItemsSource = primeFactorsStrings;
            }
            else
            {
                primeFactorsStrings = new string[0];
                ListOfPrimeFactors.ItemsSource = primeFactorsStrings;
            }
            return;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            NumberToPrimeFactorize.Focus();
        }
    }
}
