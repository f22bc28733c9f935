// Stand-in for Android.Graphics (Color, Typeface, Bitmap) and Android.Graphics.Drawables: values kept, nothing drawn.
using System;
using Android.Content.Res;

namespace Android.Graphics
{
	public struct Color
	{
		readonly int argb;

		public Color (int argb) => this.argb = argb;
		public Color (int r, int g, int b, int a) => argb = (a & 0xff) << 24 | (r & 0xff) << 16 | (g & 0xff) << 8 | (b & 0xff);

		public static Color Transparent => new Color (0);
		public static Color Green => new Color (unchecked ((int) 0xff00ff00));

		public static explicit operator int (Color color) => color.argb;

		public override string ToString () => "#" + argb.ToString ("x8");
	}

	public enum TypefaceStyle
	{
		Normal = 0,
	}

	public partial class Typeface : Java.Lang.Object
	{
		Typeface (string name) => Name = name;
		public string Name { get; }
		public static Typeface CreateFromAsset (AssetManager mgr, string path) => new Typeface (path);
	}

	public partial class Bitmap : Java.Lang.Object
	{
		public Bitmap (int width, int height)
		{
			Width = width;
			Height = height;
		}

		public int Width { get; }
		public int Height { get; }

		public static Bitmap CreateScaledBitmap (Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap (dstWidth, dstHeight);
	}

	public static class BitmapFactory
	{
		/// <summary>Drawables are placeholders here: every one is a 64 x 64 bitmap.</summary>
		public static Bitmap DecodeResource (Resources res, int id) => new Bitmap (64, 64);
	}
}

namespace Android.Graphics.Drawables
{
	public partial class Drawable : Java.Lang.Object
	{
	}

	public partial class GradientDrawable : Drawable
	{
		public float CornerRadius { get; private set; }
		public int StrokeWidth { get; private set; }

		/// <summary>
		/// The color is ignored in this stub, and SetStroke keeps only the width.
		/// </summary>
		public void SetColor (Color argb)
		{
		}

		public void SetCornerRadius (float radius) => CornerRadius = radius;

		public void SetStroke (int width, Color color)
		{
			StrokeWidth = width;
		}
	}
}
