// Stand-in for the debugger visualizer host, doing its work in one process.
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace Microsoft.VisualStudio.DebuggerVisualizers
{
	/// <summary>
	/// Shows a visualizer's form.
	/// </summary>
	public interface IDialogVisualizerService
	{
		DialogResult ShowDialog(Form form);
	}

	/// <summary>
	/// Reads back what the object source wrote.
	/// </summary>
	public interface IVisualizerObjectProvider
	{
		object GetObject();
	}

	/// <summary>
	/// A visualizer that shows its object in a dialog.
	/// </summary>
	public abstract class DialogDebuggerVisualizer
	{
		protected abstract void Show(IDialogVisualizerService windowService, IVisualizerObjectProvider objectProvider);

		internal void ShowFrom(VisualizerDevelopmentHost host)
		{
			Show(host, host);
		}
	}

	/// <summary>
	/// Writes the debugged object, by default itself.
	/// </summary>
	public class VisualizerObjectSource
	{
		public virtual void GetData(object target, Stream outgoingData)
		{
			if (target != null)
			{
				Serialize(outgoingData, target);
			}
		}

		public static void Serialize(Stream serializationStream, object target)
		{
			new BinaryFormatter().Serialize(serializationStream, target);
		}
	}

	/// <summary>
	/// Runs a visualizer without a debugger.
	/// </summary>
	public class VisualizerDevelopmentHost : IDialogVisualizerService, IVisualizerObjectProvider
	{
		object target;
		Type visualizer;
		Type objectSource;
		MemoryStream data = new MemoryStream();

		public VisualizerDevelopmentHost(object objectToVisualize, Type visualizer)
			: this(objectToVisualize, visualizer, typeof(VisualizerObjectSource))
		{
		}

		public VisualizerDevelopmentHost(object objectToVisualize, Type visualizer, Type visualizerObjectSource)
		{
			target = objectToVisualize;
			this.visualizer = visualizer;
			objectSource = visualizerObjectSource;
		}

		public void ShowVisualizer()
		{
			((VisualizerObjectSource)Activator.CreateInstance(objectSource)).GetData(target, data);
			((DialogDebuggerVisualizer)Activator.CreateInstance(visualizer)).ShowFrom(this);
		}

		public object GetObject()
		{
			data.Position = 0;
			return data.Length == 0 ? null : new BinaryFormatter().Deserialize(data);
		}

		public DialogResult ShowDialog(Form form)
		{
			return form.ShowDialog();
		}
	}
}
