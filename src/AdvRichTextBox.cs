using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LS_Tool
{
	public enum TextAlign
	{
		Left = 1,
		Right = 2,
		Center = 3,
		Justify = 4
	}

	/// <summary>
	/// RichTextBox whose alignment takes TextAlign and which can show controls (the figures of the
	/// help document) where a marker text stands in the document.
	/// </summary>
	public class AdvRichTextBox : RichTextBox
	{
		private readonly List<KeyValuePair<Control, int>> added = new List<KeyValuePair<Control, int>>();

		public AdvRichTextBox()
		{
			VScroll += delegate { PlaceControls(); };
			Resize += delegate { PlaceControls(); };
		}

		/// <summary>
		/// Windows Forms' RichTextBox offers left, right and centred paragraphs; justified text is
		/// set as left-aligned.
		/// </summary>
		public new TextAlign SelectionAlignment
		{
			get
			{
				if (base.SelectionAlignment == HorizontalAlignment.Right) return TextAlign.Right;
				if (base.SelectionAlignment == HorizontalAlignment.Center) return TextAlign.Center;
				return TextAlign.Left;
			}
			set
			{
				if (value == TextAlign.Right) base.SelectionAlignment = HorizontalAlignment.Right;
				else if (value == TextAlign.Center) base.SelectionAlignment = HorizontalAlignment.Center;
				else base.SelectionAlignment = HorizontalAlignment.Left;
			}
		}

		/// <summary>
		/// Windows Forms shows a null line as an empty one; Mono's TextBoxBase throws on it.
		/// </summary>
		public new string[] Lines
		{
			get { return base.Lines; }
			set { base.Lines = Array.ConvertAll(value, line => line ?? ""); }
		}

		/// <summary>
		/// Shows the control on the line below the first occurrence of marker; a marker that is
		/// not in the text adds nothing.
		/// </summary>
		public void AddControl(Control control, string marker)
		{
			int index = Text.IndexOf(marker, StringComparison.Ordinal);
			if (index < 0) return;
			added.Add(new KeyValuePair<Control, int>(control, index));
			Controls.Add(control);
			PlaceControls();
		}

		/// <summary>
		/// Takes out again every control that AddControl added.
		/// </summary>
		public void Remove()
		{
			foreach (KeyValuePair<Control, int> pair in added)
			{
				Controls.Remove(pair.Key);
				pair.Key.Dispose();
			}
			added.Clear();
		}

		private void PlaceControls()
		{
			foreach (KeyValuePair<Control, int> pair in added)
			{
				Point at = GetPositionFromCharIndex(pair.Value);
				pair.Key.Location = new Point(at.X, at.Y + Font.Height);
			}
		}
	}
}
