/*
 * Looks up parking lots by loose name patterns or license plate, counts stored paths, and loads a
 * map with the layout of its tile images. Each method formats its input into SQL text through
 * EscapeSqlLiteral and runs it on a context from CreateDbContext, disposed by its using block. It
 * then hands the rows to a converter method. FindMapByNo also writes tile images that are missing
 * from disk out of the database into files under the current working directory, then reads each
 * file's size.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using TordeNia.Touch.Common;
using TordeNia.Touch.Models;
using TordeNia.Common.Data;

namespace TordeNia.Touch.Services
{
    public partial class DataService : IDataService
    {
        /// <summary>
        /// Inner query H takes at most six status rows whose lot name matches the pattern. F adds
        /// floor name, coordinates and the lot image path and is left joined on lot name, so a lot
        /// with no F row keeps its H columns with nulls for F's. A null lot name or floor becomes
        /// '无' and a null coordinate becomes 0.
        /// </summary>
        public virtual IEnumerable<ParkLot> FindByLotName(string name)
        {
            string SQL_HEAD = "";
            if (!string.IsNullOrEmpty(name))
            {
                // A '%' goes before every character and one more is appended, so "AB" becomes
                // "%A%B%". This matches names containing those characters in order with anything
                // between or after them.
                char[] charNameVal = name.ToCharArray();
                foreach (char charName in charNameVal)
                {
                    SQL_HEAD += "%" + charName;
                }
            }
            SQL_HEAD += "%";

            string SQL = @" select f.ParkLotNo as No, ( case  when f.ParkLotName IS NULL  then '无' else f.ParkLotName end  ) as Name,h.Status,h.PlateNo,h.ParkTime,
f.ThumbImageData,f.MapNo,( case  when f.X IS NULL  then 0 else f.X end  ) as X,
( case  when f.Y IS NULL  then 0 else f.Y end  ) as Y 
,h.ImgDataPath,h.ParkAddress
 ,( case  when f.floorS IS NULL  then '无' else f.floorS end  ) as floorS,f.ImgDataLotPath,h.CellHeight,h.CellWidth   from 
 (       
                select TOP 6 A.ParkLotNo No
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
                     ,'' as  ParkAddress
                  from PLS_ParkLotStatus_Fix A {0}
                  inner join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo
                    inner join PLS_MapRoad C on B.MapNo=C.MapNo
                    where B.ParkLotName like '{1}'  ) H
                    left join (  select A.ImgDataPath as ImgDataLotPath, B.ParkLotX X
                    ,B.ParkLotY Y,  A.ImgThumsData ThumbImageData ,A.ParkLotNo,c.MapNo, B.ParkLotName ,A.LicensePlateNo PlateNo,c.Name as floorS
                  from PLS_ParkLotStatus_Fix A with (READUNCOMMITTED)
                  inner join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo
                  left join ( Select   A.MapNo ,Name
                FROM PLS_MapInfo A
                LEFT JOIN PLS_List B ON A.PID=B.AutoID 
                left join (Select A1.AutoID ID,A1.PID,A1.FullName Name
                FROM PLS_Category A1
                INNER JOIN PLS_List B1 ON A1.AutoID=B1.CID
                WHERE A1.Code='Floor'
                ) C on B.CID=C.ID 
                left join PLS_MapRoad R on A.MapNo=R.MapNo ) C on c.MapNo=b.MapNo
                    ) F    on f.ParkLotName=h.Name";
            // Placeholder {0} receives SqlHint after the status table alias, and {1} receives the
            // escaped pattern. An empty name gives the pattern "%", which matches every non-null
            // name.
            string strSqlNoFix = string.Format(SQL, SqlHint, EscapeSqlLiteral(SQL_HEAD));

            IEnumerable<dynamic> data = null;
            using (var dbContext = CreateDbContext())
            {
                data = dbContext.Query(strSqlNoFix);
            }

            return ConvertToParkLotList(data);
        }

        /// <summary>
        /// Builds the same in-order character pattern as FindByLotName, here matched against the
        /// group name, and keeps only rows with Status=1.
        /// </summary>
        public IEnumerable<ParkLot> FindByGroupName(string name)
        {
            string SQL_HEAD = "";
            if (!string.IsNullOrEmpty(name))
            {
                char[] charNameVal = name.ToCharArray();
                foreach (char charName in charNameVal)
                {
                    SQL_HEAD += "%" + charName;
                }
            }
            SQL_HEAD += "%";

            // The where clause is appended straight after SQL_GROUPSTATUS, so that text must end
            // at a point where a where clause can follow.
            string SQL = String.Format("{0} where B.GroupName like '{1}' and A.Status=1", SQL_GROUPSTATUS, EscapeSqlLiteral(SQL_HEAD));

            IEnumerable<dynamic> data = null;
            using (var dbContext = CreateDbContext())
            {
                data = dbContext.Query(SQL);
            }

            return ConvertToParkLotGroupList(data);
        }

        /// <summary>
        /// Matches the escaped plate exactly rather than by pattern and converts only the first
        /// returned row; no row gives null.
        /// </summary>
        public ParkLot FindGroupByLicensePlate(string licensePlate)
        {
            string SQL = string.Format("{0} where A.LicensePlateNo='{1}' and A.Status=1", SQL_GROUPSTATUS, EscapeSqlLiteral(licensePlate));

            IEnumerable<dynamic> data = null;
            using (var dbContext = CreateDbContext())
            {
                data = dbContext.Query(SQL);
            }

            // Count() walks every row just to test for any, and First() then reads the first
            // again.
            return data != null && data.Count() > 0 ? ConvertToParkLotGroup(data.First()) : null;
        }

        /// <summary>
        /// Returns the row count of park_seifpath, read from the single row that count(*) yields,
        /// by converting the value to text and parsing it as an int.
        /// </summary>
        public int GetTermialToParklotPathCount()
        {
            string SQL = @"select count(*) as count from park_seifpath";

            DataTable rs = new DataTable();
            using (var dbContext = CreateDbContext())
            {
                rs = dbContext.QueryTable(SQL);
            }
            return Convert.ToInt32(rs.Rows[0]["count"].ToString());
        }

        /// <summary>
        /// Returns null when no PLS_MapInfo row has this number, or when any tile missing from disk
        /// has no image data in the database.
        /// </summary>
        public Map FindMapByNo(string no)
        {
            Map map;
            string SQL = @"
                 Select A.MapNo No,A.MapName Name,A.MapPath Path,A.ImgData ImageData,A.ColumnNumber,
                    B.CID,C.Name CategoryName,
                    R.CellH CellHeight,R.CellW CellWidth,R.Barriers
                    
                FROM PLS_MapInfo A
                LEFT JOIN PLS_List B ON A.PID=B.AutoID 
                left join (Select A1.AutoID ID,A1.PID,A1.FullName Name
                FROM PLS_Category A1
                INNER JOIN PLS_List B1 ON A1.AutoID=B1.CID
                WHERE A1.Code='Floor'
                ) C on B.CID=C.ID 
                left join PLS_MapRoad R on A.MapNo=R.MapNo
                where A.MapNo ='{0}'
            ";

            string sqlstr = string.Format(SQL, EscapeSqlLiteral(no));

            IEnumerable<dynamic> data = null;
            using (var dbContext = CreateDbContext())
            {
                data = dbContext.Query(sqlstr);
                if (data == null || !data.Any())
                { return null; }

                dynamic pats = data.First();
                string currentPath = Directory.GetCurrentDirectory();
                // Path holds tile paths separated by ';' and empty entries are dropped, so
                // "a.png;;b.png" gives two tiles. Each path is appended to the working directory
                // without a separator, so a stored path must begin with one.
                var pathList = ((string)pats.Path).Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                CombinedImage combimy = new CombinedImage();
                combimy.ImageList = new List<CombinedImage>();
              
                // A null or below-one ColumnNumber becomes 1, which also keeps the modulo in the
                // loop from dividing by zero.
                if (pats.ColumnNumber == null)
                {
                    combimy.ColumnNumber = 1;
                }
                else
                {
                    combimy.ColumnNumber = pats.ColumnNumber;
                    if (combimy.ColumnNumber < 1)
                    {
                        combimy.ColumnNumber = 1;
                    }
                }

                for (int i = 0; i < pathList.Length; i++)
                {
                    
                    string onePath = currentPath + pathList[i];
                    string strSql = null;
                    // A single-path map reads its image from PLS_MapInfo, while a divided map
                    // reads each tile from PLS_MapDivisionInfo by map and path. The bytes are
                    // written to onePath, so a later call finds the file on disk.
                    if (!File.Exists(onePath))
                    {
                        if (pathList.Length == 1)
                        {
                            strSql = string.Format("Select ImgData ImageData FROM PLS_MapInfo Where MapNo='{0}'", EscapeSqlLiteral(no));
                        }
                        else
                        {
                            strSql = string.Format("Select ImgData ImageData FROM PLS_MapDivisionInfo Where MapNo='{0}' and MapPath='{1}'", EscapeSqlLiteral(no), EscapeSqlLiteral(pathList[i]));
                        }

                        var childData = dbContext.Query(strSql);
                        dynamic[] enumerable0 = childData as dynamic[] ?? childData.ToArray();
                        // The early return leaves any tiles already written for this map on disk.
                        if ((childData == null || !enumerable0.Any()) || (enumerable0.First().ImageData == null)) return null;
                        File.WriteAllBytes(onePath, enumerable0.First().ImageData);
                    }

                    // The size is taken from the file, whether it was already present or was just
                    // written.
                    var size = tordenia.Util.FileUtil.GetDimensions(onePath);
                    combimy.ImageList.Add(new CombinedImage(onePath, size.Width, size.Height));

                    // Width sums the tiles of the first row and height sums the first tile of each
                    // row. Example: five tiles with ColumnNumber 2 give width w0+w1 and height
                    // h0+h2+h4.
                    if (i < combimy.ColumnNumber)
                    {
                        combimy.Width+=size.Width;
                    }
                    if (i % combimy.ColumnNumber == 0)
                    {
                        combimy.Height+=size.Height;
                    } 

                }

                // ConvertToMap runs while the context is still open, receiving the first map row
                // and the built layout.
                map = ConvertToMap(pats, combimy);
            }
            return map;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, so O'Hara
        /// becomes O''Hara. A null value stays null, and string.Format renders it as empty text.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
