/*
 * Finds occupied parking lots whose stored licence plate fuzzily matches a typed plate. The typed
 * plate and every stored plate are first normalized through a confusable-character table, read
 * once from PLS_ParkSimilitude, so characters the table pairs compare as equal. The normalized
 * input becomes a regular expression. BuildSqlIn tests that expression against all occupied lots
 * from GetAllPlates, and the matching lot numbers feed a SQL IN list for the detail query, whose
 * rows Convert turns into ParkLot objects. Other methods query entry records in Park_InData
 * directly by plate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using TordeNia.Common.Data;
using TordeNia.Touch.Models;

namespace TordeNia.Touch.Services
{

    /// <summary>
    /// 根据字码模糊比对查找
    /// </summary>
    public class SimilitudePlateFinder : PlateFinder
    {
        /// <summary>
        /// 容错表
        /// </summary>
        private Dictionary<char, char> _characters;

        /// <summary>
        /// Both columns are limited to one character to match the one-for-one substitution in
        /// SimilitudePlate; distinct removes only repeated identical pairs.
        /// </summary>
        private static readonly string _SQLSIMILITUDE = @"select distinct Character,Numbers 
            from PLS_ParkSimilitude
            Where len(Character)=1 and len(Numbers)=1";
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="context"></param>
        public SimilitudePlateFinder(DbContext context)
            : base(context)
        {

        }

        public override IEnumerable<ParkLot> FindByPlate(string plate)
        {
            // An empty or whitespace-only plate throws ArgumentNullException below; a null plate
            // already throws inside SimilitudePlate, whose ToArray rejects null.
            var similitudePlate = SimilitudePlate(plate);
            if (string.IsNullOrWhiteSpace(plate))
                throw new ArgumentNullException("plate cannot be null");

            // Joining with \w* lets word characters sit between the typed characters, so the typed
            // ones only have to appear in order: A12 with no table hits gives \w*A\w*1\w*2\w*,
            // which matches a stored plate XA3125.
            var plateRegexp = string.Join(@"\w*", similitudePlate.Select(i => i.ToString()));
            var plateRegexpTotal = @"\w*" + plateRegexp + @"\w*";
            var sqlIn = BuildSqlIn(plateRegexpTotal);
            // No matching lot yields null rather than an empty sequence, so callers must check for
            // null.
            if (sqlIn == null)
                return null;
            // The IN list holds the quoted, quote-doubled lot numbers from BuildSqlIn, and only
            // lots still in status 1 come back.
            var sql = string.Format(@"
                select A.ParkLotNo No,B.ParkLotName Name,A.Status,A.LicensePlateNo PlateNo,A.InDate ParkTime,A.ImgThumsData ThumbImageData,B.MapNo,B.ParkLotX X,B.ParkLotY Y
                  from PLS_ParkLotStatus_Fix A
                  left join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo
                    where A.ParkLotNo in ({0}) and A.Status=1
            ", sqlIn);
            IEnumerable<object> rows = null;
            rows = Db.Query(sql);
            return Convert(rows);
        }

        public override IEnumerable<ParkLot> FindPlate(string plate)
        {
            // Same in-order character match and detail query as FindByPlate.
            var similitudePlate = SimilitudePlate(plate);
            if (string.IsNullOrWhiteSpace(plate))
                throw new ArgumentNullException("plate cannot be null");

            var plateRegexp = string.Join(@"\w*", similitudePlate.Select(i => i.ToString()));
            var plateRegexpTotal = @"\w*" + plateRegexp + @"\w*";
            var sqlIn = BuildSqlIn(plateRegexpTotal);
            if (sqlIn == null)
                return null;
            var sql = string.Format(@"
                select A.ParkLotNo No,B.ParkLotName Name,A.Status,A.LicensePlateNo PlateNo,A.InDate ParkTime,A.ImgThumsData ThumbImageData,B.MapNo,B.ParkLotX X,B.ParkLotY Y
                  from PLS_ParkLotStatus_Fix A
                  left join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo
                    where A.ParkLotNo in ({0}) and A.Status=1
            ", sqlIn);
            IEnumerable<object> rows = null;
            rows = Db.Query(sql);
            return Convert(rows);
        }

        /// <summary>
        /// Returns up to six entry records whose plate ends with the given text, skipping rows with
        /// platenil=1, each left-joined to an occupied lot with the same plate for position, map
        /// and floor. Status is 9 when the entry photo is present and 10 when it is null: ISNULL
        /// then returns the photo itself and the CASE matches, while null=10 is never true. Missing
        /// names and floors become '无', missing coordinates 0.
        /// </summary>
        public override IEnumerable<ParkLot> FindNullPlateX(string plate)
        {
            //无牌车的查找
            string sqlNil = @"select f.ParkLotNo as No, ( case  when f.ParkLotName IS NULL  then '无' else f.ParkLotName end  ) as Name,h.Status,h.PlateNo,h.ParkTime,
f.ThumbImageData,f.MapNo,( case  when f.X IS NULL  then 0 else f.X end  ) as X,
( case  when f.Y IS NULL  then 0 else f.Y end  ) as Y 
,h.ImgDataPath,h.ParkAddress
 ,( case  when f.floorS IS NULL  then '无' else f.floorS end  ) as floorS,f.ImgDataLotPath,h.CellHeight,h.CellWidth  
 from ( SELECT   TOP 6 null No
                    ,null Name
                    ,(case  pkIn_detail.Photo_In  when  ISNULL(pkIn_detail.Photo_In, 10) then 9  else 10 end) Status
                    ,pkIn.LicensePlate as  PlateNo 
                    ,pkIn.InDateTime as ParkTime
                    ,null as ThumbImageData
                    ,null MapNo
                    ,0 X
                    ,0 Y
                    ,1 CellHeight
                    ,1 CellWidth  
                    ,pkIn_detail.Photo_In  as ImgDataPath  
                    ,Park_AreaParams.Remark AS  ParkAddress
  FROM  Park_InData pkIn 
  inner join  Park_InDataDetail pkIn_detail on pkIn.CardInID=pkIn_detail.CardInID
  left join Park_AreaParams on pkIn.CarPlace=Park_AreaParams.AreaNo
  where    pkIn.LicensePlate is  not null  
  and  pkin.platenil!=1  
  and pkIn.LicensePlate like'%{0}'
  ) H left join (  select A.ImgDataPath as ImgDataLotPath, B.ParkLotX X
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
                  where A.Status='1' ) F on f.PlateNo=h.PlateNo"
                                ;
            // Single quotes in the plate are doubled before it fills the LIKE pattern '%{0}'.
            var sqlNew = string.Format(sqlNil, EscapeSql(plate));
            IEnumerable<object> rows;
            rows = Db.Query(sqlNew);
            return Convert(rows);
        }

        public override bool InsertPrakInDate(string plate)
        {
            return false;
        }


        /// <summary>
        /// Same in-order character match and detail query as FindByPlate.
        /// </summary>
        public override IEnumerable<ParkLot> FindByLot(string plate)
        {
            var similitudePlate = SimilitudePlate(plate);
            if (string.IsNullOrWhiteSpace(plate))
                throw new ArgumentNullException("plate cannot be null");

            var plateRegexp = string.Join(@"\w*", similitudePlate.Select(i => i.ToString()));
            var plateRegexpTotal = @"\w*" + plateRegexp + @"\w*";
            var sqlIn = BuildSqlIn(plateRegexpTotal);
            if (sqlIn == null)
                return null;
            var sql = string.Format(@"
                select A.ParkLotNo No,B.ParkLotName Name,A.Status,A.LicensePlateNo PlateNo,A.InDate ParkTime,A.ImgThumsData ThumbImageData,B.MapNo,B.ParkLotX X,B.ParkLotY Y
                  from PLS_ParkLotStatus_Fix A
                  left join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo
                    where A.ParkLotNo in ({0}) and A.Status=1
            ", sqlIn);
            IEnumerable<object> rows = null;
            rows = Db.Query(sql);
            return Convert(rows);
        }


        /// <summary>
        /// 提取到停车场的记录
        /// </summary>
        /// <param name="plate"></param>
        /// <returns></returns>
        public override DataTable FindParkInDateX(string plate)
        {
            // Park_InData
            DataTable rows = null;
            // Any exception from formatting or running the query is swallowed, and the method then
            // returns null instead of a table.
            try
            {
                // Exact match on LicensePlate returning every column; string.Format below leaves
                // the text unchanged when it contains no braces.
                var sql = @"select * from  Park_InData where LicensePlate='" + EscapeSql(plate) + "'";
                var sqlItem = string.Format(sql, SqlHint, plate);
                rows = Db.QueryTable(sqlItem);
            }
            catch { }
            return rows;
        }

        /// <summary>
        /// 查看有没有分区的
        /// </summary>
        /// <param name="plate"></param>
        /// <returns></returns>
        public override DataTable FindParkInDateBuildX(string plate)
        {
            // Park_InData
            DataTable rows = null;
            try
            {
                // IsNull turns a null CarPlace into '' so that only records with a non-empty
                // CarPlace remain, and the left join on AreaNo adds the area's PAreaNo.
                var sql = @"select PAreaNo,CarPlace,LicensePlate,indateTime from Park_InData  left join Park_AreaParams on Park_InData.CarPlace=Park_AreaParams.AreaNo where IsNull(CarPlace,'')<>''  and LicensePlate ='" + EscapeSql(plate) + "' ";
                var sqlItem = string.Format(sql, SqlHint, plate);
                rows = Db.QueryTable(sqlItem);
            }
            catch { }
            return rows;
        }

        /// <summary>
        /// 创建SQL的IN条件字符串
        /// </summary>
        /// <param name="regex"></param>
        /// <returns></returns>
        private string BuildSqlIn(string regex)
        {
            // The pattern is compiled on every call and tested against every occupied lot, so each
            // search reads the whole occupied set from the database.
            Regex regex1 = new Regex(regex, RegexOptions.Compiled | RegexOptions.Singleline);
            var nos = new List<string>();
            var allPlates = GetAllPlates();
            foreach (var item in allPlates)
            {
                // Stored plates pass through the same table as the input, so a confusable
                // character on either side compares equal; a null stored plate makes
                // SimilitudePlate throw.
                var similitudePlate = SimilitudePlate(item.PlateNo);
                if (regex1.IsMatch(similitudePlate))
                    nos.Add(EscapeSql(item.No));
            }
            if (nos.Count == 0)
                return null;
            // Lots L1 and L2 give 'L1','L2', ready to go inside IN (...).
            var sqlIn = "'" + string.Join("','", nos) + "'";
            return sqlIn;
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside a T-SQL string literal; null
            // passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        private IEnumerable<dynamic> GetAllPlates()
        {
            // Returns the lot number and plate of every lot in status 1 as dynamic rows, which
            // BuildSqlIn reads as No and PlateNo.
            var sql = @"
                select A.ParkLotNo No,A.LicensePlateNo PlateNo
                  from PLS_ParkLotStatus_Fix A
                  left join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo
                    where A.Status=1
            ";
            IEnumerable<object> rows = null;
            rows = Db.Query(sql);
            return rows;
        }

        /// <summary>
        /// 查找的替换字典
        /// </summary>
        public Dictionary<char, char> Characters
        {
            get
            {
                // Loaded on first access and cached for the instance's lifetime, so table edits
                // show up only in a new finder; a null query result gives an empty table and
                // leaves plates unchanged.
                if (_characters == null)
                {
                    var rows = Db.Query(_SQLSIMILITUDE);
                    if (rows == null)
                        _characters = new Dictionary<char, char>();
                    else
                    {
                        // Maps the first character of Character to the first of Numbers; a
                        // character listed with two different values makes ToDictionary throw
                        // ArgumentException.
                        _characters = rows.ToDictionary(i => ((string)i.Character).First(), i => ((string)i.Numbers).First());
                    }
                }
                return _characters;
            }
        }

        /// <summary>
        /// Swaps each character that is a key in Characters for its mapped value and keeps the rest
        /// in place, so the length never changes: if the table maps O to 0, AO12 becomes A012.
        /// </summary>
        protected virtual string SimilitudePlate(string plate)
        {
            var similitudePlate = plate.ToArray();
            for (int i = 0, length = similitudePlate.Length; i < length; i++)
            {
                if (Characters.ContainsKey(plate[i]))
                    similitudePlate[i] = Characters[plate[i]];
            }
            return new string(similitudePlate);
        }

        public override IEnumerable<ParkLot> FindByFullPlate(string plate)
        {
            var similitudePlate = SimilitudePlate(plate);
            if (string.IsNullOrWhiteSpace(plate))
                throw new ArgumentNullException("plate cannot be null");

            // Here the normalized plate stays one contiguous block: A12 gives \w*A12\w*, which
            // matches XA123 but not XA3125; since IsMatch searches anywhere, the outer \w* add no
            // restriction.
            var plateRegexp = similitudePlate;
            var plateRegexpTotal = @"\w*" + plateRegexp + @"\w*";
            var sqlIn = BuildSqlIn(plateRegexpTotal);
            if (sqlIn == null)
                return null;
            var sql = string.Format(@"
                select A.ParkLotNo No,B.ParkLotName Name,A.Status,A.LicensePlateNo PlateNo,A.InDate ParkTime,A.ImgThumsData ThumbImageData,B.MapNo,B.ParkLotX X,B.ParkLotY Y
                  from PLS_ParkLotStatus_Fix A
                  left join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo
                    where A.ParkLotNo in ({0}) and A.Status=1
            ", sqlIn);
            IEnumerable<object> rows = null;
            rows = Db.Query(sql);
            return Convert(rows);
        }


    }
}
