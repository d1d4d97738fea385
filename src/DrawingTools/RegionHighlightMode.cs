/*
 * Lists the two internal region highlight modes: Time and Price.
 */
namespace NinjaTrader.NinjaScript.DrawingTools
{
    internal enum RegionHighlightMode
    {
        Time, Price
    }
}
