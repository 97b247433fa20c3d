/*
 * Holds process-wide static settings: the time window shown on screen, the full timeline bounds,
 * the drawing panel size, shared fonts and pens, and the data file path. The conversion methods
 * map between pixel positions on a panel of width panelWidth and times. One pair of methods works
 * against the visible window from visuStart to visuStop, the other against the whole span from
 * zero to durationMax. They only give sensible results once these static fields have been set.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;


namespace cyteVik
{
    public class Parameters
    {
        public static bool isMono = false;

        // les temps
        public static TimeSpan visuStart;
        public static TimeSpan visuStop;
        public static TimeSpan absoluteStart;
        public static TimeSpan durationMax;
        public static TimeSpan audioStart;	        // début absolu de l'audio (tout dépend du delai)

        // gestion de l'affichage
        internal static int panelWidth;
        internal static int panelHeight;

        public Parameters()
        {
        }

        // retourne le dossier de l'application
        static internal string getBasePath()
        {
            // Drops the last path segment of the per-user data folder and keeps a trailing
            // separator, so file names can be appended directly.
            string ret = Application.UserAppDataPath;
            // Cutting at the last separator removes the final folder of the user data path; if no
            // separator is found the path is returned unchanged, with no separator added.
            int i = ret.LastIndexOf(Path.DirectorySeparatorChar);
            if (i > -1)
            {
                ret = ret.Substring(0, i);
                ret += Path.DirectorySeparatorChar;
            }

            return (ret);
        }

        // conversion temps <=> position ecran
        internal static TimeSpan PositionEcranToTotalTimeSpan(int i)
        {
            TimeSpan ret = TimeSpan.Zero;

            // A zero width would divide by zero, so the method then returns TimeSpan.Zero.
            if (panelWidth > 0)
            {
                // Example: panelWidth 800, i 200 and durationMax 4 min give d 0.25 and a result of
                // 1 min.
                double d = (double)i / panelWidth;
                long t = (long)(d * durationMax.Ticks);
                ret = new TimeSpan(t);
            }

            return (ret);
        }
        
        internal static TimeSpan PositionEcranToTimeSpan(int i)
        {
            // The result starts at visuStart, so position 0 maps to the left edge of the visible
            // window rather than to zero.
            TimeSpan ret = visuStart;

            if (panelWidth > 0)
            {
                double d = (double)i / panelWidth;
                long t = (long)(d * (visuStop.Ticks - visuStart.Ticks));
                ret = ret.Add(new TimeSpan(t));
            }

            return (ret);
        }

        internal static int TimeSpanToPositionEcran(TimeSpan t)
        {
            int ret = 0;

            long delta = visuStop.Subtract(visuStart).Ticks;
            // An empty or reversed window gives position 0. Times before visuStart give negative
            // positions and times after visuStop give positions past panelWidth; they are not
            // clamped.
            if (delta > 0)
            {
                double r = (double)(t.Ticks - visuStart.Ticks) / delta;
                // Adding 0.5 before the cast rounds positive results to the nearest pixel:
                // visuStart 10 s, visuStop 30 s, width 400 and t 15 s give r 0.25, then 100.5,
                // cast to 100.
                ret = (int)(0.5 + panelWidth * r);
            }

            return (ret);
        }

        internal static int TotalTimeSpanToPositionEcran(TimeSpan t)
        {
            int ret = 0;

            long delta = durationMax.Ticks;
            if (delta > 0)
            {
                double r = (double)t.Ticks / delta;
                ret = (int)(0.5 + panelWidth * r);
            }

            return (ret);
        }

        // idem conversion temps <=> position sur le dessein pour sélectionner le graph pertinent

        internal static int DurationToScreenWidth(TimeSpan t)
        {
            int ret = 0;

            long delta = visuStop.Subtract(visuStart).Ticks;
            if (delta > 0)
            {
                // t is treated as a length, not a moment, so visuStart is not subtracted: with a
                // 20 s window on 400 pixels, 5 s gives 100 pixels.
                double r = (double)t.Ticks / delta;
                ret = (int)(0.5 + panelWidth * r);
            }

            return (ret);
        }
        
        // Fonts
        internal static Font SmallFont = new Font("Tahoma", 7);
        internal static Font SmallestFont = new Font("Tahoma", 6);
        // Pens
        internal static Pen LightGreen_pen = new Pen(Color.LightGreen);
        internal static Pen LightCyan_pen = new Pen(Color.LightCyan);
        internal static Pen Maroon_pen = new Pen(Color.Maroon);
        internal static Pen LightSeaGreen_pen = new Pen(Color.LightSeaGreen);
        internal static Pen Gray_pen = new Pen(Color.Gray);
        internal static Pen Green_pen = new Pen(Color.Green);
        internal static Pen Yellow_pen = new Pen(Color.Yellow);
        internal static Pen LightBlue_pen = new Pen(Color.LightBlue);

        internal static int previousUsedTortefenLine = -1;

        ////////////////////////////////////////////////////////////////////////
        // data base

        internal static string dataBase = getBasePath() + "cyteVik._database.csv";

        ////////////////////////////////////////////////////////////////////////
        // version mini prog Tortefen

        internal static double TortefenMinimumVersion = 2.6;
    }
}
