// The stand-in phone: a console program that runs the real App, prints the page on the screen
// and reads one command a line: tap NAME, type NAME TEXT, back, quit; an empty line prints the
// page again.
using System;

namespace Phone
{
    public static class Program
    {
        public static void Main()
        {
            var screen = new Screen();
            Console.Write(screen.Render());
            for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
            {
                try
                {
                    screen.Run(line.Trim());
                }
                catch (ArgumentException e)
                {
                    Console.WriteLine(e.Message);
                }
                Console.Write(screen.Render());
            }
        }
    }
}
