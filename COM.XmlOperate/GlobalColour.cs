/*
 * Holds the shared WPF brushes and colours used for chart drawing, kept as static readonly fields
 * that are created once, when the class is first used. All but one are fixed RGB or ARGB values;
 * DefaultBackground is taken from the running application's resources.
 */
using System.Windows;
using System.Windows.Media;

namespace COM.XmlOperate
{
    public static class GlobalColour
    {
        public static readonly Brush TrendStroke = new SolidColorBrush(Color.FromRgb(127, 129, 132));

        /// <summary>
        /// The alpha of 80 out of 255 makes this brush about one third opaque, so content under the
        /// thumb stays visible.
        /// </summary>
        public static readonly Brush ThumbBackground = new SolidColorBrush(Color.FromArgb(80, 172, 166, 166));

        /// <summary>
        /// This is read in the type initializer, so the class must not be touched before a WPF
        /// Application with this resource key exists. A null Application.Current would make the
        /// first access to any field here fail.
        /// </summary>
        public static readonly Brush DefaultBackground = (Brush)Application.Current.Resources["背景"];

        /// <summary>
        /// DownColor and UpColor are separate from SeriesDownColor and SeriesUpColor and
        /// ChartDownColor and ChartUpColor, so changing one pair leaves the others unchanged.
        /// </summary>
        public static readonly Color DownColor = Color.FromRgb(84, 255, 255);

        public static readonly Color UpColor = Color.FromRgb(255, 84, 84);

        public static readonly Color Ma5StrokeColor = Color.FromRgb(230, 230, 230);

        public static readonly Color Ma10StrokeColor = Color.FromRgb(240, 248, 136);

        public static readonly Color Ma20StrokeColor = Color.FromRgb(135, 72, 114);

        public static readonly Color Ma60StrokeColor = Color.FromRgb(128, 204, 214);

        public static readonly Color Ma120StrokeColor = Color.FromRgb(11, 226, 174);

        public static readonly Color IndicatorColor1 = Color.FromRgb(153, 72, 151);

        public static readonly Color IndicatorColor2 = Color.FromRgb(240, 248, 136);

        public static readonly Color IndicatorColor3 = Color.FromRgb(230, 230, 230);

        public static readonly Color SeriesStrokeColor = Color.FromRgb(150, 150, 150);

        public static readonly Color WavgSeriesStrokeColor = Color.FromRgb(222, 183, 25);

        public static readonly Color SeriesDownColor = Color.FromRgb(41, 184, 30);

        public static readonly Color SeriesUpColor = Color.FromRgb(245, 29, 39);

        public static readonly Color ChartDownColor = Color.FromRgb(153, 72, 151);

        public static readonly Color ChartUpColor = Color.FromRgb(240, 248, 136);
    }
}
