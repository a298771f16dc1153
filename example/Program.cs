// The host's part, as Android would play it: starts the app's main activity in a locale, prints
// the screen, then takes one command a line from standard input and prints the screen after each.
//   tap NAME         taps the shown, clickable view whose id name or text is NAME
//   pick NAME ITEM   picks, in the spinner NAME, the first item that starts with ITEM
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;

// The locale comes from the first argument, "en-US" when none is given; a name that CultureInfo
// doesn't know throws before anything starts.
var culture = new CultureInfo(args.Length > 0 ? args[0] : "en-US");
CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = culture;
CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = culture;

// The main activity is the first type in the app's assembly whose Activity attribute has
// MainLauncher set; First throws when there is none.
var launcher = typeof(LaChimie.MainActivity).Assembly.GetTypes()
    .First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
var activity = (Activity)Activator.CreateInstance(launcher);
// All work on the activity holds its lock, so a callback from another thread that takes the same
// lock waits until the screen is printed.
lock (activity) { activity.Create(); activity.Resume(); Print(activity.ContentView, ""); }

string line;
while ((line = Console.ReadLine()) != null)
{
    // Splitting gives at most three parts, so the last keeps its spaces: "pick ListAtome Fer 26"
    // gives pick, ListAtome and "Fer 26". A blank line gives one empty word and is skipped.
    var words = line.Trim().Split(' ', 3);
    if (words[0] == "") continue;
    lock (activity)
    {
        Console.WriteLine("> " + line.Trim());
        if (words[0] == "tap" && words.Length > 1) Tap(words[1] + (words.Length > 2 ? " " + words[2] : ""));
        else if (words[0] == "pick" && words.Length > 2) Pick(words[1], words[2]);
        else { Console.WriteLine("commands: tap NAME, pick SPINNER ITEM"); continue; }
        Print(activity.ContentView, "");
    }
}

string Name(View v) => v.Id == 0 ? null : activity.Resources.GetResourceEntryName(v.Id);
// A view counts as shown only if it and every parent are Visible and the top of its chain is the
// content view, so a view removed from the tree never is.
bool Shown(View v) => v.Visibility == ViewStates.Visible && (v.Parent == null ? v == activity.ContentView : Shown(v.Parent));
System.Collections.Generic.IEnumerable<View> All(View v) =>
    new[] { v }.Concat(v is ViewGroup g ? Enumerable.Range(0, g.ChildCount).SelectMany(i => All(g.GetChildAt(i))) : Enumerable.Empty<View>());

void Tap(string name)
{
    var found = All(activity.ContentView).Where(v => Name(v) == name || (v as TextView)?.Text.Trim() == name).ToList();
    // Matches are searched in tree order, and only the first that is both shown and clickable is
    // tapped; otherwise the message tells missing, unclickable and hidden apart.
    var view = found.FirstOrDefault(v => Shown(v) && v.Clickable);
    if (view != null) view.PerformClick();
    else Console.WriteLine(found.Count == 0 ? $"no view {name}" : found.Any(Shown) ? $"{name} can't be tapped" : $"{name} is hidden");
}

void Pick(string name, string item)
{
    var spinner = All(activity.ContentView).OfType<Spinner>().FirstOrDefault(s => Name(s) == name);
    var index = spinner == null ? -1 : Enumerable.Range(0, spinner.Adapter.Count).FirstOrDefault(i => spinner.GetItemAtPosition(i).ToString().StartsWith(item), -1);
    if (spinner == null || !Shown(spinner)) Console.WriteLine($"no shown spinner {name}");
    else if (index < 0) Console.WriteLine($"no item {item} in {name}");
    else spinner.SetSelection(index);
}

void Print(View v, string indent)
{
    if (v.Visibility != ViewStates.Visible) return;
    var shows = new[]
    {
        Name(v), v.GetType().Name,
        v is TextView t && t.Text != "" ? "\"" + t.Text.Replace("\n", "\n" + indent + "    ") + "\"" : null,
        v.BackgroundResource != 0 ? "[" + activity.Resources.GetResourceEntryName(v.BackgroundResource) + "]" : null,
        v is Spinner s && s.SelectedItemPosition >= 0 ? "selected: " + s.GetItemAtPosition(s.SelectedItemPosition) : null,
        v is WebView w ? "url: " + w.Url : null,
        v is ImageView i && i.Bitmap != null ? "bitmap:" + string.Concat(i.Bitmap.Drawings.Select(d => "\n" + indent + "    " + d)) : null,
    };
    // A line is written only for a view with an id name or something to show, since the type name
    // alone is not enough; when no line is written, the children keep this indent.
    bool printed = shows[0] != null || shows.Skip(2).Any(x => x != null);
    if (printed) Console.WriteLine(indent + string.Join(" ", shows.Where(x => x != null)));
    if (v is ViewGroup g)
        for (int c = 0; c < g.ChildCount; c++) Print(g.GetChildAt(c), printed ? indent + "  " : indent);
}
