// Stand-in for the check box and radio button of the Gdu.WinFormUI library (no package is served),
// written from their callers here: the standard controls, whose SetNewTheme applies the theme's
// text font and colour, so the box is drawn and sized in them.
using System.Drawing;
using System.Windows.Forms;

namespace Gdu.WinFormUI
{
    public class GMCheckBoxThemeBase
    {
        public Font TextFont { get; set; }
        public Color TextColor { get; set; }
    }

    public class ThemeCheckBoxGreen : GMCheckBoxThemeBase
    {
    }

    public class GMRadioButtonThemeBase
    {
        public Font TextFont { get; set; }
        public Color TextColor { get; set; }
    }

    public class GMCheckBox : CheckBox
    {
        public void SetNewTheme(GMCheckBoxThemeBase theme)
        {
            if (theme.TextFont != null) Font = theme.TextFont;
            if (!theme.TextColor.IsEmpty) ForeColor = theme.TextColor;
        }
    }

    public class GMRadioButton : RadioButton
    {
        public void SetNewTheme(GMRadioButtonThemeBase theme)
        {
            if (theme.TextFont != null) Font = theme.TextFont;
            if (!theme.TextColor.IsEmpty) ForeColor = theme.TextColor;
        }
    }
}
