/*
 * Scans the file line by line, with each section header switching the current section; the first
 * matching key under the requested section ends the scan early.
 */
using System;
using System.IO;
using System.Text;

namespace TordeNia.Touch.Serial
{
    /// <summary>
    /// Reads values from an INI file ([section] lines, then key=value lines); a missing file,
    /// section or key gives an empty string.
    /// </summary>
    public class IniFiles
    {
        public string FileName { get; private set; }

        public IniFiles(string fileName)
        {
            FileName = fileName;
        }

        public string IniReadValue(string section, string key)
        {
            if (!File.Exists(FileName)) return "";
            string current = null;
            // The whole file is read with the system's default ANSI code page on every call, so
            // nothing is cached between reads.
            foreach (var raw in File.ReadAllLines(FileName, Encoding.Default))
            {
                var line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                    current = line.Substring(1, line.Length - 2).Trim();
                else if (string.Equals(current, section, StringComparison.OrdinalIgnoreCase))
                {
                    int eq = line.IndexOf('=');
                    // A key found before any header only matches when section is null. An '=' at
                    // index 0 (empty key) is skipped, and with duplicate keys the earliest wins.
                    if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                        return line.Substring(eq + 1).Trim();
                }
            }
            return "";
        }
    }
}
