/*
 * Reads the XML file named by the second argument, if any, into a chart's data set and shows the
 * series visualizer on it, either directly in "test" mode or through a development host.
 */
using System;
using System.Data;
using Dundas.Charting.SeriesDebuggerSide;
using Microsoft.VisualStudio.DebuggerVisualizers;

/// <summary>
/// The debugged program's chart, of both families; Main does the debugger's part.
/// </summary>
public class Chart : Dundas.Charting.WinControl.Design.IChartDataSourceProvider, Dundas.Charting.WebControl.Design.IChartDataSourceProvider
{
	DataSet series = new DataSet();

	public DataSet GetData()
	{
		return series;
	}

	[STAThread]
	public static void Main(string[] args)
	{
		Chart chart = null;
		if (args.Length > 1)
		{
			chart = new Chart();
			chart.series.ReadXml(args[1]);
		}
		if (args[0] == "test")
		{
			SeriesDbgVisualizer.TestShowVisualizer(chart == null ? null : chart.series);
		}
		else
		{
			// Any first argument other than "win" picks the web object source, and args[0] must
			// always be given.
			new VisualizerDevelopmentHost(chart, typeof(SeriesDbgVisualizer), args[0] == "win" ? typeof(WinSeriesObjectSource) : typeof(WebSeriesObjectSource)).ShowVisualizer();
		}
	}
}
