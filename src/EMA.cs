#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
#endregion

// This namespace holds all indicators and is required. Do not change it.
namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// The Exponential Moving Average is a moving average that places a greater
	/// weight and significance on the most recent data points.
	/// </summary>
	public class EMA : Indicator
	{
		#region Variables
		private double			constant1;
		private double			constant2;
		#endregion

		/// <summary>
		/// Sets the defaults and configures the indicator as its state changes.
		/// </summary>
		protected override void OnStateChange()
		{
			#region State.SetDefaults
			if (State == State.SetDefaults)
			{
				Description						= NinjaTrader.Custom.Resource.NinjaScriptIndicatorDescriptionEMA;
				Name							= NinjaTrader.Custom.Resource.NinjaScriptIndicatorNameEMA;
				IsOverlay						= true;
				IsSuspendedWhileInactive		= true;
				Period							= 14;

				AddPlot(Brushes.Goldenrod, NinjaTrader.Custom.Resource.NinjaScriptIndicatorNameEMA);
			}
			#endregion
			#region State.Configure
			else if (State == State.Configure)
			{
				// The smoothing factor is 2/(Period+1). Period 14 gives 2/15 ≈ 0.1333, and
				// constant2 ≈ 0.8667. Both are set in Configure so Period is fixed before any bar
				// is processed.
				constant1		= 2.0 / (1 + Period);
				constant2		= 1 - constant1;
			}
			#endregion
		}

		/// <summary>
		/// Called on each bar update event (incoming tick).
		/// </summary>
		protected override void OnBarUpdate()
		{
			// The first bar has no prior average, so it takes the input as the seed. Later bars
			// blend the input with the previous value. With Period 14 and a prior value of 100, an
			// input of 115 gives 115*0.1333 + 100*0.8667 = 102.
			Value[0] = CurrentBar == 0 ? Input[0] : Input[0] * constant1 + constant2 * Value[1];
		}

		#region Properties
		/// <summary>
		/// The range starts at 1, so constant1 is at most 1. Period 1 makes constant2 zero, and the
		/// average equals the input.
		/// </summary>
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Period", GroupName = "NinjaScriptParameters", Order = 0)]
		public int Period { get; set; }
		#endregion
	}
}

#region NinjaScript generated code
namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator
	{
		private EMA[] cacheEMA;

		public EMA EMA(ISeries<double> input, int period)
		{
			// This reuses a cached instance with the same period and input series instead of
			// building a duplicate. Otherwise a new instance is cached.
			if (cacheEMA != null)
				for (int idx = 0; idx < cacheEMA.Length; idx++)
					if (cacheEMA[idx].Period == period && cacheEMA[idx].Input == input)
						return cacheEMA[idx];
			return CacheIndicator<EMA>(new EMA() { Period = period }, input, ref cacheEMA);
		}
	}
}
#endregion
