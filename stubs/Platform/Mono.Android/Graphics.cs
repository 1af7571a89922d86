// Stand-in for the Mono.Android Android.Graphics members the app's renderers and image loaders call:
// rectangles, colours and paints keep their values; a canvas has no pixels to draw on; a bitmap keeps
// the bytes it was decoded from (its size is not read from them) and copies keep them.
using System;
using System.Threading.Tasks;

namespace Android.Graphics
{
	public sealed partial class Rect
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;

		public Rect () { }

		public int Width () => Right - Left;
	}

	public partial class RectF
	{
		public float Left;
		public float Top;
		public float Right;
		public float Bottom;

		public RectF () { }
		public RectF (Rect r) { Left = r.Left; Top = r.Top; Right = r.Right; Bottom = r.Bottom; }
	}

	public struct Color
	{
		public Color (int r, int g, int b, int a) { R = (byte) r; G = (byte) g; B = (byte) b; A = (byte) a; }

		public byte R { get; }
		public byte G { get; }
		public byte B { get; }
		public byte A { get; }
	}

	public partial class Paint
	{
		public Color Color { get; set; }
		public bool AntiAlias { get; set; }
	}

	public partial class Canvas
	{
		public Canvas () { }
		public Canvas (Bitmap bitmap) { Bitmap = bitmap; }

		internal Bitmap Bitmap { get; }

		public void DrawRoundRect (RectF rect, float rx, float ry, Paint paint) { }
	}

	public partial class Bitmap
	{
		internal byte [] Data { get; set; }

		public int Width { get; internal set; }
		public int Height { get; internal set; }

		public Bitmap Copy (Config config, bool isMutable) => new Bitmap { Data = Data, Width = Width, Height = Height };

		public static Bitmap CreateScaledBitmap (Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap { Data = src.Data, Width = dstWidth, Height = dstHeight };

		// Without pixels to encode, the bytes the bitmap was decoded from are written as they are.
		public bool Compress (CompressFormat format, int quality, System.IO.Stream stream)
		{
			if (Data != null)
				stream.Write (Data, 0, Data.Length);
			return true;
		}

		public sealed class Config : Java.Lang.Object
		{
			public static Config Argb8888 { get; } = new Config ();
		}
	}

	public static partial class BitmapFactory
	{
		public static Bitmap DecodeByteArray (byte [] data, int offset, int length) => new Bitmap { Data = data.AsSpan (offset, length).ToArray () };

		public static Task<Bitmap> DecodeByteArrayAsync (byte [] data, int offset, int length) => Task.FromResult (DecodeByteArray (data, offset, length));
	}
}
