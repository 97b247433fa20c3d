using System;
using System.IO;

namespace cyteVik
{
    /// <summary>
    /// The position reached by a live show, kept in a file of the data folder with the project it
    /// belongs to, so that after a crash the countdown offers to go on from there.
    /// </summary>
    static class MemoryPosition
    {
        private static string file = Parameters.getBasePath() + "cyteVik._position.txt";

        internal static void setMemoryPosition(TimeSpan ts, string project)
        {
            File.WriteAllLines(file, new string[] { project, Helper.SerializeTimeSpan(ts) });
        }

        internal static bool getMemoryPosition(out TimeSpan ts, string project)
        {
            ts = TimeSpan.Zero;
            try
            {
                string[] lines = File.ReadAllLines(file);
                if (lines.Length < 2 || lines[0] != project)
                    return false;
                ts = Helper.DeserializeTimeSpan(lines[1]);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal static void removeMemoryPosition()
        {
            if (File.Exists(file))
                File.Delete(file);
        }
    }
}
