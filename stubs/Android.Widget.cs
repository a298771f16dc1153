// Stand-in for Android's .NET binding (Mono.Android): the widgets, WebView and Html that the app
// uses. They keep their state; a spinner raises ItemSelected when its selection changes.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation { Horizontal = 0, Vertical = 1 }

    public class TextView : View
    {
        public TextView(Context context) : base(context) { }
        public string Text { get; set; } = "";
        public float TextSize { get; set; }
        public GravityFlags Gravity { get; set; }
        public Color TextColor { get; private set; }
        public void SetTextColor(Color color) { TextColor = color; }
        public void SetText(Text.ISpanned text, BufferType type) { Text = text.ToString(); }
        public void SetHeight(int pixels) { (LayoutParameters ??= new ViewGroup.LayoutParams()).Height = pixels; }
        public void SetWidth(int pixels) { (LayoutParameters ??= new ViewGroup.LayoutParams()).Width = pixels; }
        /// <summary>
        /// Ignored here, so text keeps its case; on Android, true shows it in capitals.
        /// </summary>
        public void SetAllCaps(bool allCaps) { }

        public sealed class BufferType { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { Clickable = true; }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public Bitmap Bitmap { get; private set; }
        public void SetImageBitmap(Bitmap bm) { Bitmap = bm; }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Clickable = true; }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public Orientation Orientation { get; set; }
        /// <summary>
        /// Ignored here; on Android it places the children within the layout.
        /// </summary>
        public void SetGravity(GravityFlags gravity) { }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public int ScrollY { get; private set; }
        public void ScrollTo(int x, int y) { ScrollY = y; }
    }

    public class GridLayout : ViewGroup
    {
        public GridLayout(Context context) : base(context) { }
        public int RowCount { get; set; }

        public static Spec InvokeSpec(int start) => new Spec(start);

        public sealed class Spec
        {
            internal Spec(int start) { Start = start; }
            public int Start { get; }
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public Spec ColumnSpec { get; set; }
            public Spec RowSpec { get; set; }
            public void SetGravity(GravityFlags gravity) { }
        }
    }

    public class ArrayAdapter : Java.Lang.Object
    {
        protected readonly List<object> items = new List<object>();
        public int Count => items.Count;
        public object GetItem(int position) => items[position];
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) { foreach (var o in objects) items.Add(o); }
    }

    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context) { }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }
    }

    public class Spinner : AdapterView
    {
        private ArrayAdapter adapter;
        public Spinner(Context context) : base(context) { }
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public int SelectedItemPosition { get; private set; } = -1;

        /// <summary>A new adapter selects its first item, without a notice until a change.</summary>
        public ArrayAdapter Adapter
        {
            get => adapter;
            // No ItemSelected follows here; on Android the listener is called for the first item
            // once the spinner is laid out.
            set { adapter = value; SelectedItemPosition = value.Count > 0 ? 0 : -1; }
        }

        public object GetItemAtPosition(int position) => adapter.GetItem(position);

        /// <summary>As on Android, ItemSelected is raised only when the position changes.</summary>
        public void SetSelection(int position)
        {
            if (position == SelectedItemPosition) return;
            SelectedItemPosition = position;
            // Raised at once inside the call, where Android delivers it later from the UI thread's
            // queue.
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(position));
        }
    }
}

namespace Android.Webkit
{
    public class WebSettings
    {
        public bool JavaScriptEnabled { get; set; }
    }

    public class WebView : View
    {
        public WebView(Context context) : base(context) { }
        public WebSettings Settings { get; } = new WebSettings();
        /// <summary>The last URL loaded.</summary>
        public string Url { get; private set; }
        public void LoadUrl(string url) { Url = url; }
    }
}

namespace Android.Text
{
    public interface ISpanned { }

    public static class Html
    {
        private sealed class Spanned : ISpanned
        {
            private readonly string text;
            public Spanned(string text) { this.text = text; }
            public override string ToString() => text;
        }

        /// <summary>The text of the HTML: tags dropped, &lt;br&gt; as a line break, entities decoded.</summary>
        public static ISpanned FromHtml(string source)
        {
            var text = Regex.Replace(source, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            return new Spanned(WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", "")));
        }
    }
}
