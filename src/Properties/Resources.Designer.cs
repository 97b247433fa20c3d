namespace cyteVik.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The images of Resources.resx, one property a name as the designer and the code call them.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("cyteVik.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static Bitmap GetBitmap(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name, Culture);
        }

        internal static Bitmap LANTEDORneon { get { return GetBitmap("LANTEDORneon"); } }
        internal static Bitmap arrow_left { get { return GetBitmap("arrow_left"); } }
        internal static Bitmap arrow_out { get { return GetBitmap("arrow_out"); } }
        internal static Bitmap arrow_right { get { return GetBitmap("arrow_right"); } }
        internal static Bitmap chart_line { get { return GetBitmap("chart_line"); } }
        internal static Bitmap clock { get { return GetBitmap("clock"); } }
        internal static Bitmap control_end { get { return GetBitmap("control_end"); } }
        internal static Bitmap control_end_blue { get { return GetBitmap("control_end_blue"); } }
        internal static Bitmap control_fastforward { get { return GetBitmap("control_fastforward"); } }
        internal static Bitmap control_fastforward_blue { get { return GetBitmap("control_fastforward_blue"); } }
        internal static Bitmap control_pause { get { return GetBitmap("control_pause"); } }
        internal static Bitmap control_pause_blue { get { return GetBitmap("control_pause_blue"); } }
        internal static Bitmap control_play { get { return GetBitmap("control_play"); } }
        internal static Bitmap control_play_blue { get { return GetBitmap("control_play_blue"); } }
        internal static Bitmap control_rewind { get { return GetBitmap("control_rewind"); } }
        internal static Bitmap control_rewind_blue { get { return GetBitmap("control_rewind_blue"); } }
        internal static Bitmap control_start { get { return GetBitmap("control_start"); } }
        internal static Bitmap control_start_blue { get { return GetBitmap("control_start_blue"); } }
        internal static Bitmap control_stop { get { return GetBitmap("control_stop"); } }
        internal static Bitmap control_stop_blue { get { return GetBitmap("control_stop_blue"); } }
        internal static Bitmap cut { get { return GetBitmap("cut"); } }
        internal static Bitmap database { get { return GetBitmap("database"); } }
        internal static Bitmap database_edit { get { return GetBitmap("database_edit"); } }
        internal static Bitmap database_go { get { return GetBitmap("database_go"); } }
        internal static Bitmap database_save { get { return GetBitmap("database_save"); } }
        internal static Bitmap folder_bell { get { return GetBitmap("folder_bell"); } }
        internal static Bitmap information { get { return GetBitmap("information"); } }
        internal static Bitmap page_copy { get { return GetBitmap("page_copy"); } }
        internal static Bitmap page_paste { get { return GetBitmap("page_paste"); } }
        internal static Bitmap report { get { return GetBitmap("report"); } }
        internal static Bitmap report_disk { get { return GetBitmap("report_disk"); } }
        internal static Bitmap table_refresh { get { return GetBitmap("table_refresh"); } }
        internal static Bitmap user { get { return GetBitmap("user"); } }
        internal static Bitmap wand { get { return GetBitmap("wand"); } }
        internal static Bitmap zoom { get { return GetBitmap("zoom"); } }
        internal static Bitmap zoom_in { get { return GetBitmap("zoom_in"); } }
        internal static Bitmap zoom_out { get { return GetBitmap("zoom_out"); } }
    }
}
