using Xamarin.Forms;

namespace galtatix
{
    /// <summary>
    /// Created by the phone's platform: joins the services, then shows the Shell, which opens on
    /// the login page.
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            Startup.Init();
            MainPage = new AppShell();
        }
    }
}
