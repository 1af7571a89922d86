// Stand-in for Xamarin.Forms (Core): the value types and enums the app passes around
// (colours, sizes, thicknesses, layout options, keyboards); plain values, no drawing.
using System;

namespace Xamarin.Forms
{
	public struct Color
	{
		/// <summary>
		/// Components are stored exactly as given in this stub, with none of the clamping to the
		/// range 0 to 1 that Xamarin.Forms applies.
		/// </summary>
		public Color (double r, double g, double b, double a = 1) { R = r; G = g; B = b; A = a; }

		public double R { get; }
		public double G { get; }
		public double B { get; }
		public double A { get; }

		public static Color FromRgb (int r, int g, int b) => new Color (r / 255.0, g / 255.0, b / 255.0);

		public static readonly Color Default = new Color (-1, -1, -1, -1);
		public static readonly Color Accent = FromRgb (0x33, 0xB5, 0xE5);
		public static readonly Color Transparent = new Color (1, 1, 1, 0);
		public static readonly Color White = FromRgb (255, 255, 255);
		public static readonly Color Black = FromRgb (0, 0, 0);
		public static readonly Color Red = FromRgb (255, 0, 0);
		public static readonly Color Green = FromRgb (0, 128, 0);
		public static readonly Color Gray = FromRgb (128, 128, 128);
		public static readonly Color Maroon = FromRgb (128, 0, 0);
		public static readonly Color DodgerBlue = FromRgb (30, 144, 255);
		public static readonly Color Silver = FromRgb (192, 192, 192);
		public static readonly Color Brown = FromRgb (165, 42, 42);
		public static readonly Color DarkSlateBlue = FromRgb (72, 61, 139);

		// "#RRGGBB" or "#AARRGGBB".
		public static Color FromHex (string hex)
		{
			// Only six or eight hex digits work in this stub: three- and four-digit forms are not
			// expanded, and text that is not hex makes Convert throw, whereas Xamarin.Forms
			// accepts #RGB and #ARGB and returns Color.Default for invalid text.
			hex = hex.TrimStart ('#');
			uint argb = Convert.ToUInt32 (hex.Length == 6 ? "FF" + hex : hex, 16);
			return new Color (((argb >> 16) & 0xFF) / 255.0, ((argb >> 8) & 0xFF) / 255.0, (argb & 0xFF) / 255.0, (argb >> 24) / 255.0);
		}

		public static bool operator == (Color a, Color b) => a.Equals (b);
		public static bool operator != (Color a, Color b) => !a.Equals (b);
		public override bool Equals (object obj) => obj is Color c && c.R == R && c.G == G && c.B == B && c.A == A;
		public override int GetHashCode () => HashCode.Combine (R, G, B, A);
		/// <summary>
		/// Gives hex text in this stub, unlike the bracketed list of components that Xamarin.Forms
		/// returns.
		/// </summary>
		public override string ToString () => this == Default ? "Default" : $"#{(int) (A * 255):X2}{(int) (R * 255):X2}{(int) (G * 255):X2}{(int) (B * 255):X2}";
	}

	public struct Thickness
	{
		public Thickness (double uniform) : this (uniform, uniform, uniform, uniform) { }
		public Thickness (double horizontal, double vertical) : this (horizontal, vertical, horizontal, vertical) { }
		public Thickness (double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }

		public double Left { get; set; }
		public double Top { get; set; }
		public double Right { get; set; }
		public double Bottom { get; set; }

		public static implicit operator Thickness (double uniform) => new Thickness (uniform);
	}

	public enum LayoutAlignment { Start, Center, End, Fill }

	public struct LayoutOptions
	{
		public LayoutOptions (LayoutAlignment alignment, bool expands) { Alignment = alignment; Expands = expands; }

		public LayoutAlignment Alignment { get; set; }
		public bool Expands { get; set; }

		public static readonly LayoutOptions Start = new LayoutOptions (LayoutAlignment.Start, false);
		public static readonly LayoutOptions Center = new LayoutOptions (LayoutAlignment.Center, false);
		public static readonly LayoutOptions End = new LayoutOptions (LayoutAlignment.End, false);
		public static readonly LayoutOptions Fill = new LayoutOptions (LayoutAlignment.Fill, false);
		public static readonly LayoutOptions StartAndExpand = new LayoutOptions (LayoutAlignment.Start, true);
		public static readonly LayoutOptions CenterAndExpand = new LayoutOptions (LayoutAlignment.Center, true);
		public static readonly LayoutOptions EndAndExpand = new LayoutOptions (LayoutAlignment.End, true);
		public static readonly LayoutOptions FillAndExpand = new LayoutOptions (LayoutAlignment.Fill, true);
	}

	public enum GridUnitType { Absolute, Star, Auto }

	public struct GridLength
	{
		public GridLength (double value) : this (value, GridUnitType.Absolute) { }
		public GridLength (double value, GridUnitType type) { Value = value; GridUnitType = type; }

		public double Value { get; }
		public GridUnitType GridUnitType { get; }

		public static readonly GridLength Star = new GridLength (1, GridUnitType.Star);
		public static readonly GridLength Auto = new GridLength (1, GridUnitType.Auto);

		public static implicit operator GridLength (double absolute) => new GridLength (absolute);
	}

	public struct Point
	{
		public Point (double x, double y) { X = x; Y = y; }
		public double X { get; set; }
		public double Y { get; set; }
	}

	public struct Rectangle
	{
		public Rectangle (double x, double y, double width, double height) { X = x; Y = y; Width = width; Height = height; }
		public double X { get; set; }
		public double Y { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
	}

	public enum NamedSize { Default, Micro, Small, Medium, Large }

	public enum StackOrientation { Vertical, Horizontal }

	public enum ScrollOrientation { Vertical, Horizontal, Both }

	public enum ScrollToPosition { MakeVisible, Start, Center, End }

	public enum Aspect { AspectFit, AspectFill, Fill }

	public enum ToolbarItemOrder { Default, Primary, Secondary }

	public enum TargetIdiom { Unsupported, Phone, Tablet, Desktop, TV, Watch }

	[Flags]
	public enum AbsoluteLayoutFlags { None = 0, XProportional = 1, YProportional = 2, WidthProportional = 4, HeightProportional = 8, PositionProportional = 3, SizeProportional = 12, All = 15 }

	[Flags]
	public enum KeyboardFlags { None = 0, CapitalizeSentence = 1, Spellcheck = 2, Suggestions = 4, CapitalizeWord = 8, CapitalizeCharacter = 16, CapitalizeNone = 32, All = -1 }

	// The soft keyboard an entry asks for; the named ones are singletons compared by reference.
	public class Keyboard
	{
		Keyboard (string name, KeyboardFlags flags) { Name = name; Flags = flags; }

		public string Name { get; }
		public KeyboardFlags Flags { get; }

		public static Keyboard Default { get; } = new Keyboard ("Default", KeyboardFlags.None);
		public static Keyboard Text { get; } = new Keyboard ("Text", KeyboardFlags.None);
		public static Keyboard Numeric { get; } = new Keyboard ("Numeric", KeyboardFlags.None);

		public static Keyboard Create (KeyboardFlags flags) => new Keyboard ("Custom", flags);

		public override string ToString () => Name;
	}
}
