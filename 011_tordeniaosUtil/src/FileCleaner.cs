/*
 * Deletes files in one directory whose last write is older than an expiry in days. It can first
 * archive each file into a rolling zip in a bak subfolder, then delete expired zips there. Clear
 * runs ClearFile and then ClearBak. Stop sets a flag that both loops check before each file, so a
 * run ends early but a file already being handled finishes. BackUp keeps the current archive's
 * date set and its min and max date in ClearFile's locals through ref, reading them from the zip
 * once per run. When the set reaches the day limit, the archive is renamed after its date range.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace tordenia.os.Util
{
    public class FileCleaner
    {
        /// <summary>
        /// When true, a file whose extension is one character followed by digits, such as ".1" or
        /// ".20", is cleaned even if the extension list does not contain it.
        /// </summary>
        public bool IncludeNumberExt { get; set; }
        private string _filePath = null;
        /// <summary>
        /// Compared with FileInfo.Extension by exact string equality, so entries need the leading
        /// dot and matching case. An empty list lets every file through.
        /// </summary>
        private List<string> _fileExts = new List<string>();
        /// <summary>
        /// Zero or negative values are replaced by 10 in the constructor.
        /// </summary>
        private int _fileExpireDays = 10;

        private bool _needBak = false;
        private string _bakPath = null;
        private string _currBakFile = null;
        /// <summary>
        /// Prefix used in the names given to full archives.
        /// </summary>
        private string _bakPreview = "bak";
        /// <summary>
        /// Number of distinct last-write dates one archive may hold before it is renamed and a new
        /// one is started.
        /// </summary>
        private int _maxDaysInBak = 30;
        private int _bakExpireDays = 90;

        private bool _isStop = false;

        public FileCleaner(string filePath, string[] fileExts, int fileExpireDays)
        {
            _filePath = filePath;
            _fileExpireDays = fileExpireDays;
            if (fileExts != null && fileExts.Length > 0)
            {
                _fileExts.AddRange(fileExts);
            }
            if (_fileExpireDays <= 0)
            {
                _fileExpireDays = 10;
            }
        }

        public FileCleaner(string filePath, string[] fileExts, int fileExpireDays, bool needBak, int maxDaysInBak, int bakExpireDays)
            : this(filePath, fileExts, fileExpireDays)
        {
            // GetFiles with no options lists only the top level, so the archives in this subfolder
            // are never passed to the file filter.
            _bakPath = Path.Combine(filePath, "bak");
            _currBakFile = Path.Combine(_bakPath, "bak.zip");
            _needBak = needBak;
            _maxDaysInBak = maxDaysInBak;
            _bakExpireDays = bakExpireDays;
            if (_maxDaysInBak <= 0)
            {
                _maxDaysInBak = 30;
            }
            if (_bakExpireDays <= 0)
            {
                _bakExpireDays = 90;
            }
        }

        public void Clear()
        {
            // Reset here so that calling Clear after an earlier Stop runs again.
            _isStop = false;
            ClearFile();
            if (_needBak)
            {
                ClearBak();
            }
        }

        public void Stop()
        {
            _isStop = true;
        }

        private void ClearFile()
        {
            if (string.IsNullOrEmpty(_filePath))
            {
                throw new Exception("被清理的文件路径为空");
            }
            if (!Directory.Exists(_filePath))
            {
                return;
            }
            DirectoryInfo dirInfo = new DirectoryInfo(_filePath);
            FileInfo[] fArray = dirInfo.GetFiles();
            string minDate = null;
            string maxDate = null;
            HashSet<string> dateList = null;
            foreach (FileInfo file in fArray)
            {
                if (_isStop)
                {
                    return;
                }
                if (IncludeNumberExt)
                {
                    Regex regex = new Regex("^.[0-9]+$");
                    // A file is skipped only when all three hold: it lacks a numeric extension, a
                    // list is set, and its extension is not in that list.
                    if (!regex.IsMatch(file.Extension) && _fileExts.Count > 0 && !_fileExts.Contains(file.Extension))
                    {
                        continue;
                    }
                }
                else
                {
                    if (_fileExts.Count > 0 && !_fileExts.Contains(file.Extension))
                    {
                        continue;
                    }
                }
                // With 10 expiry days, a file last written on the 1st gives the 11th. Because the
                // test is strictly less than today, the file is deleted only from the 12th on.
                DateTime dt = file.LastWriteTime.AddDays(_fileExpireDays).Date;
                if (dt < DateTime.Now.Date)
                {
                    if (_needBak)
                    {
                        // The file is archived before it is deleted, so if BackUp throws, Delete
                        // is not reached and the file stays.
                        BackUp(file, ref minDate, ref maxDate, ref dateList);
                    }
                    file.Delete();
                }
            }
        }

        private void BackUp(FileInfo fileInfo, ref string minDate, ref string maxDate, ref HashSet<string> dateList)
        {
            // yyyyMMdd keeps dates in an order that int.Parse comparisons can follow.
            string date = fileInfo.LastWriteTime.ToString("yyyyMMdd");
            if (!Directory.Exists(_bakPath))
            {
                Directory.CreateDirectory(_bakPath);
            }
            if (File.Exists(_currBakFile))
            {
                // A null minDate means this run has not yet read the existing archive.
                // GetZipFileInfo supplies its date set, its min date and its max date.
                if (minDate == null)
                {
                    var tuple = FileUtil.GetZipFileInfo(_currBakFile);
                    dateList = tuple.Item1;
                    minDate = tuple.Item2;
                    maxDate = tuple.Item3;
                }
                // The archive is already full. It is renamed, a fresh zip is started with this
                // file, and the tracked dates are reset to this file's day.
                if (dateList.Count >= _maxDaysInBak)
                {
                    RenameCurrBakFile(minDate, maxDate);
                    FileUtil.Zip(_currBakFile, fileInfo.FullName, "");
                    dateList.Clear();
                    dateList.Add(date);
                    minDate = date;
                    maxDate = date;
                }
                else
                {
                    FileUtil.AddZipFile(_currBakFile, fileInfo.FullName);
                    if (!dateList.Contains(date))
                    {
                        dateList.Add(date);
                        if (int.Parse(date) < int.Parse(minDate))
                        {
                            minDate = date;
                        }
                        if (int.Parse(date) > int.Parse(maxDate))
                        {
                            maxDate = date;
                        }
                    }
                }
            }
            else
            {
                FileUtil.Zip(_currBakFile, fileInfo.FullName, "");
                dateList = new HashSet<string>();
                dateList.Add(date);
                minDate = date;
                maxDate = date;
            }
            //检查备份文件数据的是否有重命名的必要
            if (dateList.Count >= _maxDaysInBak)
            {
                RenameCurrBakFile(minDate, maxDate);
            }
        }

        private void RenameCurrBakFile(string minDate, string maxDate)
        {
            FileInfo fileInfo = new FileInfo(_currBakFile);
            // The name is prefix-min.zip when every file in the archive shares one date, and
            // prefix-min-max.zip otherwise.
            if (minDate == maxDate)
            {
                fileInfo.MoveTo(Path.Combine(_bakPath, string.Format("{0}-{1}.zip", _bakPreview, minDate)));
            }
            else
            {
                fileInfo.MoveTo(Path.Combine(_bakPath, string.Format("{0}-{1}-{2}.zip", _bakPreview, minDate, maxDate)));
            }
        }

        private void ClearBak()
        {
            if (!Directory.Exists(_bakPath))
            {
                return;
            }
            DirectoryInfo dirInfo = new DirectoryInfo(_bakPath);
            FileInfo[] fArray = dirInfo.GetFiles("*.zip");
            foreach (FileInfo file in fArray)
            {
                if (_isStop)
                {
                    return;
                }
                // The expiry rule is the same as for plain files but uses the backup expiry, which
                // defaults to 90 days.
                DateTime dt = file.LastWriteTime.AddDays(_bakExpireDays).Date;
                if (dt < DateTime.Now.Date)
                {
                    file.Delete();
                }
            }
        }
    }
}
