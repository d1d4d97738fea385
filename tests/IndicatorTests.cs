/*
 * Xunit tests that feed synthetic bars to EMA and TOP_Momentum the way the host does. Each test
 * sets Bars.CurrentBar and calls Update once per bar, then reads the series at [0]. They cover the
 * EMA recurrence, EMA caching by input and period, the momentum plots over a rising-then-falling
 * ramp and over flat bars, and plot colours restored from strings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace NinjaTrader.Tests
{
	public class IndicatorTests
	{
		/// <summary>
		/// High, low and close get the same prices, so the median (high + low) / 2 equals the
		/// close.
		/// </summary>
		private static Bars BarsAt(IEnumerable<double> prices)
		{
			Bars bars = new Bars();
			bars.High.AddRange(prices);
			bars.Low.AddRange(prices);
			bars.Close.AddRange(prices);
			return bars;
		}

		[Fact]
		public void EmaWeighsEachCloseWithTwoOverPeriodPlusOne()
		{
			Bars bars = BarsAt(new double[] { 10, 13, 7, 16 });
			EMA ema = new EMA() { Period = 3 };
			ema.SetUp(bars, null);
			List<double> values = new List<double>();
			for (bars.CurrentBar = 0; bars.CurrentBar < 4; bars.CurrentBar++)
			{
				ema.Update();
				values.Add(ema.Value[0]);
			}
			// With Period 3 the weight is 2/4 = 0.5, and the first bar starts at its close. That
			// gives 10 + 0.5·(13 − 10) = 11.5, then 11.5 + 0.5·(7 − 11.5) = 9.25, then 9.25 +
			// 0.5·(16 − 9.25) = 12.625.
			Assert.Equal(new double[] { 10, 11.5, 9.25, 12.625 }, values);
		}

		[Fact]
		public void EmaIsCachedPerInputAndPeriod()
		{
			TOP_Momentum top = new TOP_Momentum();
			top.SetUp(BarsAt(new double[] { 1 }), null);
			Assert.Same(top.EMA(top.Median, 3), top.EMA(top.Median, 3));
			Assert.NotSame(top.EMA(top.Median, 3), top.EMA(top.Median, 4));
			// With a null input, Input is the close series, a different object from Median. So
			// this pair differs only by input.
			Assert.NotSame(top.EMA(top.Median, 3), top.EMA(top.Input, 3));
		}

		[Fact]
		public void TopMomentumFollowsTheCycle()
		{
			// The medians rise 0 to 14, then run from 14 down to −25, because Range(−25, 40)
			// reversed starts at 14. Bars 14 and 15 therefore both have a median of 14.
			double[] medians = Enumerable.Range(0, 15).Concat(Enumerable.Range(-25, 40).Reverse()).Select(i => (double)i).ToArray();
			Bars bars = BarsAt(medians);
			TOP_Momentum top = new TOP_Momentum();
			top.SetUp(bars, null);
			HashSet<Brush> histColors = new HashSet<Brush>();
			for (bars.CurrentBar = 0; bars.CurrentBar < medians.Length; bars.CurrentBar++)
			{
				top.Update();
				if (bars.CurrentBar > 0 && bars.CurrentBar < 15)
					Assert.Equal(100, top.Values[0][0], 9);
				// The signal line must equal the previous bar's momentum line.
				Assert.Equal(top.Values[0][1], top.Values[1][0]);
				histColors.Add(top.PlotBrushes[2][0]);
			}
			Assert.Superset(new HashSet<Brush> { top.PosHistUpColor, top.PosHistDnColor, top.NegHistDnColor, top.NegHistUpColor }, histColors);
		}

		[Fact]
		public void TopMomentumStaysAtZeroOnFlatBars()
		{
			Bars bars = BarsAt(Enumerable.Repeat(5.0, 30));
			TOP_Momentum top = new TOP_Momentum();
			top.SetUp(bars, null);
			for (bars.CurrentBar = 0; bars.CurrentBar < 30; bars.CurrentBar++)
			{
				top.Update();
				Assert.Equal(0, top.Values[0][0]);
			}
		}

		[Fact]
		public void TopMomentumUsesColoursRestoredFromTheirStrings()
		{
			Bars bars = BarsAt(new double[] { 1, 2 });
			// The stub's StringToBrush builds a new Brush from the name. Because Brush is a
			// record, it compares equal to Brushes.Red and the other fixed brushes.
			TOP_Momentum top = new TOP_Momentum() { IndicatorColorSerialize = "Red", SigLineColorSerialize = "Yellow", PosHistUpColorSerialize = "Goldenrod" };
			top.SetUp(bars, null);
			Assert.Equal(Brushes.Red, top.Plots[0].Brush);
			Assert.Equal(Brushes.Yellow, top.Plots[1].Brush);
			Assert.Equal(DashStyleHelper.Dash, top.Plots[1].DashStyleHelper);
			bars.CurrentBar = 1;
			top.Update();
			Assert.Equal(Brushes.Goldenrod, top.PlotBrushes[2][0]);
		}
	}
}
