/*
 * Maps database rows to the touch app's models and runs the parking queries. Some members build
 * SQL by hand and run it through a short-lived database context. Others hand the work to a finder
 * that is created and disposed within each call. Raw rows come back as dynamic objects and are
 * converted into typed lists by the Convert helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TordeNia.Common.Data;
using TordeNia.Touch.Models;

namespace TordeNia.Touch.Services
{
    public partial class DataService: IDataService
    {
        /// <summary>
        /// Copies each dynamic row's fields into a new Barcode, renaming the X and Y columns to
        /// PointX and PointY, and keeps the input order.
        /// </summary>
        private List<Barcode> ConvertToBarcodes(IEnumerable<dynamic> barcodes)
        {
            var list = new List<Barcode>();

            foreach (var barcode in barcodes)
            {
                var item = new Barcode();

                item.BarCodeNo = barcode.BarcodeNo;
                item.MapNo = barcode.MapNo;
                item.FullName = barcode.FullName;
                item.MapName = barcode.MapName;
                item.PointX = barcode.X;
                item.PointY = barcode.Y;

                list.Add(item);
            }

            return list;
        }

        /// <summary>
        /// Builds a Terminal from each row; terminals whose Map is null after the fields are set
        /// are dropped, so the result can be shorter than the input.
        /// </summary>
        private List<Terminal> ConvertToTerminals(IEnumerable<dynamic> terminals)
        {
            var list = new List<Terminal>();

            foreach (var terminal in terminals)
            {
                var item = new Terminal();

                item.ID = terminal.TerminalNo;
                item.Name = terminal.FullName;
                item.MapNo = terminal.MapNo;
                item.LogicX = terminal.X;
                item.LogicY = terminal.Y;
                item.IP = terminal.IP;
                item.Version = terminal.VerNumber;

                if (item.Map == null)
                {
                    continue; // ignore which has no map bound
                }

                list.Add(item);
            }

            return list;
        }

        public virtual IEnumerable<ParkLot> FindPlateFX(string plate)
        {
            // A fresh finder is made for each lookup and disposed as soon as the call returns.
            using (var finder = CreateFinder())
            {
                return finder.FindPlate(plate);
            }
        }
        /// <summary>
        /// 根据卡号(工作站)查询过闸信息
        /// </summary>
        /// <param name="vaNs">卡号(工作站)</param>
        /// <returns></returns>
        public virtual IEnumerable<Model_Park_SelfServiceLog> FindParkLog(string vaNs)
        {
            // A null station number becomes an empty string, and single quotes are doubled so the
            // value stays inside the SQL literal; datediff by day equal to 0 keeps only rows dated
            // on the server's current day.
            string sql = "SELECT * FROM  Park_SelfServiceLog  where workStationno='" + (vaNs ?? "").Replace("'", "''") + "' and datediff(dd,OpDateTime,GETDATE())=0";
            IEnumerable<dynamic> sourceList = null;

            using (var ctx = CreateDbContext())
            {
                sourceList = ctx.Query(sql);
            }

            // The context is already disposed here, so the conversion works only on the rows that
            // ctx.Query returned.
            return ConvertToParkLog(sourceList);
        }
        //插入车牌进场时间
        public virtual bool InsertPrakInDate(string plate)
        {
            using (var finder = CreateFinder())
            {
                return finder.InsertPrakInDate(plate);
            }
        }
        //查询车牌进场时间
        public virtual DataTable FindParkInDate(string plate)
        {
            using (var finder = CreateFinder())
            {
                return finder.FindParkInDateX(plate);
            }
        }
        //查询车牌进场时间
        public virtual DataTable FindParkInDateBuild(string plate)
        {
            using (var finder = CreateFinder())
            {
                return finder.FindParkInDateBuildX(plate);
            }
        }

        public IEnumerable<ParkLot> FindByHour(string hour)
        {
            // Expects a range such as "08:00～10:00" split on the full-width tilde; with fewer than
            // two parts, indexing temps[1] throws.
            var temps = hour.Split('～');

            // For "08:00～10:00", {1} is 8 and {2} is 10 - 1 = 9, so the query matches InDate hours
            // 8 and 9 only. Inner query H takes the six most recent rows with status 1 or 4, an
            // empty plate, and an InDate more than five minutes old. It then left-joins lot
            // details F by lot name, with null names shown as '无' and null coordinates shown as 0.
            string sql = string.Format(@" select f.ParkLotNo as No, ( case  when f.ParkLotName IS NULL  then '无' else f.ParkLotName end  ) as Name,h.Status,h.PlateNo,h.ParkTime,
f.ThumbImageData,f.MapNo,( case  when f.X IS NULL  then 0 else f.X end  ) as X,
( case  when f.Y IS NULL  then 0 else f.Y end  ) as Y 
,h.ImgDataPath,h.ParkAddress
 ,( case  when f.floorS IS NULL  then '无' else f.floorS end  ) as floorS,f.ImgDataLotPath,h.CellHeight,h.CellWidth     from (
                  select top 6   A.ParkLotNo No
                    ,B.ParkLotName Name
                    ,7  as Status
                    ,A.LicensePlateNo PlateNo
                    ,A.InDate ParkTime
                    ,A.ImgThumsData ThumbImageData
                    ,B.MapNo
                    ,B.ParkLotX X
                    ,B.ParkLotY Y
                    ,C.CellH CellHeight
                    ,C.CellW CellWidth
                    ,A.ImgDataPath 
                    ,'' as ParkAddress
                  from PLS_ParkLotStatus_Fix A with (READUNCOMMITTED)
                  inner join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo
                    inner join PLS_MapRoad C on B.MapNo=C.MapNo
                    where  datepart(hh,A.InDate) in({1},{2})  and A.status in (1,4) and  ISNULL(A.LicensePlateNo, '')=''
                    and DATEDIFF(mi,InDate,GETDATE())>5 order  by parkTime desc ) H
                    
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
                   ) F  on f.ParkLotName=h.Name", SqlHint, Convert.ToInt32(temps[0].Replace(":00", "")), Convert.ToInt32(temps[1].Replace(":00", "")) - 1);

            IEnumerable<dynamic> result = null;

            using (var ctx = CreateDbContext())
            {
                result = ctx.Query(sql);
            }

            // Rows with no match in F keep null values for the F columns other than Name, X, Y and
            // floorS, which the CASE expressions replace.
            return ConvertToParkLotList(result);
        }
    }
}
