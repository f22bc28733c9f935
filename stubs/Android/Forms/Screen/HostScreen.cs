// Stands in for the phone's display and touch screen on a console: what the host program runs after it started the app.
using System.IO;

namespace Xamarin.Forms.Platform.Android
{
    public static class HostScreen
    {
        /// <summary>Prints the screen, then runs each command line and prints the screen again, until `quit` or end of input.</summary>
        public static void RunConsole(TextReader input, TextWriter output)
        {
            Screen.QuitRequested = false;
            output.Write(Screen.Show());
            output.Flush();
            string line;
            while (!Screen.QuitRequested && (line = input.ReadLine()) != null)
            {
                output.Write(Screen.Run(line));
                output.Flush();
            }
        }
    }
}
