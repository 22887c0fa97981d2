// Stand-in for the GrayIris tab control library (YaTabControl and its helpers), which no package
// registry serves. Only the members LS_Tool uses; the tab work is handed on to the Windows Forms
// TabControl, and TabChanging is raised from its Selecting event, so a click on a tab and code
// that sets SelectedTab both go through it and honour Cancel.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GrayIris.Utilities.UI.Controls
{
    public enum YaScrollButtonStyle { Never, Always, Auto }

    /// <summary>Draws the tabs; the stand-in leaves the drawing to TabControl.</summary>
    public class XlTabDrawer { }

    public class TabChangingEventArgs : EventArgs
    {
        public TabChangingEventArgs(int currentIndex, int newIndex)
        {
            CurrentIndex = currentIndex;
            NewIndex = newIndex;
        }
        public int CurrentIndex { get; private set; }
        public int NewIndex { get; private set; }
        public bool Cancel { get; set; }
    }

    public delegate void TabChangingEventHandler(object sender, TabChangingEventArgs tcea);

    public class YaTabPage : TabPage { }

    public class YaTabControl : TabControl
    {
        public event TabChangingEventHandler TabChanging;

        public Color ActiveColor { get; set; }
        public Color InactiveColor { get; set; }
        public Color BorderColor { get; set; }
        public int ImageIndex { get; set; }
        public YaScrollButtonStyle ScrollButtonStyle { get; set; }
        public DockStyle TabDock { get; set; }
        public XlTabDrawer TabDrawer { get; set; }
        public Font TabFont { get; set; }

        private int current;

        // Deselecting comes first, with the tab that is left.
        protected override void OnDeselecting(TabControlCancelEventArgs e)
        {
            current = e.TabPageIndex;
            base.OnDeselecting(e);
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            TabChangingEventArgs tcea = new TabChangingEventArgs(current, e.TabPageIndex);
            if (TabChanging != null)
                TabChanging(this, tcea);
            // A handler that restarts the program has closed the control with its form: the
            // change stops here.
            if (IsDisposed || Disposing)
            {
                e.Cancel = true;
                return;
            }
            e.Cancel = tcea.Cancel;
            base.OnSelecting(e);
        }
    }
}
