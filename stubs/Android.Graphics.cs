// Stand-in for Android's .NET binding (Mono.Android): a Canvas notes what is drawn on its Bitmap,
// so that the host can show it. Nothing is rasterised.
using System.Collections.Generic;
using System.Globalization;

namespace Android.Graphics
{
    public struct Color
    {
        private readonly int argb;
        public Color(int argb) { this.argb = argb; }
        public static Color Black => new Color(unchecked((int)0xFF000000));

        /// <summary>Reads "#RRGGBB" or "#AARRGGBB".</summary>
        public static Color ParseColor(string colorString)
        {
            // Android's parseColor also takes colour names; this stub reads only the hex digits
            // after the first character.
            uint v = uint.Parse(colorString.Substring(1), NumberStyles.HexNumber);
            return new Color(unchecked((int)(colorString.Length == 7 ? v | 0xFF000000 : v)));
        }

        public override string ToString() => "#" + (argb & 0xFFFFFF).ToString("X6");
    }

    public class Paint : Java.Lang.Object
    {
        public Color Color { get; set; }
        public float StrokeWidth { get; set; }
        public float TextSize { get; set; }
        public Style PaintStyle { get; private set; } = Style.Fill;
        public void SetStyle(Style style) { PaintStyle = style; }

        public sealed class Style
        {
            private readonly string name;
            private Style(string name) { this.name = name; }
            public static readonly Style Fill = new Style("fill"), Stroke = new Style("stroke");
            public override string ToString() => name;
        }
    }

    public class Bitmap : Java.Lang.Object
    {
        private Bitmap(int width, int height) { Width = width; Height = height; }
        public int Width { get; }
        public int Height { get; }
        /// <summary>What the canvases drew on this bitmap, one entry a call.</summary>
        public List<string> Drawings { get; } = new List<string>();

        /// <summary>
        /// The config is ignored here, while on Android it sets the bitmap's pixel format.
        /// </summary>
        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);

        public sealed class Config
        {
            private Config() { }
            public static readonly Config Argb8888 = new Config();
        }
    }

    public class Canvas : Java.Lang.Object
    {
        private readonly Bitmap bitmap;
        public Canvas(Bitmap bitmap) { this.bitmap = bitmap; }

        public void DrawCircle(float cx, float cy, float radius, Paint paint) =>
            bitmap.Drawings.Add($"circle ({cx}, {cy}) r={radius} {paint.Color} {paint.PaintStyle}");

        public void DrawText(string text, float x, float y, Paint paint) =>
            bitmap.Drawings.Add($"text \"{text}\" ({x}, {y}) {paint.Color}");
    }
}
