/*
 * Declares the choice of which splitter panel collapses, the visual states a control can be in,
 * and an internal collapsed or expanded flag.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Exam.Controls
{
	public enum CollapsePanel{None,Panel1,Panel2}


    public enum ControlState
    {
        /// <summary>
        /// Normal is pinned to 0, so it is the default value of any unset ControlState.
        /// </summary>
        Normal=0,
        Hover,
        Pressed,
        Focused
    }

	internal enum SpliterPanelState
	{
		Collapsed,
		Expanded
	}
}
