/*
 * Answers parking-lot lookups from the local database by querying the lot table joined to the map
 * road cell sizes. Each query fixes Status to 1 and returns nulls for park time and images, so a
 * result carries the lot's position, map and plate but no live occupancy data. Both lookups escape
 * quotes, query in a short-lived context and convert rows with the base class's converters.
 */
using TordeNia.Common;
using TordeNia.Common.Data;
using TordeNia.Touch.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TordeNia.Touch.Services
{
    /// <summary>
    /// 离线数据服务
    /// </summary>
    public class OfflineDataService : DataService
    {
        public OfflineDataService(string conn, DbType type)
        : base(conn, type)
        { }
        public override IEnumerable<ParkLot> FindByLotName(string name)
        {
            //方案2，返回车位手动设置的内容(非默认显示值)，保持了车位手动设置的状态
            string selectStr = @"
                select B.ParkLotNo No
                    ,B.ParkLotName Name
                    ,1 Status
                    ,PlateNo
                    ,null ParkTime
                    ,null ThumbImageData
                    ,null ImageData
                    ,B.MapNo
                    ,B.ParkLotX X
                    ,B.ParkLotY Y
					,C.CellH CellHeight
					,C.CellW CellWidth
                from Pls_ParkLotInfo B 
				left outer join PLS_MapRoad C on B.MapNo=c.MapNo
                where B.ParkLotName like '%{0}%'
            ";
            // A null name becomes empty, giving the pattern '%%', which matches every lot with a
            // name; doubling quotes keeps a name such as O'Neil inside the string literal.
            selectStr = string.Format(selectStr, (name ?? string.Empty).Replace("'", "''"));
            IEnumerable<dynamic> lifters = null;
            // The context is disposed as soon as the query call returns.
            using (DbContext db = CreateDbContext())
            {
                lifters = db.Query(selectStr);
            }
            return ConvertToParkLotList(lifters);
        }
        public override ParkLot FindByLotNo(string no)
        {
            //方案2，返回车位手动设置的内容(非默认显示值)，保持了车位手动设置的状态
            string selectStr = @"
                select B.ParkLotNo No
                    ,B.ParkLotName Name
                    ,1 Status
                    ,PlateNo
                    ,null ParkTime
                    ,null ThumbImageData
                    ,null ImageData
                    ,B.MapNo
                    ,B.ParkLotX X
                    ,B.ParkLotY Y
					,C.CellH CellHeight
					,C.CellW CellWidth
                from Pls_ParkLotInfo B 
				left outer join PLS_MapRoad C on B.MapNo=c.MapNo
                where B.ParkLotNo = '{0}'";
            selectStr = string.Format(selectStr, (no ?? string.Empty).Replace("'", "''"));
            IEnumerable<dynamic> lots = null;
            using (DbContext db = CreateDbContext())
            {
                lots = db.Query(selectStr);
            }
            // No matching row yields null rather than an exception.
            if (lots == null || lots.Count() == 0)
                return null;
            // If several rows come back, for example because a map has more than one road row in
            // the join, only the first is used.
            var lot = lots.First();
            ParkLot pl = ConvertToParkLot(lot);
            if (pl.Status == 1 && lot.ImageData != null)
            {
                pl.ImageData = lot.ImageData;
            }
            return pl;
        }
    }
}
