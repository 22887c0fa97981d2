using System;
using System.Windows.Forms;

namespace LS_Tool
{
	/// <summary>
	/// Class with program entry point.
	/// </summary>
	internal sealed class Program
	{
		/// <summary>
		/// Program entry point.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			// Both calls must come before any window is created; Run returns when MainForm closes.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			MainForm mainForm = new MainForm();
			if (!mainForm.IsDisposed) Application.Run(mainForm);
		}
		
	}
}
