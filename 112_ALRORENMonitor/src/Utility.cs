/*
 * Builds an hourly folder tree under dir as year, month, day and hour levels, creating each
 * missing level and returning the deepest path.
 */
using System;
using System.IO;

namespace ALROREN.Monitor
{
    public static class Utility
    {
        public static string CreateDirectory(string dir, DateTime date)
        {
            string y = date.Year.ToString();
            string m = date.Month.ToString();
            // The parts are not zero-padded, so month 3 and hour 9 become folders named 3 and 9,
            // not 03 and 09.
            string d = date.Day.ToString();
            string h = date.Hour.ToString();

            string path = Path.Combine(dir, y);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            path = Path.Combine(dir, y, m);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            path = Path.Combine(dir, y, m, d);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            path = Path.Combine(dir, y, m, d, h);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            return path;
        }
    }

}
