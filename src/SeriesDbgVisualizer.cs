using Microsoft.VisualStudio.DebuggerVisualizers;
using Dundas.Chart.SeriesDebuggerSide;
using System.Windows.Forms;
using System.Data;
using Dundas.Charting.WebControl.Design;
using Dundas.Charting.WinControl.Design;
using System.IO;

[assembly: System.Diagnostics.DebuggerVisualizer(typeof(Dundas.Charting.SeriesDebuggerSide.SeriesDbgVisualizer), typeof(Dundas.Charting.SeriesDebuggerSide.WinSeriesObjectSource), Target = typeof(Dundas.Charting.WinControl.Design.IChartDataSourceProvider), Description = "Dundas Chart data series visualizer (WinForms)")]
[assembly: System.Diagnostics.DebuggerVisualizer(typeof(Dundas.Charting.SeriesDebuggerSide.SeriesDbgVisualizer), typeof(Dundas.Charting.SeriesDebuggerSide.WebSeriesObjectSource), Target = typeof(Dundas.Charting.WebControl.Design.IChartDataSourceProvider), Description = "Dundas Chart data series visualizer (WebForms)")]

namespace Dundas.Charting.SeriesDebuggerSide
{
	/// <summary>
	/// SeriesDbgVisualizer - a .NET Framework class which is called by the .NET 2.0 
	/// debugger. It is responsible for creating a display UI and for displaying 
	/// information.
	/// </summary>
	public class SeriesDbgVisualizer : DialogDebuggerVisualizer
	{
		/// <summary>
		/// Called by the debugger when it is time to visualize an object, using the visualizer
		/// service in Visual Studio (passed in as an argument here) to show the UI.
		/// </summary>
		protected override void Show(IDialogVisualizerService windowService, IVisualizerObjectProvider objectProvider)
		{
			// GetObject deserializes whatever the object source wrote; when the source wrote
			// nothing or something that is not a DataSet, the cast yields null and the message
			// branches below run.
			DataSet data = objectProvider.GetObject() as DataSet;
            if (data != null)
			{
				// The form is created per call and disposed in the finally block, so a failure
				// while showing the dialog does not leak the window handle.
				SeriesVisForm form = new SeriesVisForm();
                try
                {
                    form.ShowSeries(data, windowService);
                }
                finally
                {
                    if (form != null)
                    {
                        form.Dispose();
                    }
                }
			}
			else if (objectProvider.GetObject()==null)
			{
				MessageBox.Show("Cannot create visualizer : object is null");
			}
			else
			{
				// The target's ToString text is shown so the developer can see what was received
				// instead of a DataSet.
				MessageBox.Show("Cannot create visualizer :" + objectProvider.GetObject().ToString());
			}
		}

		// The following method will allow you to test your visualizer 
		//  without having to debug it.

		/// <summary>
		/// Debug/Test the <see cref="SeriesDbgVisualizer"/> object visualizer.
		/// </summary>
		public static void TestShowVisualizer(object objectToVisualize)
		{
			// Hosts the visualizer outside a debugging session, running both the object source and
			// the dialog in the current process.
			VisualizerDevelopmentHost visualizerHost = new VisualizerDevelopmentHost(objectToVisualize, typeof(SeriesDbgVisualizer));
			visualizerHost.ShowVisualizer();
		}
	}

	/// <summary>
	/// ObjectSource for Web
	/// </summary>
	public class WebSeriesObjectSource : VisualizerObjectSource
	{
		/// <summary>
		/// Runs in the debuggee process. Only targets implementing the web IChartDataSourceProvider
		/// are serialized; for any other target the stream is left empty.
		/// </summary>
		public override void GetData(object target, Stream outgoingData)
		{
            Dundas.Charting.WebControl.Design.IChartDataSourceProvider provider = target as Dundas.Charting.WebControl.Design.IChartDataSourceProvider;
            if (provider != null)
            {
                Serialize(outgoingData, provider.GetData());
            }
		}
	}
	/// <summary>
	/// ObjectSource for WinForms
	/// </summary>
	public class WinSeriesObjectSource : VisualizerObjectSource
	{
		/// <summary>
		/// Same contract as the web source, but matches the WinForms IChartDataSourceProvider
		/// interface, so each registration handles only its own chart family.
		/// </summary>
		public override void GetData(object target, Stream outgoingData)
		{
			Dundas.Charting.WinControl.Design.IChartDataSourceProvider provider = target as Dundas.Charting.WinControl.Design.IChartDataSourceProvider;
			if (provider != null)
			{
				Serialize(outgoingData, provider.GetData());
			}
		}
	}
}
