/*
 * Defines a drawing tool that gets all its behaviour from PriceLevel. Its constructor only calls
 * the base constructor and adds no fields or overrides.
 */
#region Using declarations
using System.ComponentModel.DataAnnotations;
using System.Windows;
using System.Windows.Media.Animation;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript;
using NinjaTrader.Core.FloatingPoint;
#endregion

namespace NinjaTrader.NinjaScript.DrawingTools
{
	public class TrendLevel : PriceLevel
	{
        #region Constructor
		public TrendLevel() : base()
		{
        } // end constructor
        #endregion
    }
}
