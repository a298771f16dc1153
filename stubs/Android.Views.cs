// Stand-in for Android's .NET binding (Mono.Android): views keep what is set on them, so that the
// host can show and tap them. Nothing is measured or drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Flags]
    public enum GravityFlags { CenterVertical = 16, Center = 17 }

    public class View : Java.Lang.Object
    {
        private EventHandler click;
        public View(Context context) { Context = context; }
        public Context Context { get; }
        public Resources Resources => Context.Resources;
        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        public bool Clickable { get; set; }
        public ViewGroup Parent { get; internal set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        /// <summary>The drawable's resource value, 0 for none.</summary>
        public int BackgroundResource { get; private set; }
        public void SetBackgroundResource(int resid) { BackgroundResource = resid; }

        /// <summary>Setting a listener makes the view clickable, as on Android.</summary>
        public event EventHandler Click { add { click += value; Clickable = true; } remove { click -= value; } }
        public bool PerformClick() { click?.Invoke(this, EventArgs.Empty); return click != null; }

        /// <summary>
        /// Runs the action at once on the calling thread, unlike Android, which queues it to run
        /// later on the UI thread.
        /// </summary>
        public bool Post(Java.Lang.Runnable action) { action.Run(); return true; }

        public virtual View FindViewById(int id) => Id == id ? this : null;
    }

    public class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();
        public ViewGroup(Context context) : base(context) { }
        public int ChildCount => children.Count;
        public View GetChildAt(int index) => children[index];

        /// <summary>
        /// A child that already has a parent is added again here, where Android throws
        /// IllegalStateException.
        /// </summary>
        public void AddView(View child) { children.Add(child); child.Parent = this; }
        public void RemoveAllViewsInLayout() { foreach (var c in children) c.Parent = null; children.Clear(); }

        public override View FindViewById(int id)
        {
            if (Id == id) return this;
            foreach (var c in children) { var v = c.FindViewById(id); if (v != null) return v; }
            return null;
        }

        public class LayoutParams
        {
            public int Width { get; set; } = -2;
            public int Height { get; set; } = -2;
        }

        public class MarginLayoutParams : LayoutParams
        {
            public int LeftMargin, TopMargin, RightMargin, BottomMargin;
            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
        }
    }
}
