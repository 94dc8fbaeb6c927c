using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MathTools.MathFunctions;


namespace MathTools.Pages {
	
	/// <summary>
	///		Finds the nth prime number.
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class nthPrimePage : ContentPage {
		/// <summary>
		/// Whether this page is currently in view, 
		/// used to unfocus the input box when we switch back.
		/// </summary>
		bool active;

		/// <summary>
		/// The current http client for making GetString requests.
		/// </summary>
		HttpClient HttpClient;

		/// <summary>
		/// Initialize the basic page and add some input boxes.
		/// </summary>
		public nthPrimePage () {
			InitializeComponent ();
			myAds.AdsId = "YOUR_ADMOB_AD_UNIT_ID";

			// Functions to talk to the user and control it.
			nthPrimeButton.Clicked += ButtonClicked;
			// DeleteAnswer is subscribed before UpdateNumber, so every edit clears the answer
			// first.
			nthPrimeEntry.TextChanged += DeleteAnswer;
			nthPrimeEntry.TextChanged += UpdateNumber;
			nthPrimeEntry.Focused += MaybeUnfocus;

			// Functions for the app
			Cancel.Clicked += CancelClicked;
			// One client is kept and reused for every request.
			HttpClient = new HttpClient ();

			RedrawPage ();
		}

		/// <summary>
		///		Delays a moment, then toggles the visibility of the page.
		///		The first load of the app always draws the visible boxes,
		///		but not their contents, so we just draw again.
		/// </summary>
		private async void RedrawPage () {
			await Task.Delay (2000);
			Page.IsVisible = false;
			Page.IsVisible = true;
			nthPrimeEntry.Focus ();
		}

		/// <summary>
		///		Helper function to unfocus the input box when we return to this page,
		///		since this makes it so there is not a capital letter first every stinkin time.
		/// </summary>
		/// <param name="sender">The caller</param>
		/// <param name="e">The event that triggered this function</param>
		private void MaybeUnfocus (object sender, FocusEventArgs e) {
			// active is true only while a calculation runs.
			if (active) {
				nthPrimeEntry.Unfocus ();
			}
		}

		string number = "";

		/// <summary>
		///		Makes sure that the number the user input is not very long, by disallowing
		///		a new input if it would be too long.
		/// </summary>
		/// <param name="sender">Who called</param>
		/// <param name="e">The event that called this function</param>
		public void UpdateNumber (object sender, EventArgs e) { // Do not let the user enter too large of a number.
			// Reverting to the previous text fires TextChanged again. That second call passes this
			// check.
			if (nthPrimeEntry.Text.Length > 13) { // Max length (this much is supported on the server)
				nthPrimeEntry.Text = number;	
				return;
			}
			number = nthPrimeEntry.Text;
		}

		/// <summary>
		/// Allows the user to cancel their calculuation.
		/// </summary>
		/// <param name="sender">Who called</param>
		/// <param name="e">The event that triggered this function</param>
		private void CancelClicked (object sender, EventArgs e) {
			PrimesAndFactors.Cancelled = true;
		}

		/// <summary>
		///		Delete the current answer and warning messages. This is only called 
		///		when the Entry changes, meaning we know we should onnly call this
		///		on boxes that haven't been assigned.
		/// </summary>
		/// <param name="sender">Who called</param>
		/// <param name="e">The event that triggered this function, if applicable</param>
		public void DeleteAnswer (object sender, EventArgs e) {
			nthPrimeLabel.Text = string.Empty;
			InfoLabel.Text = "";
		}

		/// <summary>
		///		The input provided was some kind of bad input.
		/// </summary>
		private void InvalidInput () {
			nthPrimeLabel.Text = "Enter a Positive Integer";
		}

		/// <summary>
		///		Called when the "Find nth Prime" button is tapped.
		/// </summary>
		/// <param name="sender">The caller</param>
		/// <param name="e">A meaningless parameter</param>
		async void ButtonClicked (object sender, EventArgs e) {
			// An empty answer label is what marks the page as idle. A shown answer blocks further
			// taps until editing the entry clears it, and a cancelled run clears it so the button
			// works again.
			if (nthPrimeLabel.Text != "") {
				return; // Only allow calculate if we are not currently calculating.
			}

			nthPrimeButton.IsEnabled = false;
			active = true;

			// Cancelled is a shared static flag. It is reset before the run so an earlier cancel
			// does not stop this one, and again afterwards.
			PrimesAndFactors.Cancelled = false;
			await AssignNthPrime (nthPrimeEntry.Text, 0);
			
			nthPrimeButton.IsEnabled = true; // Allow another calculate

			active = false;
			PrimesAndFactors.Cancelled = false;
		}

		/// <summary>
		///		Calculates the nthPrime locally. This will find the first n primes
		///		and store them in a list, and then return the nth entry in the list.
		/// </summary>
		/// <param name="input">A positive integer represented as a string</param>
		private async Task CalculateLocally (string input) {
			int nInt = MathFunctions.Numbers.toInt (input);
			// The cached count is taken before the search starts, so the bar measures only newly
			// found primes.
			int startedWith = PrimesAndFactors.Primes.Count;

			// Cancel appears only when at least 50000 primes must be found beyond those already
			// cached. For example, with 10000 cached and n = 60000, the difference is 50000, so it
			// shows. UpdateProgressBar uses the same threshold.
			if (nInt - startedWith >= 50000) {
				Cancel.IsVisible = true;
			} 
			try {
				var calc = Task.Run (() => FindNPrimes (nInt));
				var bar = Task.Run (() => UpdateProgressBar (startedWith, nInt));

				await Task.WhenAll (calc, bar);

				Progress.IsVisible = false;
				Cancel.IsVisible = false;

				if (!PrimesAndFactors.Cancelled) { // Show nth Prime iff not cancelled.
					InfoLabel.Text = "";
					// The list is zero-based, so n = 1 gives the first prime. An index of zero or
					// below throws and reaches the catch.
					nthPrimeLabel.Text = PrimesAndFactors.Primes[nInt - 1].ToString ();
				} else {
					DeleteAnswer (this, null);
				}

				Progress.Progress = 0;

			} catch (Exception) {
				InfoLabel.Text = ("Something went wrong, check your input to be sure it is a positive integer.");
			}
		}

		/// <summary>
		///		Tries to retrieve the nth prime. If the input is less then such and such
		///		we calculate locally, otherwise we make a request to the server.
		/// </summary>
		/// <param name="n">The input as a string</param>
		/// <param name="tries">The number of times this function has been called</param>
		/// <returns>The request is asynchronus and will return eventually.</returns>
		private async Task AssignNthPrime (string n, int tries) {
			string entryText = nthPrimeEntry.Text;
			// Up to five digits, at most 99999, is always computed on the device.
			if (entryText.Length <= 5) { // Small inputs.
				await CalculateLocally (entryText);
				return;
			}

			BusyIndicator.IsRunning = true;

			// tries starts at 0, so four requests are made before falling back.
			if (tries > 3) {
				BusyIndicator.IsRunning = false;
				InfoLabel.Text = "Could not connect to server, calculating locally";
				// Only inputs of up to eight digits may be computed locally.
				if (entryText.Length > 8) {
					InfoLabel.Text = "Could not connect to server, number is too large to calculate locally";
					return;
				}
				await CalculateLocally (entryText);
				return;
			}

			try {
				string answer = await HttpClient.GetStringAsync ("http://primes.example:3001/nthprime?n=" + n);
				InfoLabel.Text = "";
				nthPrimeLabel.Text = answer; // We did it.
				BusyIndicator.IsRunning = false;
			} catch (Exception x) {
				Console.WriteLine (x);
				await AssignNthPrime (n, tries + 1); // Try again
			}
		}

		/// <summary>
		///		Updates the Progres bar until the correct number of primes have been found.
		/// </summary>
		/// <param name="amount">The starting number of primes</param>
		/// <param name="end">The ending number of primes</param>
		/// <returns>A meanginless boolean</returns>
		private bool UpdateProgressBar (int amount, int end) {
			if (end - amount < 50000) { // Not enough to see progress
				return false;
			}
			Device.BeginInvokeOnMainThread (() => {
				Progress.IsVisible = true;
			});
			// The loop ends when the count reaches n or the shared Cancelled flag is set.
			while (PrimesAndFactors.Primes.Count < end && !PrimesAndFactors.Cancelled) {
				Device.BeginInvokeOnMainThread (() => {
					// This runs on a pool thread, so UI changes go through the main thread. For
					// example, start 10000, end 110000 and a count of 60000 gives 0.5.
					Progress.Progress = (PrimesAndFactors.Primes.Count - amount) / 
					((double)(end - amount));
				});
			}
			return true;
		}

		/// <summary>
		///		Calls the PrimesAndFactors.ListNPrimes function, only
		///		created for the use of an async function.
		/// </summary>
		/// <param name="n">A positive int</param>
		/// <returns>the first n prime numbers.</returns>
		private List<int> FindNPrimes (int n) {
			return PrimesAndFactors.ListNPrimes (n);
		}

		/// <summary>
		///		Called when this page is navigated to, after it is asssigned to a
		///		master detail page. Opens up the keyboard, which is bad because
		///		it sometimes replaces the title with the keyboard.
		/// </summary>
		protected override void OnAppearing () { // On page entry.
			base.OnAppearing ();
			nthPrimeEntry.Focus ();
		}
	}
}
