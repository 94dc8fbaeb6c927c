using MarcTron.Plugin.Controls;
using MathTools.Controls;
using MathTools.MathFunctions;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MathTools.Pages
{
    public partial class FindAllFactorsPage : ContentPage
    {
        public string[] factorsStrings = null;
        public FindAllFactorsPage()
        {
            InitializeComponent();
            
            myAds.AdsId = "ca-app-pub-0000000000000000/0000000000";//real banner ads
            FactorsButton.Clicked += ButtonClicked;
            NumberToFactorize.TextChanged += UpdateNumber;
            NumberToFactorize.TextChanged += DeleteAnswer;
            

            RedrawPage();
        }
        async void RedrawPage()
        {
            await System.Threading.Tasks.Task.Delay(2000);//do not edit (for advertisement to load)
            Page.IsVisible = false;
            Page.IsVisible = true;
            NumberToFactorize.Focus();
        }
        string number = "";
        public void UpdateNumber(object sender, EventArgs e)
        {
            //allows users to enter 18 characters only
            if (NumberToFactorize.Text.Length > 18)
                NumberToFactorize.Text = number;
            else
                number = NumberToFactorize.Text;
        }
        public void DeleteAnswer(object sender, EventArgs e)
        {
            /*deleted previous answer whenever the user changes the number */
            factorsStrings = new string[] { };
            ListOfFactors.ItemsSource = factorsStrings;
            NumberOfFactors.Text = string.Empty;
        }

        public void ToDisplay(List<ulong> factors)
        {
            /*shows the list of factors*/
            int b, a = factors.Count;
            NumberOfFactors.Text = factors[a - 1] + " has " + a + " factors";//the largest factor is the number itself, at the last index (a-1)
            
            /*set the size of the array to a size readable by my textcell*/
            b = 0;//beginning counter
            if (a%2==0)//if the total number of factors is an even number
                factorsStrings = new string[a / 2];
            else
                factorsStrings = new string[a / 2 + 1];
            a--;
            for (; a >= b; a--, b++)//0,n-1  
            //Each entry is a factor pair, either with identical numbers (20,20) or distinct numbers (1,20)
            {
                factorsStrings[b] = "(" + factors[b] + ", " + factors[a] + ")";
            }
        }

        private void InvalidInput()
        {
            NumberOfFactors.Text = "Enter a Positive Integer";
            factorsStrings = new string[] {};
        }
        public void ButtonClicked(object sender, EventArgs e)
        {
            ulong n = Numbers.toULong(NumberToFactorize.Text);
            if (n<1)
            {
                InvalidInput();
                return;
            }
            if (n==1)
            {
                NumberOfFactors.Text = n + " has 1 factor";
                factorsStrings = new string[1];
                factorsStrings[0] = "(1, 1)";
                ListOfFactors.ItemsSource = factorsStrings;
            }
            else if (n==2||n==3)
            {
                NumberOfFactors.Text = n + " has 2 factors";
                factorsStrings = new string[1];
                factorsStrings[0] = "(1, " + n + ")";
                ListOfFactors.ItemsSource = factorsStrings;
            }
            else
            {
                List<ulong> primeFactors = PrimesAndFactors.PrimeFactorizeEfficiently(n);
                List<ulong> factors;

                if (PrimesAndFactors.Average(primeFactors) > 7)
                    factors = PrimesAndFactors.GetFactorsFromPrimeFactors(primeFactors);
                else
                    factors = PrimesAndFactors.NaiveGetFactors(n);


                if (primeFactors.Count > 0)
                {
                    ToDisplay(factors);
                    ListOfFactors.ItemsSource = factorsStrings;
                }
                else//none, clears everything
                {
                    factorsStrings = new string[] { };
                    ListOfFactors.ItemsSource = factorsStrings;
                    NumberOfFactors.Text = string.Empty;
                }
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            NumberToFactorize.Focus();
        }
    }
}
