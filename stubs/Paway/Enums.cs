// Stand-in for the Paway library (Paway.dll): the title-bar system buttons of a Paway form.
using System;

namespace Paway.Windows.Forms
{
    /// <summary>System buttons shown on a form's title bar; combinable.</summary>
    [Flags]
    public enum ESysButton
    {
        Close = 1,
        SystemMenu = 2,
        HelpButton = 4,
    }

    /// <summary>Mouse state of a drawn element.</summary>
    public enum EMouseState
    {
        Normal = 0,
        Checked,
    }
}
