using System.Data;
using System.Windows.Forms;
using Microsoft.VisualStudio.DebuggerVisualizers;

namespace Dundas.Chart.SeriesDebuggerSide
{
	/// <summary>
	/// The dialog that shows a chart's data series, each on a tab of its own.
	/// </summary>
	public class SeriesVisForm : Form
	{
		/// <summary>
		/// Puts each table of the data set, one series, in a grid on its own tab and shows the dialog.
		/// </summary>
		public void ShowSeries(DataSet data, IDialogVisualizerService windowService)
		{
			Text = "Chart data series";
			TabControl tabs = new TabControl { Dock = DockStyle.Fill };
			foreach (DataTable table in data.Tables)
			{
				TabPage page = new TabPage(table.TableName);
				page.Controls.Add(new DataGridView { Dock = DockStyle.Fill, DataSource = table });
				tabs.TabPages.Add(page);
			}
			Controls.Add(tabs);
			windowService.ShowDialog(this);
		}
	}
}
