/*
 * Supports a parking service in three ways: building group lot records, finding up to six lots
 * whose stored plate is similar to a queried plate, and turning query rows into Map objects.
 * GetPlatesSimLot runs GetAllPlatesLot, which queries lots by name pattern and status, then scores
 * each stored plate against the query with strSimilar. Static helpers write missing map image
 * files under the application base directory. GetLocalMap reads a file from a relative map folder
 * in 1024-byte chunks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Data;
using System.ServiceModel.Dispatcher;
using TordeNia.Touch.Models;
using TordeNia.Common;
using System.Drawing.Text;

using TordeNia.Common.Data;
namespace TordeNia.Touch.Services
{
    public partial class DataService : IDataService
    {
        protected ParkLot ConvertToParkLotGroup(dynamic item)
        {
            // All fields start from ConvertToParkLot; the group relation, flag and status set next
            // replace whatever that call produced.
            ParkLot m = ConvertToParkLot(item);
            m.RelationParkLot = item.RelationParkLot;
            m.IsGroup = true;
            m.Status = 13;
            return m;
        }

        private IEnumerable<string> GetPlatesSimLot(string regex, string plat)
        {
            var plats = new List<string>();
            var dict = new Dictionary<string, string>();

                var prefixVagueLics = GetAllPlatesLot(regex);

                foreach (var licGroupe in prefixVagueLics)
                {
                    int goal = similarlgorithm.strSimilar(licGroupe.PlateNo, plat);
                    // Only scores strictly above 40 count, so a score of 41 is kept and a score of
                    // 40 is dropped.
                    if (goal > 40)
                    {
                        dict.Add(licGroupe.No, goal.ToString());
                    }
                }
                // Scores are stored as strings and parsed back to int so that sorting is numeric;
                // for example 100 sorts ahead of 95, which plain string order would not do.
                var dicts =
                    dict.OrderByDescending(o => int.Parse(o.Value)).ToDictionary(o => o.Key, p => p.Value);
                if (dicts.Count > 0)
                {
                    // The counter stops after the sixth entry, so at most six lot numbers come
                    // back, in the order the sorted dictionary enumerates them; the list is empty
                    // when no score passed 40.
                    int xx = 0;
                    foreach (var dict2 in dicts)
                    {
                        xx++;
                        if (xx <= 6)
                        {
                            plats.Add(dict2.Key);
                        }
                        else
                        {
                            break;
                        }
                    }
                }           
            return plats;
        }

        private IEnumerable<dynamic> GetAllPlatesLot(string _name)
        {
            string sql = @"
                select  A.ParkLotNo No
                    ,B.ParkLotName Name
                    ,A.Status
                    ,A.LicensePlateNo PlateNo
                    ,A.InDate ParkTime
                    ,A.ImgThumsData ThumbImageData
                    ,B.MapNo
                    ,B.ParkLotX X
                    ,B.ParkLotY Y
                    ,C.CellH CellHeight
                    ,C.CellW CellWidth
                    ,A.ImgDataPath 
                  from PLS_ParkLotStatus_Fix A {0}
                  inner join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo
                    inner join PLS_MapRoad C on B.MapNo=C.MapNo
                    where B.ParkLotName like '{1}' and A.status in(1,4)
            ";

            // SqlHint fills the slot after the table alias. Single quotes in the name pattern are
            // doubled (O'Neil becomes O''Neil) so the literal stays intact, and a null name
            // becomes an empty pattern.
            sql = string.Format(sql, SqlHint, (_name ?? "").Replace("'", "''"));
            IEnumerable<dynamic> items = null;
            using(var ctx=CreateDbContext())
            {
                items = ctx.Query(sql);
            }           
            return items;
        }

        private Map ConvertToMap(dynamic item, CombinedImage combinedImage)
        {
            // A missing dynamic member or a failure in FindRoadPoints makes the method return null
            // instead of throwing, so callers must handle null.
            try
            {
                Map m = new Map()
                {
                    No = item.No,
                    Name = item.Name,
                    CategoryName = item.CategoryName,
                    CellHeight = item.CellHeight,
                    CellWidth = item.CellWidth,
                    Barriers = item.Barriers,
                    RoadPoints = FindRoadPoints((string)item.No),
                    Size = new Size(combinedImage.Width, combinedImage.Height),
                    ImgSource = combinedImage
                };
                return m;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #region Comm Functions
        public static void CheckAndCreateMap(string mapNo, string mapPath, byte[] imageData)
        {
            if (string.IsNullOrEmpty(mapNo) || string.IsNullOrEmpty(mapPath))
            {
                return;
            }

            // Empty entries are dropped, so "a.png;;b.png" gives two paths and b.png takes index
            // 1.
            string[] path = mapPath.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < path.Length; i++)
            {
                var pathname = AppDomain.CurrentDomain.BaseDirectory + path[i];

                byte[] data = null;
                // Files that already exist are left untouched.
                if (!File.Exists(pathname))
                {
                    try
                    {
                        // Only the first path receives imageData. Every other path gets null data,
                        // which CreateFile ignores, so only index 0 can ever be written.
                        switch (i)
                        {
                            case 0: //碎片地图艺术效果文件
                                data = imageData;
                                break;
                            default:
                                break;
                        }
                        CreateFile(pathname, data);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        public static void CreateFile(string pathname, byte[] imageb)
        {
            // Null or zero-length data writes nothing and creates no file.
            if (imageb == null || imageb.Length == 0)
            {
                return;
            }
            try
            {
                // OpenOrCreate does not truncate, so writing over a longer existing file would
                // leave its trailing bytes in place.
                FileStream fstream = new FileStream(pathname, FileMode.OpenOrCreate);
                BinaryWriter w = new BinaryWriter(fstream);
                w.Write(imageb);
                w.Close();
                fstream.Close();
            }
            catch (Exception ex)
            {
                // Write failures are logged and swallowed; the caller gets no signal.
                LogHelper.Debug(string.Format("生成文件失败：{0}\r\n{1}", pathname, ex.Message));
            }
            return;
        }

        private Size GetImageSize(string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                // The size is read while the stream is still open, which GDI+ needs for images
                // loaded from a stream.
                using (Image image = Image.FromStream(stream, false, false))
                {
                    return image.Size;
                }
            }
        }
        private byte[] GetLocalMap(string fileName)
        {
            // The path is relative to the current working directory, not to the application base
            // directory that CheckAndCreateMap uses.
            string pathname = "map\\" + fileName;
            if (!File.Exists(pathname))
            {
                return null;
            }

            FileInfo fi = new FileInfo(pathname);
            // The buffer is sized from the file length before reading. A 2500-byte file is copied
            // in chunks of 1024, 1024 and 452 bytes, and the empty read that follows ends the
            // loop.
            byte[] data = new byte[fi.Length];
            long start = 0;
            using (FileStream fstream = File.OpenRead(pathname))
            {
                using (BinaryReader w = new BinaryReader(fstream))
                {
                    var bin = w.ReadBytes(1024);
                    while (bin.Length > 0)
                    {
                        Array.Copy(bin, 0, data, start, bin.Length);
                        start += bin.Length;

                        bin = w.ReadBytes(1024);
                    }
                }
            }
            return data;
            #endregion
        }
    }
}
