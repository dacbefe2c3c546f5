// Phone platform stand-in: plays the part of Xamarin.Forms' platform renderers, which these machines
// lack, so that the App, its Shell and its pages are created and run as on a phone. It runs the app on
// one UI thread, builds the page of each Shell content that the Shell shows, lets the pages show their
// alerts and action sheets (printed, and kept until the user answers them), and gives the texts that a
// page shows. Nothing is drawn.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    public static class Platform
    {
        public static UiThread MainThread { get; } = new UiThread();

        /// <summary>
        /// The alerts and action sheets that the app shows and the user has not answered yet.
        /// </summary>
        public static List<Question> Questions { get; } = new List<Question>();

        private static readonly object Subscriber = new object();

        /// <summary>
        /// What Forms.Init does on a phone: the platform services Xamarin.Forms asks for.
        /// </summary>
        public static void Init()
        {
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();

            MessagingCenter.Unsubscribe<Page, AlertArguments>(Subscriber, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(Subscriber, Page.ActionSheetSignalName);
            MessagingCenter.Subscribe<Page, AlertArguments>(Subscriber, Page.AlertSignalName, (page, alert) =>
                Ask(page, new Question(alert.Title, alert.Message, new[] { alert.Accept, alert.Cancel },
                    answer => alert.SetResult(answer == alert.Accept))));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(Subscriber, Page.ActionSheetSignalName, (page, sheet) =>
                Ask(page, new Question(sheet.Title, null, new[] { sheet.Destruction }.Concat(sheet.Buttons).Append(sheet.Cancel).ToArray(),
                    sheet.SetResult)));
        }

        /// <summary>
        /// What a main activity's LoadApplication does: shows the application's main page, here
        /// its Shell, and keeps the shown page built and enabled.
        /// </summary>
        public static void LoadApplication(Application application)
        {
            Questions.Clear();
            application.PageAppearing += (_, page) => page.IsPlatformEnabled = true;
            application.ModalPushing += (_, e) => e.Modal.IsPlatformEnabled = true;

            var shell = (Shell)application.MainPage;
            shell.PropertyChanged += (_, e) =>
            {
                if (e.PropertyName == nameof(Shell.CurrentState))
                {
                    ShowContent(shell);
                }
            };
            ShowContent(shell);
        }

        private static void ShowContent(Shell shell)
        {
            if (shell.CurrentItem?.CurrentItem?.CurrentItem is IShellContentController content)
            {
                content.GetOrCreateContent();
            }
        }

        /// <summary>
        /// Only the page on top is on the screen: what the pages under it ask is not shown.
        /// </summary>
        private static void Ask(Page page, Question question)
        {
            if (page != CurrentPage)
            {
                return;
            }
            Console.WriteLine($"[phone] {question}");
            Questions.Add(question);
        }

        /// <summary>
        /// The page on top: a modal page, else the Shell's current page.
        /// </summary>
        public static Page CurrentPage
        {
            get
            {
                var shell = Shell.Current;
                var modal = shell?.CurrentItem?.CurrentItem?.Navigation.ModalStack;
                return modal?.Count > 0 ? modal[modal.Count - 1] : shell?.CurrentPage;
            }
        }

        /// <summary>
        /// The texts that the element shows, one line each: the page's title, labels, entries,
        /// buttons and icons.
        /// </summary>
        public static IEnumerable<string> Texts(Element element)
        {
            return Elements(element).Select(e => e switch
            {
                Page page => $"{page.GetType().Name}: {page.Title}",
                Label label => $"  {label.Text}",
                Entry entry => $"  [{entry.Placeholder}] " +
                               (entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text),
                Button button => $"  <{button.Text}>",
                Image { IsVisible: true, Source: FontImageSource icon } => $"  ({icon.Glyph})",
                _ => null
            }).Where(text => text != null);
        }

        /// <summary>
        /// The element and all that it holds, in order; the views of a collection's items are built
        /// from its item template as a renderer does, or its empty view is shown.
        /// </summary>
        public static IEnumerable<Element> Elements(Element element)
        {
            IEnumerable<Element> children = ((IElementController)element).LogicalChildren;
            if (element is ItemsView collection)
            {
                var items = (collection.ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>()).Select(item =>
                {
                    var view = (View)collection.ItemTemplate.CreateContent();
                    view.BindingContext = item;
                    view.Parent = collection;
                    return view;
                }).ToList();
                children = children.Concat(items.Count > 0 ? items : new[] { collection.EmptyView as View });
            }

            return new[] { element }.Concat(children.Where(child => child != null).SelectMany(Elements));
        }
    }

    /// <summary>
    /// An alert or an action sheet that waits for the user's answer, one of its choices.
    /// </summary>
    public sealed class Question
    {
        private readonly Action<string> _answer;

        public string Title { get; }
        public string Message { get; }
        public IReadOnlyList<string> Choices { get; }

        public Question(string title, string message, IReadOnlyList<string> choices, Action<string> answer)
        {
            Title = title;
            Message = message;
            Choices = choices.Where(choice => choice != null).ToList();
            _answer = answer;
        }

        public void Answer(string choice)
        {
            Platform.Questions.Remove(this);
            Platform.MainThread.Run(() => _answer(choice));
        }

        public override string ToString() => $"{Title}: {Message} [{string.Join(" | ", Choices)}]";
    }

    /// <summary>
    /// The phone's one UI thread: Run does the user's action on the calling thread and then
    /// everything that the app posts back to it, until the app waits for nothing but the user.
    /// </summary>
    public sealed class UiThread : SynchronizationContext
    {
        private static readonly TimeSpan Patience = TimeSpan.FromSeconds(30);

        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private int _operations;

        public override void Post(SendOrPostCallback d, object state) => _queue.Add(() => d(state));

        // Async void methods, such as the commands and the click handlers, count as operations.
        public override void OperationStarted() => Interlocked.Increment(ref _operations);

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref _operations);
            _queue.Add(() => { });
        }

        public void Run(Action action)
        {
            var previous = Current;
            SetSynchronizationContext(this);
            try
            {
                action();
                while (true)
                {
                    bool waitsForUser = Platform.Questions.Count > 0;
                    if (_queue.Count == 0 && (_operations == 0 || waitsForUser))
                    {
                        if (!waitsForUser || !_queue.TryTake(out var late, 100))
                        {
                            return;
                        }
                        late();
                        continue;
                    }
                    if (!_queue.TryTake(out var next, Patience))
                    {
                        throw new TimeoutException("The app did not finish its work in time.");
                    }
                    next();
                }
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
        }
    }

    internal sealed class PlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => SynchronizationContext.Current != Platform.MainThread;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => Platform.MainThread.Post(_ => action(), null);

        public System.Reflection.Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Small or NamedSize.Caption => 12,
            NamedSize.Medium or NamedSize.Subtitle => 16,
            NamedSize.Large => 20,
            NamedSize.Header => 22,
            NamedSize.Title => 24,
            _ => 14
        };

        public Ticker CreateTicker() => throw new NotSupportedException();
        public string GetHash(string input) => throw new NotSupportedException();
        public string GetMD5Hash(string input) => throw new NotSupportedException();
        public Color GetNamedColor(string name) => throw new NotSupportedException();
        public System.Threading.Tasks.Task<System.IO.Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) => throw new NotSupportedException();
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
        public void QuitApplication() => throw new NotSupportedException();
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
    }

    internal sealed class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
