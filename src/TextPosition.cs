using System.ComponentModel;

namespace NinjaTrader.NinjaScript.DrawingTools
{
	/// <summary>
	/// Defines the position of a text.
	/// </summary>
	[TypeConverter("NinjaTrader.Custom.ResourceEnumConverter")]
	public enum TextPosition
	{
		/// <summary>Text anchored to the left and bottom</summary>
		BottomLeft,
		/// <summary>Text anchored to the right and bottom</summary>
		BottomRight,
		/// <summary>Text anchored in the center</summary>
		Center,
		/// <summary>Text anchored to the left and top</summary>
		TopLeft,
		/// <summary>Text anchored to the right and top</summary>
		TopRight
	}
}
