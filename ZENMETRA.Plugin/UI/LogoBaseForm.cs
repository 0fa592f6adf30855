/*
 * A base form that frames its content with a theme-coloured border and tints that border by focus.
 * The constructor sets the padding and the active colour, activation restores that colour and
 * deactivation switches to the passive one. The static bounds are read only in the constructor, so
 * changing them later leaves existing forms as they were.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENMETRA.Plugin.UI
{
    /// <summary>
    /// Plugin formlarının temel formu: Tiger temasının kenar rengini ve maksimum boyutunu uygular.
    /// </summary>
    public class LogoBaseForm : Form
    {
        #region Static Theme And Bounds

        public static string DefaultThemeColor = "#9EC0CC";
        public static string DefaultPassiveThemeColor = "#B1D7E6";

        public static int FormMaxHeight;
        public static int FormMaxWidth;
        public static int FormTopPosition;
        public static int FormLeftPosition;

        #endregion

        public IntPtr MainERPFormHandleId;

        public LogoBaseForm()
        {
            // designer dosyaları içeriği (5, 26) konumuna yerleştirir; kenar tema rengiyle görünür
            Padding = new Padding(5, 26, 5, 5);
            BackColor = ColorTranslator.FromHtml(DefaultThemeColor);

            // When both the width and the height are zero or below, MaximizedBounds keeps its
            // default.
            if (FormMaxWidth > 0 || FormMaxHeight > 0)
            {
                MaximizedBounds = new Rectangle(FormLeftPosition, FormTopPosition, FormMaxWidth, FormMaxHeight);
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            BackColor = ColorTranslator.FromHtml(DefaultThemeColor);
            base.OnActivated(e);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            BackColor = ColorTranslator.FromHtml(DefaultPassiveThemeColor);
            base.OnDeactivate(e);
        }
    }
}
