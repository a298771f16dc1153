// Stand-in for Android's .NET binding (Mono.Android) and AndroidX AppCompat: contexts, the
// activity, intents, assets and resources. The host (the example) drives the activity through
// Create and Resume, as Android calls OnCreate and OnResume.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android
{
    /// <summary>
    /// Resource names and ids are looked up by reflection on the app's generated Resource class,
    /// and layouts are read from XML files beside the app instead of compiled resources, so a
    /// layout's file name must match its field name in that class.
    /// </summary>
    public sealed class Resource
    {
        public sealed class Layout
        {
            public const int SimpleSpinnerItem = 17367048;
        }
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object { }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }

    public enum ScreenOrientation { Landscape = 0 }
}

namespace Android.Content.Res
{
    public class DisplayMetrics
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
    }

    /// <summary>The app's resources, read from its generated Resource class; a landscape 1920 x 1080 screen.</summary>
    public class Resources
    {
        private readonly Type designer;
        public Resources(Assembly app)
        {
            var name = app.GetCustomAttribute<Runtime.ResourceDesignerAttribute>()?.FullName;
            designer = name == null ? null : app.GetType(name);
        }
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics { WidthPixels = 1920, HeightPixels = 1080 };

        /// <summary>The value of Resource.{type}.{name}, or 0.</summary>
        internal int GetIdentifier(string name, string type)
        {
            var field = designer?.GetNestedType(type)?.GetField(name);
            return field == null ? 0 : (int)field.GetValue(null);
        }

        /// <summary>The name that the value id has in any of the app's resource classes.</summary>
        public string GetResourceEntryName(int id)
        {
            var fields = designer?.GetNestedTypes().SelectMany(t => t.GetFields()) ?? Enumerable.Empty<FieldInfo>();
            return fields.FirstOrDefault(f => f.IsLiteral && (int)f.GetValue(null) == id)?.Name;
        }
    }

    public class AssetManager
    {
        /// <summary>Opens Assets/name beside the app, where the build copies the assets.</summary>
        public Stream Open(string name) => File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Assets", name));
    }
}

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        private Resources resources;
        public Resources Resources => resources ??= new Resources(GetType().Assembly);
        public AssetManager Assets { get; } = new AssetManager();
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraHtmlText = "android.intent.extra.HTML_TEXT";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        public Intent(string action) { Action = action; }
        public string Action { get; }
        public string Type { get; private set; }
        public Dictionary<string, object> Extras { get; } = new Dictionary<string, object>();

        public Intent PutExtra(string name, string value) { Extras[name] = value; return this; }
        public Intent PutExtra(string name, bool value) { Extras[name] = value; return this; }
        public Intent SetType(string type) { Type = type; return this; }

        public static Intent CreateChooser(Intent target, string title) =>
            new Intent(ActionChooser).PutExtra(ExtraTitle, title).PutIntent(target);
        private Intent PutIntent(Intent target) { Extras[ExtraIntent] = target; return this; }

        /// <summary>
        /// Lists every extra with its value, unlike Android's Intent.toString, which only notes
        /// that extras are present.
        /// </summary>
        public override string ToString() =>
            "Intent { action=" + Action + (Type == null ? "" : ", type=" + Type) +
            string.Concat(Extras.Select(e => ", " + e.Key + "=" + e.Value)) + " }";
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }

    public abstract class ActionBar
    {
        public class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) { Width = width; Height = height; }
        }
    }

    public class Activity : Context
    {
        /// <summary>The root of the layout set by SetContentView.</summary>
        public View ContentView { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }

        /// <summary>Called by the host, as Android starts the activity.</summary>
        public void Create() { lock (this) OnCreate(null); }
        public void Resume() { lock (this) OnResume(); }

        /// <summary>Inflates Resources/layout/NAME.axml beside the app, NAME being the layout's resource name.</summary>
        public void SetContentView(int layoutResId)
        {
            var path = Path.Combine(AppContext.BaseDirectory, "Resources", "layout", Resources.GetResourceEntryName(layoutResId) + ".axml");
            ContentView = Inflate(XElement.Load(path));
        }

        /// <summary>
        /// Finds the View subclass by the element name's last dotted part and applies only the id,
        /// text, background and visibility attributes; Android's inflater applies every layout
        /// attribute.
        /// </summary>
        private View Inflate(XElement element)
        {
            XNamespace android = "http://schemas.android.com/apk/res/android";
            var type = typeof(View).Assembly.GetTypes().First(t => t.Name == element.Name.LocalName.Split('.').Last() && typeof(View).IsAssignableFrom(t));
            var view = (View)Activator.CreateInstance(type, this);
            string Attr(string name) => (string)element.Attribute(android + name);
            // Looks up the nested class "Id", not Android's lowercase "id" type name, because this
            // stub matches the generated class name exactly.
            if (Attr("id") is string id) view.Id = Resources.GetIdentifier(id.Substring(id.IndexOf('/') + 1), "Id");
            if (Attr("text") is string text && view is Widget.TextView tv) tv.Text = text;
            if (Attr("background") is string bg) view.SetBackgroundResource(Resources.GetIdentifier(bg.Substring(bg.IndexOf('/') + 1), "Drawable"));
            if (Attr("visibility") is string vis) view.Visibility = Enum.Parse<ViewStates>(vis, true);
            foreach (var child in element.Elements()) ((ViewGroup)view).AddView(Inflate(child));
            return view;
        }

        public T FindViewById<T>(int id) where T : View => (T)ContentView?.FindViewById(id);

        /// <summary>Runs the action at once, holding the activity's lock as the UI thread is held.</summary>
        public void RunOnUiThread(Action action) { lock (this) action(); }

        /// <summary>Android would open the intent's activity, here a chooser: the intent is written out.</summary>
        public void StartActivity(Intent intent) => Console.WriteLine("startActivity: " + intent);
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Android.App.Activity { }
}
