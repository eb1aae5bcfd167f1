/*
 * Finds parked vehicles by plate. Most methods format one SQL template that joins lot status, lot
 * info and map cell sizes, limited to Status=1 and a LIKE match on the plate. The rows are passed
 * to the inherited Convert. The fuzzy variants put a % between every character of the input, while
 * FindNullPlateX and FindByFullPlate match the input as one substring. Two methods query
 * Park_InData directly and return DataTables, and InsertPrakInDate writes nothing.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.Common.Data;
using TordeNia.CardSystem.Function;
using System.Data;

using TordeNia.Touch.Models;

#endregion

namespace TordeNia.Touch.Services
{
    /// <summary>
    /// 简单的车牌查找器
    /// </summary>
    public class SimplePlateFinder : PlateFinder
    {
        /// <summary>
        /// The context is handed to the base class, and the queries below reach it through Db.
        /// </summary>
        public SimplePlateFinder(DbContext context) : base(context) { }

        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="plate">包括序号的车牌号</param>
        /// <returns></returns>
        public override IEnumerable<ParkLot> FindByPlate(string plate)
        {
            var list = new List<ParkLot>();

            // "AB12" becomes "A%B%1%2", so the template's '%{1}%' turns it into '%A%B%1%2%', which
            // matches any plate containing those characters in that order with anything in
            // between. A null plate makes Select throw, and nothing here catches it.
            var platetemp = string.Join("%", plate.Select(i => i.ToString()));

            // {0} receives SqlHint right after the table alias A, and {1} receives the escaped
            // pattern; quotes are doubled after the % characters are inserted.
            var sql = string.Format(SQL_TEMPLATE_QUERY_PARKLOT, SqlHint, EscapeSql(platetemp));
            IEnumerable<object> results = null;
            // Query errors are not caught here, so they reach the caller.
            results = Db.Query(sql);

            return Convert(results);
        }

        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="plate"></param>
        /// <returns></returns>
        public override IEnumerable<ParkLot> FindPlate(string plate)
        {
            var list = new List<ParkLot>();

            // Builds the same pattern and SQL as FindByPlate, so both methods return the same rows
            // for the same input.
            var platetemp = string.Join("%", plate.Select(i => i.ToString()));

            var sql = string.Format(SQL_TEMPLATE_QUERY_PARKLOT, SqlHint, EscapeSql(platetemp));
            IEnumerable<object> results = null;
            results = Db.Query(sql);

            return Convert(results);
        }

        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="plate"></param>
        /// <returns></returns>
        public override IEnumerable<ParkLot> FindByLot(string plate)
        {
            var list = new List<ParkLot>();

            // The parameter is treated as a plate here too, not as a lot number, so the result
            // matches FindByPlate.
            var platetemp = string.Join("%", plate.Select(i => i.ToString()));

            var sql = string.Format(SQL_TEMPLATE_QUERY_PARKLOT, SqlHint, EscapeSql(platetemp));
            IEnumerable<object> results = null;
            results = Db.Query(sql);

            return Convert(results);
        }

        /// <summary>
        /// 插入场内日报
        /// </summary>
        /// <param name="plate"></param>
        /// <returns></returns>
        public override bool InsertPrakInDate(string plate)
        {
            // Always reports failure without touching the database.
            return false;
        }

        /// <summary>
        /// 查找是否进场库房车走
        /// </summary>
        /// <param name="plate"></param>
        /// <returns></returns>
        public override DataTable FindParkInDateX(string plate)
        {
            DataTable dt = null;
            try
            {
                // Exact match on LicensePlate over all columns; any query error is swallowed, so
                // callers must handle a null table.
                var sql = "select * from  Park_InData where LicensePlate='" + EscapeSql(plate) + "'";
                var queryString = sql;
                dt = Db.QueryTable(queryString);
            }
            catch { }
            return dt;
        }

        public override DataTable FindParkInDateBuildX(string plate)
        {
            DataTable dt = null;
            try
            {
                // The left join adds the area's PAreaNo for each row, and IsNull(CarPlace,'')<>''
                // keeps only records with a non-empty place.
                var sql = "select PAreaNo,CarPlace,LicensePlate,indateTime from Park_InData  left join Park_AreaParams on Park_InData.CarPlace=Park_AreaParams.AreaNo where IsNull(CarPlace,'')<>''  and LicensePlate ='"+ EscapeSql(plate) + "' ";
                var queryString = sql;
                dt = Db.QueryTable(queryString);
            }
            catch { }
            // Null if the query threw, otherwise the table, which may have no rows.
            return dt;
        }

        /// <summary>
        /// 查找无牌车位
        /// </summary>
        /// <param name="plate"></param>
        /// <returns></returns>
        public override IEnumerable<ParkLot> FindNullPlateX(string plate)
        {
            var list = new List<ParkLot>();
            // The input is used without % insertion, so it must appear as one contiguous substring
            // of LicensePlateNo.
            var sql = string.Format(SQL_TEMPLATE_QUERY_PARKLOT, SqlHint, EscapeSql(plate));
            IEnumerable<object> results = null;
            results = Db.Query(sql);

            return Convert(results);
        }

        public override IEnumerable<ParkLot> FindByFullPlate(string plate)
        {
            var list = new List<ParkLot>();

            // Despite the name, the template still wraps the input in %...%, so this is a
            // contiguous substring match rather than an equality test.
            var sql = string.Format(SQL_TEMPLATE_QUERY_PARKLOT, SqlHint, EscapeSql(plate));

            IEnumerable<object> results = null;
            results = Db.Query(sql);

            return Convert(results);
        }

        /// <summary>
        /// 转义 SQL 字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Only single quotes are doubled; % and _ in the input remain LIKE wildcards.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 查询 SQL
        /// </summary>
        private static readonly string SQL_TEMPLATE_QUERY_PARKLOT = @"select A.ParkLotNo No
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
                  from PLS_ParkLotStatus_Fix A {0}
                  inner join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo
                    inner join PLS_MapRoad C on B.MapNo=C.MapNo
                    where A.LicensePlateNo like '%{1}%' and A.Status=1";

    }
}
