// Stand-in for the Xamarin.Forms Android layer (Xamarin.Forms.Platform.Android), which needs Android.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Xamarin.Forms.Internals;
using AButton = Android.Widget.Button;
using AColor = Android.Graphics.Color;
using AView = Android.Views.View;

namespace Xamarin.Forms
{
    public class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
    }

    public static class Forms
    {
        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            Device.PlatformServices = new ServiciosPlataforma();
            DependencyService.Register<ISystemResourcesProvider, ServiciosPlataforma>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }
    }

    // Runs everything on the calling thread; the rest is left at its defaults.
    class ServiciosPlataforma : IPlatformServices, ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        public bool IsInvokeRequired => false;
        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;
        public string RuntimePlatform => Device.Android;
        public void BeginInvokeOnMainThread(Action action) => action();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public Ticker CreateTicker() => null;
        public string GetHash(string input) => null;
        public string GetMD5Hash(string input) => null;
        public Color GetNamedColor(string name) => default;
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 0;
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => default;
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => null;
        public IIsolatedStorageFile GetUserStoreForApplication() => null;
        public void OpenUriAction(Uri uri) { }
        public void QuitApplication() { }
        /// <summary>
        /// The callback never runs here, where Xamarin.Forms calls it at each interval until it
        /// returns false.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback) { }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        /// <summary>
        /// Only sets Application.Current, where Xamarin.Forms also builds the platform and shows
        /// the app's MainPage.
        /// </summary>
        protected void LoadApplication(Application application) => Application.Current = application;
    }

    public static class ColorExtensions
    {
        public static AColor ToAndroid(this Color self) =>
            new AColor((byte)(255 * self.R), (byte)(255 * self.G), (byte)(255 * self.B), (byte)(255 * self.A));
    }

    public static class Platform
    {
        public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, Context context)
        {
            // With no renderer registered for the element this gives null and SetElement throws,
            // where Xamarin.Forms falls back to a default renderer.
            var renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(element, context);
            renderer.SetElement(element);
            return renderer;
        }
    }

    public interface IVisualElementRenderer : IRegisterable
    {
        void SetElement(VisualElement element);
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public TElement OldElement { get; set; }
        public TElement NewElement { get; set; }
    }

    public class VisualElementRenderer<TElement> : ViewGroup, IVisualElementRenderer where TElement : VisualElement
    {
        public VisualElementRenderer(Context context) : base(context) { }

        public TElement Element { get; private set; }

        public void SetElement(VisualElement element)
        {
            var e = new ElementChangedEventArgs<TElement> { OldElement = Element, NewElement = (TElement)element };
            Element = e.NewElement;
            OnElementChanged(e);
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) { }
    }

    public class PageRenderer : VisualElementRenderer<Page>
    {
        public PageRenderer(Context context) : base(context) { }
    }

    public class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
    {
        public ViewRenderer(Context context) : base(context) { }

        public TNativeView Control { get; private set; }

        protected override void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
            if (Control == null)
            {
                Control = (TNativeView)Activator.CreateInstance(typeof(TNativeView), Context);
                Control.LayoutParameters = new ViewGroup.LayoutParams();
            }
        }
    }

    public class EntryRenderer : ViewRenderer<Entry, EditText>
    {
        public EntryRenderer(Context context) : base(context) { }
    }

    public class ButtonRenderer : ViewRenderer<Button, AButton>
    {
        public ButtonRenderer(Context context) : base(context) { }
    }
}
