// Stand-in for the chart library's design interfaces.
using System.Data;

namespace Dundas.Charting.WinControl.Design
{
	/// <summary>
	/// A WinForms chart's data series.
	/// </summary>
	public interface IChartDataSourceProvider
	{
		DataSet GetData();
	}
}

namespace Dundas.Charting.WebControl.Design
{
	/// <summary>
	/// A WebForms chart's data series.
	/// </summary>
	public interface IChartDataSourceProvider
	{
		DataSet GetData();
	}
}
