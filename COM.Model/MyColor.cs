/*
 * Supplies shared brushes for chart, panel, title bar and scroller drawing, built once in the
 * static constructor. Three are taken from the current application's resources and three are fixed
 * colors.
 */
namespace COM.Model
{
    using System.Windows.Media;

    public class MyColor
    {
        /// <summary>
        /// Runs on first use of the class, so Application.Current must already exist or the type
        /// fails to initialize. A missing "backColorGreen" key gives null, which the cast keeps as
        /// null.
        /// </summary>
        static MyColor()
        {
            ChartPanelBackground = (Brush)System.Windows.Application.Current.Resources["backColorGreen"];
            InfoPanelBackground = new SolidColorBrush(Color.FromRgb(17, 17, 17));
            // Alpha 120 of 255 makes the track brush about half transparent.
            ScrollerTrackButtonsBackground = new SolidColorBrush(Color.FromArgb(120, 58, 62, 69));
            TrendStroke = (Brush)System.Windows.Application.Current.Resources["backColorGreen"];
            // Alpha 80 of 255 leaves the thumb about one third opaque.
            ThumbBackground = new SolidColorBrush(Color.FromArgb(80, 172, 166, 166));
            TitleBarBackground = (Brush)System.Windows.Application.Current.Resources["backColorGreen"];
        }

        public static readonly Brush ChartPanelBackground;

        public static readonly Brush InfoPanelBackground;

        public static readonly Brush ScrollerTrackButtonsBackground;

        public static readonly Brush TrendStroke;

        public static readonly Brush ThumbBackground;

        public static readonly Brush TitleBarBackground;
    }
}
