using System;
using System.Linq;
using System.Threading;
using Phone;
using Xamarin.Forms;
using Xunit;

// Application.Current and PrimesAndFactors hold static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MathTools.Tests
{
    /// <summary>
    /// Drives the stand-in phone's Screen as a person would: taps, typing, reading.
    /// </summary>
    static class PhoneSteps
    {
        public static Screen Start(params string[] commands)
        {
            return new Screen().RunAll(commands);
        }

        public static Screen RunAll(this Screen screen, params string[] commands)
        {
            foreach (var command in commands)
                screen.Run(command);
            return screen;
        }

        public static string Text(this Screen screen, string label)
        {
            return screen.Find<Label>(label).Text;
        }

        public static string[] Items(this Screen screen, string list)
        {
            return screen.Find<ListView>(list).ItemsSource.Cast<object>().Select(item => item.ToString()).ToArray();
        }

        /// <summary>
        /// Waits for work that a page runs on another thread, such as the prime searches.
        /// </summary>
        public static void WaitFor(this Screen screen, Func<bool> done)
        {
            for (var until = DateTime.Now.AddSeconds(60); !done(); Thread.Sleep(20))
                Assert.True(DateTime.Now < until, "timed out on:\n" + screen.Render());
        }
    }
}
