/*
 * Computes a momentum oscillator from bar-to-bar changes in the median price. The signed and
 * absolute changes are each smoothed by two chained EMAs, and their ratio, scaled by 100, is the
 * momentum line. A 9-period EMA of that line is subtracted from it to give a histogram, which is
 * coloured by its sign and direction. OnStateChange sets defaults and then creates the working
 * series in Configure, before OnBarUpdate uses them.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.Indicators;
#endregion

namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// "U.S. Cycle Momentum Indicator (CMI)"
	/// The U.S. CMI tracks where we are in the middle of the long-term US cycle
	/// </summary>

	public class TOP_Momentum : Indicator
	{
        #region Variables
 
		/// <summary>
		/// Candle holds the signed change of Median from the previous bar, and CandleAbs holds its
		/// size. They feed the numerator and denominator of the ratio.
		/// </summary>
		private Series<double> Candle;
		private Series<double> CandleAbs;
		/// <summary>
		/// Oscillator value for each bar. For example, if every median change is +0.5, both
		/// smoothed values settle at 0.5, so CMom reaches 100.
		/// </summary>
		private Series<double> CMom;
		private Series<double> MomHist;
		#endregion
        protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				MomLength						= 12;
				SmoothLength					= 21;
				IndicatorColor					= Brushes.Blue;
				SigLineColor                    = Brushes.Cyan;
				PosHistUpColor					= Brushes.Green;
				PosHistDnColor					= Brushes.DarkGreen;
				NegHistDnColor					= Brushes.Red;
				NegHistUpColor					= Brushes.DarkRed;
           	 	
				Description						= @"Represents where we are in the middle of the long-term US cycle";
				Name							= "TOP_Momentum";
          
				AddPlot(new Stroke(Brushes.Blue, 2), PlotStyle.Line, "MomLine");
				AddPlot(new Stroke(Brushes.Cyan, 1), PlotStyle.Line, "SigLine");
				AddPlot(new Stroke(Brushes.Yellow, 3), PlotStyle.Bar, "CycleHist");
           	 	
				ArePlotsConfigurable			= false;
				AreLinesConfigurable			= false;
				IsOverlay						= false;
				// Index 0 in OnBarUpdate is therefore the last completed bar, not a forming one.
				Calculate						= Calculate.OnBarClose;
			}
			else if (State == State.Configure)
			{
				// The user's colour properties replace the AddPlot colours here, once SetDefaults
				// has run and the settings are applied.
				Plots[0].Brush			= IndicatorColor;
				Plots[1].Brush			= SigLineColor;
				Plots[1].DashStyleHelper= DashStyleHelper.Dash;
           
				// Each series holds one value per bar of this indicator, so [1] reads the previous
				// bar.
				Candle				= new Series<double>(this);
				CandleAbs			= new Series<double>(this);
				CMom 				= new Series<double>(this);
				MomHist	 			= new Series<double>(this);
			}
		}

		protected override void OnBarUpdate()
		{
            // Median[1] is read below, so the first bar has no earlier value to subtract and
            // produces no output.
            if (CurrentBar < 1)
                return;
           
            Candle[0]					=  Median[0] - Median[1];
			CandleAbs[0]                = Math.Abs(Median[0] - Median[1]);
			// The denominator is floored at 0.000001 so that flat prices do not divide by zero. In
			// that case the numerator is also near zero.
			double max				=  Math.Max(EMA(EMA(CandleAbs, MomLength), SmoothLength)[0],.000001);
			CMom[0]					= 100 * (EMA(EMA(Candle, MomLength), SmoothLength)[0] / max);
 
			// EMA() returns a cached instance for each input and period, so these nested calls
			// reuse the same indicators on every bar.
			double cmomSignal		= EMA(CMom, 9)[0];

			MomHist[0] 				=  CMom[0]- cmomSignal;
				
			Values[0][0]			= CMom[0];			// cmom
			// This plot takes the previous bar's momentum value, a one-bar lag, rather than
			// cmomSignal.
			Values[1][0]			= CMom[1];			// signal line
			// The value is doubled only for display; the colouring checks below use the undoubled
			// MomHist.
			Values[2][0]			= MomHist[0]*2;			// MomHist
			   	
			// The four checks split bars by sign and by change from the previous bar, and exactly
			// one matches. For example, 3 after 5 is non-negative and falling, so it gets
			// PosHistDnColor.
			if(MomHist[0] >= 0)
			{
				if (MomHist[0] >= MomHist[1])
					 PlotBrushes[2][0]	= PosHistUpColor;
			}	
	    	 		
			if(MomHist[0] >= 0)
			{	// positive histogram
			     if (MomHist[0] < MomHist[1])
			    	PlotBrushes[2][0]	= PosHistDnColor; 
			}
	    	
			if(MomHist[0] < 0)
			{
			    if(MomHist[0] <= MomHist[1]) 	
			    	PlotBrushes[2][0]	= NegHistDnColor;
			}	
	    	 		
			if(MomHist[0] < 0)
			{
				if(MomHist[0] >  MomHist[1])
			        PlotBrushes[2][0] = NegHistUpColor;
			}
 
		}
 
		#region Properties
		/// <summary>
		/// Both lengths must be at least 1 to form a valid EMA period.
		/// </summary>
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		[Display(Name="MomLength", GroupName="Parameters", Order=1)]
		public int MomLength
		{ get; set; }

		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		[Display(Name="SmoothLength", GroupName="Parameters", Order=2)]
		public int SmoothLength
		{ get; set; }


		[XmlIgnore]
		[NinjaScriptProperty]
		[Display(Name="IndicatorColor", GroupName="Parameters", Order=3)]
		public Brush IndicatorColor{ get; set; }
		/// <summary>
		/// A Brush cannot be XML-serialized, so each colour is saved through a hidden string
		/// property, while the Brush itself is marked XmlIgnore.
		/// </summary>
		[Browsable(false)]
		public string IndicatorColorSerialize
		{
			get { return Serialize.BrushToString(IndicatorColor); }
			set { IndicatorColor = Serialize.StringToBrush(value); }
		}
 
		[XmlIgnore]
		[NinjaScriptProperty]
		[Display(Name="SigLineColor", GroupName="Parameters", Order=4)]
		public Brush SigLineColor{ get; set; }
		[Browsable(false)]
		public string SigLineColorSerialize
		{
			get { return Serialize.BrushToString(SigLineColor); }
			set { SigLineColor = Serialize.StringToBrush(value); }
		}
 
		[XmlIgnore]
		[NinjaScriptProperty]
		[Display(Name="PosHistUpColor", GroupName="Parameters", Order=5)]
		public Brush PosHistUpColor{ get; set; }
		[Browsable(false)]
		public string PosHistUpColorSerialize
		{
			get { return Serialize.BrushToString(PosHistUpColor); }
			set { PosHistUpColor = Serialize.StringToBrush(value); }
		}
	
		[XmlIgnore]
		[NinjaScriptProperty]
		[Display(Name="PosHistDnColor", GroupName="Parameters", Order=6)]
		public Brush PosHistDnColor{ get; set; }
		[Browsable(false)]
		public string PosHistDnColorSerialize
		{
			get { return Serialize.BrushToString(PosHistDnColor); }
			set { PosHistDnColor = Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore]
		[NinjaScriptProperty]
		[Display(Name="NegHistUpColor", GroupName="Parameters", Order=7)]
		public Brush NegHistUpColor{ get; set; }
		[Browsable(false)]
		public string NegHistUpColorSerialize
		{
			get { return Serialize.BrushToString(NegHistUpColor); }
			set { NegHistUpColor = Serialize.StringToBrush(value); }
		}

		[XmlIgnore]
		[NinjaScriptProperty]
		[Display(Name="NegHistDnColor", GroupName="Parameters", Order=8)]
		public Brush NegHistDnColor{ get; set; }
		[Browsable(false)]
		public string NegHistDnColorSerialize
		{
			get { return Serialize.BrushToString(NegHistDnColor); }
			set { NegHistDnColor = Serialize.StringToBrush(value); }
		}
	
		#endregion
	}
}
