/*
 * Checks what the series visualizer opens, both through the development host and through
 * TestShowVisualizer, against two series read from the example XML file. Opened starts a WinForms
 * timer before the blocking show call, so the tick runs inside the dialog's message loop, reads
 * the first open form, closes it and returns what it showed.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dundas.Charting.SeriesDebuggerSide;
using Microsoft.VisualStudio.DebuggerVisualizers;
using Xunit;

public class VisualizerTests
{
	/// <summary>
	/// Expected rendering is each tab's name, then its grid's cell values row by row, with each tab
	/// ending in a semicolon.
	/// </summary>
	const string TwoTabs = "Sales=1 10 2 20;Costs=1 5 2 8;";

	class WinChart : Dundas.Charting.WinControl.Design.IChartDataSourceProvider
	{
		public DataSet GetData() { return TwoSeries(); }
	}

	class WebChart : Dundas.Charting.WebControl.Design.IChartDataSourceProvider
	{
		public DataSet GetData() { return TwoSeries(); }
	}

	static DataSet TwoSeries()
	{
		DataSet data = new DataSet();
		data.ReadXml("../../../../example/series.xml");
		return data;
	}

	// Runs show and tells what opened: a message box's text, or each tab with its grid's rows.
	static string Opened(Action show)
	{
		string seen = null;
		Timer timer = new Timer();
		timer.Tick += delegate
		{
			timer.Stop();
			Form form = Application.OpenForms[0];
			// The field is read by reflection and is null on forms without it, so for a tab form
			// seen starts as null and the concatenation below treats it as empty.
			seen = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form);
			foreach (TabPage page in form.Controls.OfType<TabControl>().SelectMany(tabs => tabs.TabPages.Cast<TabPage>()))
			{
				DataGridView grid = (DataGridView)page.Controls[0];
				// Skips the grid's blank new-row placeholder so only data rows count.
				seen += page.Text + "=" + string.Join(" ", grid.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).SelectMany(row => row.Cells.Cast<DataGridViewCell>()).Select(cell => cell.Value)) + ";";
			}
			form.Close();
		};
		timer.Start();
		show();
		return seen;
	}

	static string Host(object chart, Type objectSource)
	{
		return Opened(() => new VisualizerDevelopmentHost(chart, typeof(SeriesDbgVisualizer), objectSource).ShowVisualizer());
	}

	[Fact]
	public void WinSourceShowsEachSeriesOnItsTab()
	{
		Assert.Equal(TwoTabs, Host(new WinChart(), typeof(WinSeriesObjectSource)));
	}

	[Fact]
	public void WebSourceShowsWebChartsOnly()
	{
		Assert.Equal(TwoTabs, Host(new WebChart(), typeof(WebSeriesObjectSource)));
		Assert.Equal("Cannot create visualizer : object is null", Host(new WinChart(), typeof(WebSeriesObjectSource)));
	}

	[Fact]
	public void TestShowVisualizerShowsDataSetAndReportsOtherObjects()
	{
		Assert.Equal(TwoTabs, Opened(() => SeriesDbgVisualizer.TestShowVisualizer(TwoSeries())));
		Assert.Equal("Cannot create visualizer :not a data set", Opened(() => SeriesDbgVisualizer.TestShowVisualizer("not a data set")));
	}
}
