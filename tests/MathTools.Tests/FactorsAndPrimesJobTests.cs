/*
 * Runs the factor and prime pages end to end through the phone screen helper, starting at the main
 * page and navigating by taps. The prime searches finish on another thread, so those tests poll
 * with WaitFor instead of reading the result at once. One test breaks network access through the
 * process-wide HttpClient proxy to check that the nth-prime page still answers. Another clears the
 * shared prime cache so that a long search is still running when its Cancel control is checked.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using MathTools.MathFunctions;
using Xamarin.Forms;
using Xunit;

namespace MathTools.Tests
{
    public class FactorsAndPrimesJobTests
    {
        [Fact]
        public void PrimeFactorizationShowsPowersAndRefusesText()
        {
            var screen = PhoneSteps.Start("tap Primes", "tap PrimeFactorization", "type NumberToPrimeFactorize 360", "tap PrimeFactorsButton");
            // 360 = 2·2·2·3·3·5, so repeated primes show as powers and a lone prime shows without
            // an exponent.
            Assert.Equal(new[] { "2^3", "3^2", "5" }, screen.Items("ListOfPrimeFactors"));

            screen.Run("type NumberToPrimeFactorize abc");
            screen.Run("tap PrimeFactorsButton");
            // Non-numeric input replaces the factor list with a two-line message.
            Assert.Equal(new[] { "Enter a Positive", "Integer" }, screen.Items("ListOfPrimeFactors"));
        }

        [Fact]
        public void GreatestCommonDivisorOfTwoNumbersAndRefusesZero()
        {
            var screen = PhoneSteps.Start("tap Factors", "tap GCD", "type FirstNumber 12", "type SecondNumber 18", "tap GCDButton");
            Assert.Equal("Greatest Common Divisor", screen.Page.Title);
            Assert.Equal("6", screen.Text("GCDAnswer"));

            screen.Run("type FirstNumber 0");
            screen.Run("tap GCDButton");
            Assert.Equal("Enter Positive Integers", screen.Text("GCDAnswer"));
        }

        [Fact]
        public void ListAllFactorsShowsTheCountAndThePairsBelowIt()
        {
            var screen = PhoneSteps.Start("tap Factors", "tap ListAllFactors", "type NumberToFactorize 36", "tap FactorsButton");

            Assert.Equal("36 has 9 factors", screen.Text("NumberOfFactors"));
            // Only pairs up to the square root are listed: 36 has 9 divisors but 5 pairs, with (6,
            // 6) counted once.
            Assert.Equal(new[] { "(1, 36)", "(2, 18)", "(3, 12)", "(4, 9)", "(6, 6)" }, screen.Items("ListOfFactors"));
            // The count label and the pair list must sit in different grid rows.
            Assert.NotEqual(Grid.GetRow(screen.Find<Label>("NumberOfFactors")), Grid.GetRow(screen.Find<ListView>("ListOfFactors")));
        }

        [Fact]
        public void FindNthPrimeOnThePhone()
        {
            var screen = PhoneSteps.Start("tap Primes", "tap nthPrime", "type nthPrimeEntry 100", "tap nthPrimeButton");
            screen.WaitFor(() => screen.Text("nthPrimeLabel") == "541");
        }

        [Fact]
        public void FindNthPrimeComputesLocallyWhenTheServerCannotBeReached()
        {
            // Binding to port 0 gets a free port from the OS, and stopping the listener at once
            // leaves nothing listening there, so requests through the proxy below fail to connect.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var proxy = HttpClient.DefaultProxy;
            HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
            try
            {
                var screen = PhoneSteps.Start("tap Primes", "tap nthPrime", "type nthPrimeEntry 123456", "tap nthPrimeButton");
                screen.WaitFor(() => screen.Text("nthPrimeLabel") == "1632899");
            }
            finally
            {
                // DefaultProxy is static for the whole process, so it is restored even when the
                // wait times out.
                HttpClient.DefaultProxy = proxy;
            }
        }

        [Fact]
        public void ListNPrimesShowsCancelWhileALongSearchRuns()
        {
            var screen = PhoneSteps.Start("tap Primes", "tap ListnPrimes", "type NumberOfPrimes 10", "tap PrimesButton");
            screen.WaitFor(() => screen.Items("ListOfPrimes").Length > 0);
            Assert.Equal(new[] { "2", "3", "5", "7", "11", "13", "17", "19", "23", "29" }, screen.Items("ListOfPrimes"));

            // Primes is a static cache shared with earlier searches; clearing it makes the 60000
            // search run long enough for Cancel to be on screen when checked.
            PrimesAndFactors.Primes.Clear();
            screen.Run("type NumberOfPrimes 60000");
            screen.Run("tap PrimesButton");
            Assert.Contains(screen.Elements(), e => e.Name == "Cancel");
            screen.WaitFor(() => screen.Items("ListOfPrimes").Length == 60000);
            // Once all 60000 are listed, both the Cancel control and the progress bar are gone.
            Assert.DoesNotContain(screen.Elements(), e => e.Name == "Cancel" || e.Element is ProgressBar);
        }
    }
}
