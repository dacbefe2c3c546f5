using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using Phone;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace galtatix.Tests
{
    /// <summary>
    /// What a user does with the app on the phone platform stand-in, against a server stand-in
    /// started in-process on a free loopback port, with the device stand-in's storage in a file of
    /// its own.
    /// </summary>
    public static class UserOnPhone
    {
        public const string Email = "ana@example.com";
        public const string Password = "Secret123";
        public const string Staff = "0b6d8a52-4f1e-4d0a-9a8e-1c2f3a4b5c01";

        private static readonly Lazy<string> SharedServer = new(() => StartServer());

        public static string StartServer(params string[] options)
        {
            var app = FaceMatchServer.Server.Build(options
                .Append("--urls=http://127.0.0.1:0").Append("--Logging:LogLevel:Default=Warning").ToArray());
            app.StartAsync().Wait();
            return app.Urls.First();
        }

        /// <summary>
        /// Starts the app as the phone does; a first start has nothing stored on the device.
        /// </summary>
        public static void Start(bool firstStart = true, string server = null)
        {
            Environment.SetEnvironmentVariable("FACEMATCH_URL", server ?? SharedServer.Value);
            Environment.SetEnvironmentVariable("DEVICE_PHOTO", null);
            Environment.SetEnvironmentVariable("DEVICE_PERMISSION", null);
            Environment.SetEnvironmentVariable("DEVICE_STORAGE", Path.Combine(Path.GetTempPath(), "galtatix-storage.json"));
            if (firstStart)
            {
                File.Delete(Environment.GetEnvironmentVariable("DEVICE_STORAGE"));
            }
            Platform.Init();
            Platform.MainThread.Run(() => Platform.LoadApplication(new App()));
        }

        public static void SignIn(string email = Email, string password = Password)
        {
            Type("Email", email);
            Type("Password", password);
            Press("Login");
        }

        public static Page Page => Platform.CurrentPage;

        public static List<string> Texts => Platform.Texts(Page).ToList();

        public static List<string> Alerts => Platform.Questions.Select(q => q.Message).ToList();

        public static T Find<T>(Func<T, bool> which) where T : Element =>
            Platform.Elements(Page).OfType<T>().First(which);

        public static TService Service<TService>() => Startup.ServiceProvider.GetService<TService>();

        /// <summary>
        /// Puts the photo on the device: the camera takes it and the library gives it.
        /// </summary>
        public static void PhotoOnDevice(byte[] photo)
        {
            string file = Path.Combine(Path.GetTempPath(), "galtatix-photo");
            File.WriteAllBytes(file, photo);
            Environment.SetEnvironmentVariable("DEVICE_PHOTO", file);
        }

        /// <summary>
        /// The photo of a subject in the service stand-in's data.
        /// </summary>
        public static byte[] SubjectPhoto(int gallery, int subject) =>
            Convert.FromBase64String(JsonDocument.Parse(File.ReadAllText("data.json")).RootElement
                .GetProperty("galleries")[gallery].GetProperty("subjects")[subject].GetProperty("image").GetString());

        public static void Type(string placeholder, string text) =>
            Do(() => Find<Entry>(e => e.Placeholder == placeholder).Text = text);

        public static void Press(string button) =>
            Do(() => ((IButtonController)Find<Button>(b => b.Text == button)).SendClicked());

        /// <summary>
        /// Taps the item of the list that shows the text.
        /// </summary>
        public static void Tap(string text)
        {
            var item = Find<View>(v => v.GestureRecognizers.Count > 0 && Platform.Texts(v).Any(t => t.Trim() == text));
            Do(() => ((TapGestureRecognizer)item.GestureRecognizers[0]).SendTapped(item));
        }

        public static void PullToRefresh() => Do(() => Find<RefreshView>(_ => true).IsRefreshing = true);

        public static void OpenTab(string title) =>
            Do(() => Shell.Current.CurrentItem.CurrentItem =
                Shell.Current.CurrentItem.Items.First(section => section.Title == title));

        public static void Answer(string choice) => Platform.Questions.Last().Answer(choice);

        /// <summary>
        /// An alert or action sheet on the screen takes every touch until it is answered.
        /// </summary>
        private static void Do(Action action)
        {
            Assert.Empty(Platform.Questions);
            Platform.MainThread.Run(action);
        }
    }
}
