/*
 * xUnit tests that drive the app through Phone.Screen using the same commands a user would type.
 * They check the start page, its named buttons and navigation to FactorPage and back. They also
 * check what the ad-free and pro buttons print, which Printed captures from the console.
 */
using System;
using System.IO;
using System.Linq;
using MathTools.Pages;
using Xamarin.Forms;
using Xunit;

namespace MathTools.Tests
{
    public class AppTests
    {
        [Fact]
        public void StartShowsTheMainPageInANavigationPage()
        {
            var screen = PhoneSteps.Start();

            var navigation = Assert.IsType<NavigationPage>(screen.App.MainPage);
            Assert.IsType<MainPage>(navigation.CurrentPage);
            Assert.Equal("Math Tools", screen.Page.Title);
            // Elements lists buttons in the order of the visual tree, so this assertion checks
            // their order on screen as well as their names.
            Assert.Equal(new[] { "Factors", "Primes", "Numbers", "Random", "AdFree" },
                screen.Elements().Where(e => e.Element is Button).Select(e => e.Name));

            screen.Run("tap Factors");
            Assert.IsType<FactorPage>(screen.Page);
            screen.Run("back");
            Assert.IsType<MainPage>(screen.Page);
        }

        [Fact]
        public void PurchaseAdFreeOpensTheStoreListing()
        {
            Assert.Equal("open https://play.google.com/store/apps/details?id=com.selnerel.mathtools",
                Printed(PhoneSteps.Start(), "tap AdFree"));
        }

        [Fact]
        public void ProFeaturePageWatchDoesNothingWithoutAnAdAndPurchaseOpensTheStore()
        {
            var screen = PhoneSteps.Start();
            screen.App.MainPage.Navigation.PushAsync(new ProAccessFeaturePage());

            // With no rewarded video loaded, tapping Watch prints nothing and the page stays where
            // it is.
            Assert.Equal("", Printed(screen, "tap Watch"));
            Assert.IsType<ProAccessFeaturePage>(screen.Page);
            Assert.StartsWith("open https://play.google.com/store/apps/", Printed(screen, "tap Pro"));
        }

        /// <summary>
        /// Console.Out is swapped for a StringWriter only while the command runs. The finally block
        /// puts it back even if Run throws, and Trim drops the newline that WriteLine adds.
        /// </summary>
        static string Printed(Phone.Screen screen, string command)
        {
            var printed = new StringWriter();
            var console = Console.Out;
            Console.SetOut(printed);
            try
            {
                screen.Run(command);
            }
            finally
            {
                Console.SetOut(console);
            }
            return printed.ToString().Trim();
        }
    }
}
