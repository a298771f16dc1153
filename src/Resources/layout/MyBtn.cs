/*
 * A FrameLayout holding two GridLayouts stacked on top of each other. The first holds a button
 * with the round drawable as its background, whose text is the Symbole. The second holds a
 * four-row grid with a small black text view, whose text is the NbElectron. A click on the inner
 * button is passed on through Cliquer. MyId is a number kept for callers.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
namespace LaChimie.Resources.layout
{
    public class MyBtn : FrameLayout
    {
        public short _Id;
        GridLayout grille1;
        GridLayout grille2;
        Button btn;
        TextView tvNbE;
        public event EventHandler Cliquer;
        public string Symbole { get { return btn.Text; } set { btn.Text = value; } }
        public string NbElectron { get { return tvNbE.Text; } set { tvNbE.Text = value; } }
        public MyBtn(Context _Context):base(_Context)
        {
            grille1 = new GridLayout(_Context);
            AddView(grille1);
            grille2 = new GridLayout(_Context);
            AddView(grille2);
            btn = new Button(_Context);
            btn.TextSize = 13;
            btn.SetAllCaps(false);
            GridLayout.LayoutParams p = new GridLayout.LayoutParams();
            // The negative margins let the button spill past its grid cell, with more trimmed
            // below (-16) than above (-4).
            p.SetMargins(-10, -4, -10, -16);
            btn.LayoutParameters = p;
            btn.SetBackgroundResource(Resource.Drawable.rond);
            // Raises Cliquer with this control as sender instead of the inner Button. Nothing
            // happens when no handler is attached.
            btn.Click += delegate (object sender, EventArgs e)
            { if(Cliquer!=null) Cliquer(this,e); };
            grille1.AddView(btn);
            
            GridLayout layoutElectron = new GridLayout(_Context);
            layoutElectron.RowCount = 4;
            grille2.AddView(layoutElectron);
            tvNbE = new TextView(_Context);
            tvNbE.TextSize = 10;
            tvNbE.SetTextColor(Color.ParseColor("#000000"));
            GridLayout.LayoutParams p2 = new GridLayout.LayoutParams();
            // Puts the count in row 1 of the four rows, not row 0.
            p2.RowSpec = GridLayout.InvokeSpec(1);
            tvNbE.LayoutParameters = p2;
            layoutElectron.AddView(tvNbE);
        }
        /// <summary>
        /// MyId and the public field _Id share the same value.
        /// </summary>
        public short MyId { get => _Id; set => _Id = value; }
    }
}
