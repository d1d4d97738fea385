// Plain stand-in for NinjaTrader 8, the host that loads NinjaScript: the members that src/ calls,
// and the host's part of feeding bars to an indicator.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NinjaTrader.Data;
using NinjaTrader.Gui;

namespace NinjaTrader.Cbi
{
}

namespace NinjaTrader.Core.FloatingPoint
{
}

namespace NinjaTrader.Gui.Chart
{
}

namespace NinjaTrader.Gui.Tools
{
}

namespace NinjaTrader.Custom
{
	public static class Resource
	{
		public static string NinjaScriptIndicatorNameEMA { get { return "EMA"; } }
		public static string NinjaScriptIndicatorDescriptionEMA { get { return "The Exponential Moving Average is a moving average that places a greater weight and significance on the most recent data points."; } }
		public static string Period { get { return "Period"; } }
		public static string NinjaScriptParameters { get { return "Parameters"; } }
	}
}

namespace NinjaTrader.Data
{
	public class Bars
	{
		public List<double> High { get; } = new List<double>();
		public List<double> Low { get; } = new List<double>();
		public List<double> Close { get; } = new List<double>();
		public int CurrentBar { get; set; }
	}
}

namespace NinjaTrader.Gui
{
	public enum PlotStyle
	{
		Line,
		Bar
	}

	public enum DashStyleHelper
	{
		Solid,
		Dash
	}

	public class Stroke
	{
		/// <summary>
		/// The width argument is dropped here, whereas NinjaTrader's Stroke keeps it as its Width.
		/// </summary>
		public Stroke(Brush brush, float width)
		{
			Brush = brush;
		}

		public Brush Brush { get; set; }
	}

	public class Plot
	{
		public Brush Brush { get; set; }
		public DashStyleHelper DashStyleHelper { get; set; }
	}

	public static class Serialize
	{
		public static string BrushToString(Brush brush)
		{
			return brush.Name;
		}

		public static Brush StringToBrush(string name)
		{
			return new Brush(name);
		}
	}
}

namespace NinjaTrader.NinjaScript
{
	public enum State
	{
		SetDefaults,
		Configure
	}

	public enum Calculate
	{
		OnBarClose
	}

	public class NinjaScriptPropertyAttribute : Attribute
	{
	}

	public interface ISeries<T>
	{
		T this[int barsAgo] { get; }
	}

	public class Series<T> : ISeries<T>
	{
		private readonly Indicators.Indicator owner;
		private readonly List<T> values = new List<T>();

		public Series(Indicators.Indicator owner)
		{
			this.owner = owner;
		}

		public T this[int barsAgo]
		{
			get
			{
				int bar = owner.Bars.CurrentBar - barsAgo;
				return bar >= 0 && bar < values.Count ? values[bar] : default(T);
			}
			set
			{
				int bar = owner.Bars.CurrentBar - barsAgo;
				while (values.Count <= bar)
					values.Add(default(T));
				values[bar] = value;
			}
		}
	}
}

namespace NinjaTrader.NinjaScript.DrawingTools
{
	public class PriceLevel
	{
	}
}

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : ISeries<double>
	{
		private Series<double> closes;

		public Indicator()
		{
			State = State.SetDefaults;
			OnStateChange();
		}

		public string Description { get; set; }
		public string Name { get; set; }
		public bool IsOverlay { get; set; }
		public bool IsSuspendedWhileInactive { get; set; }
		public bool ArePlotsConfigurable { get; set; }
		public bool AreLinesConfigurable { get; set; }
		public Calculate Calculate { get; set; }
		public State State { get; private set; }
		public int CurrentBar { get; private set; } = -1;
		public ISeries<double> Input { get; private set; }
		public Series<double> Median { get; private set; }
		public List<Series<double>> Values { get; } = new List<Series<double>>();
		public Series<double> Value { get { return Values[0]; } }
		public List<Plot> Plots { get; } = new List<Plot>();
		public List<Series<Brush>> PlotBrushes { get; } = new List<Series<Brush>>();
		internal Bars Bars { get; private set; }

		public double this[int barsAgo]
		{
			get
			{
				Update();
				return Value[barsAgo];
			}
		}

		protected void AddPlot(Brush brush, string name)
		{
			AddPlot(new Stroke(brush, 1), PlotStyle.Line, name);
		}

		/// <summary>
		/// This stub keeps only the stroke's brush and ignores plotStyle and name. In NinjaTrader
		/// they set the plot's style and name.
		/// </summary>
		protected void AddPlot(Stroke stroke, PlotStyle plotStyle, string name)
		{
			Plots.Add(new Plot { Brush = stroke.Brush });
			Values.Add(new Series<double>(this));
			PlotBrushes.Add(new Series<Brush>(this));
		}

		protected virtual void OnStateChange()
		{
		}

		protected virtual void OnBarUpdate()
		{
		}

		public void SetUp(Bars bars, ISeries<double> input)
		{
			Bars = bars;
			Median = new Series<double>(this);
			closes = new Series<double>(this);
			Input = input ?? closes;
			State = State.Configure;
			OnStateChange();
		}

		public void Update()
		{
			int bar = Bars.CurrentBar;
			while (CurrentBar < bar)
			{
				Bars.CurrentBar = ++CurrentBar;
				Median[0] = (Bars.High[CurrentBar] + Bars.Low[CurrentBar]) / 2;
				closes[0] = Bars.Close[CurrentBar];
				OnBarUpdate();
			}
			Bars.CurrentBar = bar;
		}

		protected T CacheIndicator<T>(T indicator, ISeries<double> input, ref T[] cache) where T : Indicator
		{
			indicator.SetUp(Bars, input);
			cache = (cache ?? new T[0]).Append(indicator).ToArray();
			return indicator;
		}
	}
}
