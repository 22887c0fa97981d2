/*
 * Declares static state for MainForm that every instance shares: a text buffer and a count of its
 * lines.
 */
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GrayIris.Utilities;
using Control = System.Windows.Forms.Control;
using Keys = System.Windows.Forms.Keys;
using Stopwatch = System.Diagnostics.Stopwatch;
using Timer = System.Windows.Forms.Timer;

namespace LS_Tool
{
	/// <summary>
	/// Description of MainForm.
	/// </summary>
	public partial class MainForm : Form
	{
		#region Attributes

		private static StringBuilder Output;
		/// <summary>
		/// Static like Output, so one count holds for the whole process.
		/// </summary>
		private static int numOutputLines;

		#endregion
	}
}
