// Stands in for Xamarin.Forms.Platform.Android's AndroidPlatformServices, AndroidTicker, AndroidDeviceInfo and
// ResourcesProvider: the services Forms core asks the platform for, answered headless.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public sealed class HeadlessPlatformServices : IPlatformServices
    {
        /// <summary>URIs the app asked the phone to open (Device.OpenUri).</summary>
        public static List<Uri> OpenedUris { get; } = new List<Uri>();

        public bool IsInvokeRequired => !MainLoop.Instance.IsMainThread;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Always Light in this stub; on Android the theme follows the system's night mode setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => MainLoop.Instance.BeginInvoke(action);

        public void StartTimer(TimeSpan interval, Func<bool> callback) => MainLoop.Instance.StartTimer(interval, callback);

        public Ticker CreateTicker() => new LoopTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        // The sizes Android's platform services answer (sp).
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using (var client = new HttpClient())
                return new MemoryStream(await client.GetByteArrayAsync(uri, cancellationToken));
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new HeadlessStorage();

        /// <summary>
        /// Only recorded and printed here, where Android starts an activity to view the URI.
        /// </summary>
        public void OpenUriAction(Uri uri)
        {
            OpenedUris.Add(uri);
            StandIn.Phone.Show("[open uri] " + uri);
        }

        /// <summary>
        /// Only prints here; on Android the app's activity is finished.
        /// </summary>
        public void QuitApplication() => StandIn.Phone.Show("[app quit]");

        /// <summary>
        /// Always a zero size in this stub, where Android measures the element's native view.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));
    }

    /// <summary>Animations are off on the headless phone (as with the system's animation setting off): they jump to their end.</summary>
    sealed class LoopTicker : Ticker
    {
        /// <summary>
        /// Fixed false here, where Android reads the system's animator duration setting.
        /// </summary>
        public override bool SystemEnabled => false;

        protected override void EnableTimer() => MainLoop.Instance.BeginInvoke(SendFinish);

        protected override void DisableTimer()
        {
        }
    }

    /// <summary>A phone of 1080 x 1920 pixels at density 2.625 (411 x 731 dp), upright.</summary>
    sealed class HeadlessDeviceInfo : DeviceInfo
    {
        public HeadlessDeviceInfo() => CurrentOrientation = DeviceOrientation.Portrait;

        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize => new Size(1080 / ScalingFactor, 1920 / ScalingFactor);

        public override double ScalingFactor => 2.625;
    }

    /// <summary>The device styles (Device.Styles) as Android's ResourcesProvider gives them, by font size.</summary>
    sealed class HeadlessResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var resources = new ResourceDictionary();
            void Add(string key, NamedSize size) => resources[key] = new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(size, typeof(Label)) } } };
            Add(Device.Styles.TitleStyleKey, NamedSize.Title);
            Add(Device.Styles.SubtitleStyleKey, NamedSize.Subtitle);
            Add(Device.Styles.BodyStyleKey, NamedSize.Body);
            Add(Device.Styles.CaptionStyleKey, NamedSize.Caption);
            Add(Device.Styles.ListItemTextStyleKey, NamedSize.Default);
            Add(Device.Styles.ListItemDetailTextStyleKey, NamedSize.Small);
            return resources;
        }
    }

    /// <summary>The app's isolated storage (Forms caches downloaded images there): a folder in the temp directory.</summary>
    sealed class HeadlessStorage : IIsolatedStorageFile
    {
        static readonly string Root = Path.Combine(Path.GetTempPath(), "norrorio-forms");

        static string Full(string path) => Path.Combine(Root, path);

        public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }
}
