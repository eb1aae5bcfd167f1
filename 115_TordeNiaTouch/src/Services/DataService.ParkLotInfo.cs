/*
 * Looks up where a car with a given plate is, by running one of two queries against the parking
 * database. FindByParkLotNo reads the fixed lot status joined to the lot and map tables.
 * FindByLotNoIndate reads the entry records of a car that has come in but has not yet taken a
 * space, filling the lot columns with constants. Both methods escape the plate, format it into
 * SQL, and query through a DbContext that lives only for that call. They keep only the first row
 * and hand it to ConvertToParkLot.
 */
using System; 
using System.Collections.Generic;
using System.Linq;
using TordeNia.Common.Data;
using TordeNia.Touch.Models;
using TordeNia.CardSystem.Server;
using System.ServiceModel;

namespace TordeNia.Touch.Services
{
    public partial class DataService : IDataService
    {
        #region Private Method
        /// <summary>
        /// Reads the raw column names ParkLotName, CellH, CellW, ParkLotX and ParkLotY, not the
        /// aliases (Name, CellHeight, X, Y) that the queries below produce, so it only fits rows
        /// that carry those original names.
        /// </summary>
        private ParkLot ConvertToParkLotInfo(dynamic item)
        {
            return new ParkLot
            {
                Name = item.ParkLotName,
                CellHeight = item.CellH,
                CellWidth = item.CellW,
                PixelX = item.ParkLotX,
                PixelY = item.ParkLotY
            };
                   
        }

        #endregion

        #region Implementation of IDataService

        /// <summary>
        /// 根据车牌查找停车信息
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        public virtual ParkLot FindByParkLotNo(string no)
        {
            List<ParkLot> result = new List<ParkLot>();
            string sql = @"
                select A.ParkLotNo No
                    ,B.ParkLotName Name
                    ,A.Status
                    ,A.LicensePlateNo PlateNo
                    ,A.InDate ParkTime
                    ,A.ImgThumsData ThumbImageData
                    ,A.ImgData ImageData
                    ,B.MapNo,B.ParkLotX X
                    ,B.ParkLotY Y
                    ,C.CellH CellHeight
                    ,C.CellW CellWidth
                    ,A.ImgDataPath
                  from PLS_ParkLotStatus_Fix A
                  inner join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo
                  inner join PLS_MapRoad C on B.MapNo=C.MapNo
                  where A.LicensePlateNo = '{0}' and A.status=1
            ";
            // Doubling single quotes keeps the plate inside its quoted literal, so O'B becomes
            // O''B. A null plate becomes an empty string, and the query then looks for the plate
            // '' and finds nothing useful.
            string str = string.Format(sql, (no ?? string.Empty).Replace("'", "''"));
            IEnumerable<dynamic> items = null;
            using (DbContext db = CreateDbContext())
            {
                items = db.Query(str);
            }
            // No matching row with status 1 gives null, so callers must treat null as "car not
            // found".
            if (items == null || items.Count() == 0)
                return null;
            // The SQL has no ORDER BY, so when a plate has several status-1 rows the one returned
            // is whichever the database lists first.
            var item = items.First();
            ParkLot p = ConvertToParkLot(item);
            if (p.Status == 1 && (item.ImageData != null))
            {
                p.ImageData = item.ImageData;
            }
            return p;
        }


        /// <summary>
        /// 根据车牌查找停车信息(车辆进但是还没有入停车位置，绑定先前拍的图片)
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        public virtual ParkLot FindByLotNoIndate(string no)
        {
            List<ParkLot> result = new List<ParkLot>();
            // The lot fields are constants (Status 9, no lot number or map, position 0,0, cell
            // size 1,1), so the result marks a car that has entered but has no space yet. The
            // entry photo path comes back as ImgDataPath.
            string sql = @" SELECT   null No
                    ,null Name
                    ,9 Status
                    ,pkIn.LicensePlate as  PlateNo 
                    ,pkIn.InDateTime as ParkTime
                    ,null as ThumbImageData
                    ,null MapNo
                    ,0 X
                    ,0 Y
                    ,1 CellHeight
                    ,1 CellWidth  
                    ,pkIn_detail.Photo_In  as ImgDataPath  
  FROM  Park_InData pkIn 
  inner join  Park_InDataDetail pkIn_detail on pkIn.CardInID=pkIn_detail.CardInID
  where   pkIn.LicensePlate='{0}' and pkIn.LicensePlate is  not null 
            ";
            // The same quote doubling and null-to-empty rule as above applies to the plate here.
            string str = string.Format(sql, (no ?? string.Empty).Replace("'", "''"));
            IEnumerable<dynamic> items = null;
            using (DbContext db = CreateDbContext())
            {
                items = db.Query(str);
            }
            if (items == null || items.Count() == 0)
                return null;
            // A car with several entry records matched by plate yields an arbitrary one, since
            // nothing orders the rows.
            var item = items.First();
            ParkLot p = ConvertToParkLot(item);
            if (p.Status == 1 && (item.ImageData != null))
            {
                p.ImageData = item.ImageData;
            }
            return p;
        }
        #endregion

    }
}
