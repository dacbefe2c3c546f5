// The start command: does the part of the phone's platform head (its main activity) with the phone
// platform stand-in: sets up the platform, creates App, and prints the page that the Shell shows.
using System;
using galtatix;

namespace Phone
{
    public static class MainActivity
    {
        public static void Main()
        {
            Platform.Init();
            Platform.MainThread.Run(() => Platform.LoadApplication(new App()));
            Console.WriteLine(string.Join(Environment.NewLine, Platform.Texts(Platform.CurrentPage)));
        }
    }
}
