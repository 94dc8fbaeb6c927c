/*
 * Asks for a count n and computes the first n primes on a background task through
 * PrimesAndFactors.ListNPrimes, then shows them in the list. When at least 50000 primes beyond
 * those already in the shared PrimesAndFactors.Primes list are needed, a second task polls that
 * list's count to drive a progress bar. The shared Cancelled flag, set by the Cancel button, ends
 * that polling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MathTools.MathFunctions;

namespace MathTools.Pages {
	public partial class ListPrimesPage : ContentPage {
		bool active = false;
		public ListPrimesPage () {
			InitializeComponent ();
			myAds.AdsId = "YOUR_ADMOB_AD_UNIT_ID";
			PrimesButton.Clicked += ButtonClicked;
			NumberOfPrimes.TextChanged += DeleteAnswer;
			NumberOfPrimes.TextChanged += UpdateNumber;
			NumberOfPrimes.Focused += MaybeUnfocus;
			Cancel.Clicked += CancelClicked;
			RedrawPage ();
		}

		async void RedrawPage ()
		{
			await Task.Delay (2000);
			Page.IsVisible = false;
			Page.IsVisible = true;
			NumberOfPrimes.Focus ();
		}

		void MaybeUnfocus (object sender, FocusEventArgs e)
		{
			if(active && !PrimesButton.IsEnabled)
				NumberOfPrimes.Unfocus ();
		}
		string number = "";
		public void UpdateNumber(object sender, EventArgs e)
		{
			// Keeps the entry at most five characters by restoring the last accepted text, so
			// 99999 is the largest count that can be typed.
			if (NumberOfPrimes.Text.Length >= 6)
				NumberOfPrimes.Text = number;
			else
				number = NumberOfPrimes.Text;
		}

		void CancelClicked (object sender, EventArgs e)
		{
			PrimesAndFactors.Cancelled = true;
		}

		public void DeleteAnswer(object sender, EventArgs e)
		{
			ListOfPrimes.ItemsSource = new string[0];
		}

		void InvalidInput()
		{
			var list = new List<String> ();
			list.Add ("Enter a Positive");
			list.Add ("Integer");
			ListOfPrimes.ItemsSource = list;
		}
		async void ButtonClicked (object sender, EventArgs e)
		{
			PrimesButton.IsEnabled = false;
			active = true;
			PrimesAndFactors.Cancelled = false;
			string text = NumberOfPrimes.Text;
			int n = text.toInt();
			if (n < 1) {
				InvalidInput ();
				PrimesButton.IsEnabled = true;
				active = true;
				return;
			}
			// Primes may already hold results from earlier runs; with 10000 stored and n = 70000,
			// the gap of 60000 shows Cancel and the progress bar.
			int startedWith = PrimesAndFactors.Primes.Count;

			//Take Time
			if (n - startedWith >= 50000)
				Cancel.IsVisible = true;
			Task askPrimes = Task.Run(() => FindNPrimes (n));
			Task updateProgress = Task.Run(() => UpdateProgressBar(startedWith, n));
			await Task.WhenAll (askPrimes, updateProgress);
			Progress.IsVisible = false;
			Cancel.IsVisible = false;

			if (!PrimesAndFactors.Cancelled) {
				// Take(n) is needed because the shared list can hold more than n primes from an
				// earlier larger request.
				ListOfPrimes.ItemsSource = PrimesAndFactors.Primes.Take(n);
			} else DeleteAnswer (this, null);
			Progress.Progress = 0;
			PrimesButton.IsEnabled = true;
			active = true;
			PrimesAndFactors.Cancelled = false;
		}
		bool UpdateProgressBar(int amount, int end)
		{
			if (end - amount < 50000)
				return false;
			Device.BeginInvokeOnMainThread (() => Progress.IsVisible = true);
			// Posts progress as the fraction of the gap filled; from 0 toward 100000 with 25000
			// found, it shows 0.25.
			while(PrimesAndFactors.Primes.Count < end && !PrimesAndFactors.Cancelled)
			Device.BeginInvokeOnMainThread (
					() => Progress.Progress = (PrimesAndFactors.Primes.Count - amount)/((double)(end - amount)));
			return true;
		}
		List<int> FindNPrimes(int n)
		{
			return PrimesAndFactors.ListNPrimes (n);
		}

		protected override void OnAppearing ()
		{
			base.OnAppearing ();
			NumberOfPrimes.Focus ();
		}
	}
}
