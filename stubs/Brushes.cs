// Plain stand-in for WPF's brushes, which NinjaTrader 8 hands to NinjaScript: a brush is a named colour.
namespace System.Windows.Media
{
	/// <summary>
	/// Equal by name here; WPF brushes compare by reference.
	/// </summary>
	public record Brush(string Name);

	public static class Brushes
	{
		public static readonly Brush Blue		= new Brush("Blue");
		public static readonly Brush Cyan		= new Brush("Cyan");
		public static readonly Brush DarkGreen	= new Brush("DarkGreen");
		public static readonly Brush DarkRed	= new Brush("DarkRed");
		public static readonly Brush Goldenrod	= new Brush("Goldenrod");
		public static readonly Brush Green		= new Brush("Green");
		public static readonly Brush Red		= new Brush("Red");
		public static readonly Brush Yellow		= new Brush("Yellow");
	}
}

namespace System.Windows.Media.Animation
{
}
