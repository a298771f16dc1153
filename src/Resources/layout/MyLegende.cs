/*
 * A horizontal legend row with a square colour swatch and a small black label, both sized from the
 * screen width. ColorBtn sets the swatch background by resource id and can only be written. LeText
 * reads and writes the label.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
namespace LaChimie.Resources.layout
{
    public class MyLegende:LinearLayout
    {
        TextView c;
        TextView lbl;
        public MyLegende(Context _Context):base(_Context)
        {
            int tailleBtn = Resources.DisplayMetrics.WidthPixels / 18;
            Orientation = Android.Widget.Orientation.Horizontal;
            SetGravity(GravityFlags.CenterVertical);
            c = new TextView(_Context);
            c.SetHeight(tailleBtn / 2);
            c.SetWidth(tailleBtn / 2);
            lbl = new TextView(_Context);
            lbl.TextSize = 9;
            lbl.SetTextColor(Color.ParseColor("#000000"));
            lbl.SetHeight(tailleBtn / 2);
            // Example: a 1080 px wide screen gives tailleBtn 60, a 30×30 swatch and a label 240 −
            // 30 = 210 wide, so the row spans 4 × tailleBtn.
            lbl.SetWidth((4 * tailleBtn) - (tailleBtn / 2));
            AddView(c);
            AddView(lbl);
        }
        public int ColorBtn
        {
            set { c.SetBackgroundResource(value); }
        }
        public string LeText { get { return lbl.Text; } set { lbl.Text = value; } }
    }
}
