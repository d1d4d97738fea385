/*
 * Reads the bar file named by the first argument, keeps each line's high, low and close, and
 * prints an EMA and a TOP_Momentum for every bar as tab-separated rows. Both indicators get SetUp
 * with a null input before any Update, so each reads the close series the host builds. Each loop
 * pass moves the shared Bars.CurrentBar, and Update catches an indicator up to that bar.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Media;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript.Indicators;

namespace NinjaTrader.Example
{
	/// <summary>
	/// Does NinjaTrader's part: reads bars exported as "yyyyMMdd HHmmss;open;high;low;close;volume",
	/// feeds them to an EMA and a TOP_Momentum and prints their values bar by bar.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			CultureInfo culture = CultureInfo.InvariantCulture;
			Bars bars = new Bars();
			// Every line must hold at least five fields with invariant-culture numbers, or
			// double.Parse or the field index throws.
			foreach (string line in File.ReadAllLines(args[0]))
			{
				string[] fields = line.Split(';');
				bars.High.Add(double.Parse(fields[2], culture));
				bars.Low.Add(double.Parse(fields[3], culture));
				bars.Close.Add(double.Parse(fields[4], culture));
			}

			EMA ema = new EMA();
			TOP_Momentum top = new TOP_Momentum();
			ema.SetUp(bars, null);
			top.SetUp(bars, null);

			Console.WriteLine("bar\tclose\tEMA\tMomLine\tSigLine\tCycleHist\tHistColor");
			for (bars.CurrentBar = 0; bars.CurrentBar < bars.Close.Count; bars.CurrentBar++)
			{
				ema.Update();
				top.Update();
				// PlotBrushes[2] is the colour series of the third plot, and [0] reads it at the
				// current bar. A bar that was given no colour yields null, which the ?. prints as
				// empty.
				Brush histColor = top.PlotBrushes[2][0];
				Console.WriteLine(string.Join("\t", bars.CurrentBar, bars.Close[bars.CurrentBar].ToString(culture),
					ema.Value[0].ToString("F4", culture), top.Values[0][0].ToString("F4", culture),
					top.Values[1][0].ToString("F4", culture), top.Values[2][0].ToString("F4", culture), histColor?.Name));
			}
		}
	}
}
