/*
 * Looks up terminals and parking lots by building SQL Server query text and running it on a fresh
 * context from CreateDbContext. Each row or result set is passed to the ConvertTo helpers of this
 * partial class. Caller values become an empty string when null and have single quotes doubled
 * before being placed in a quoted literal. The single-object lookups return null when no row comes
 * back, while the list lookups pass the raw result on unchecked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.Touch.Models;


namespace TordeNia.Touch.Services
{
    public partial class DataService : IDataService
    {
        /// <summary>
        /// 根据终端ID，找到终端，得到终端与地图相关的信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Terminal FindTerminalByID(string id)
        {
            // PLS_Terminal and PLS_ParkInfo are listed with no join condition, so the matching
            // terminal is paired with every ParkInfo row and only the first pair is used below.
            // COALESCE turns missing numeric settings into 0.
            var strQuery = @"
                 Select A.TerminalNo ID
                      ,A.FullName Name
                      ,A.MapNo
                      ,A.X
                      ,A.Y      
                      ,COALESCE(A.Channel,0) Channel
                      ,COALESCE(A.ReaderType,0) ReaderType
                      ,COALESCE(A.Baud,0) Baud
                      ,COALESCE(B.CarLocalizerSect,0) CarLocalizerSect
                      ,COALESCE(B.ParkSect ,0) ParkSect
                From PLS_Terminal A,PLS_ParkInfo B
                where A.TerminalNo ='{0}'
            ";

            // A null id becomes '' and O'Brien becomes O''Brien, so the value stays inside its
            // quoted literal.
            var strSql = string.Format(strQuery, (id ?? string.Empty).Replace("'", "''"));

            IEnumerable<dynamic> terminals = null;
            using (var context = CreateDbContext())
            {
                terminals = context.Query(strSql);
            }

            // A null result and an empty one both mean that no terminal has that number.
            if (terminals == null || terminals.Any() == false)
                return null;

            return ConvertToTerminal(terminals.FirstOrDefault());
        }



        /// <summary>
        /// 根据终端编号和地图号，在PLS_MapTerminal查询，得到终端的扩展信息
        /// </summary>
        /// <param name="terminalNo">终端编号</param>
        /// <param name="mapNo">地图编号</param>
        /// <returns></returns>
        public Terminal FindTerminalExById(string terminalNo, string mapNo)
        {
            // Both the terminal number and the map number must match. The left join keeps
            // map-terminal rows with no PLS_Terminal match, and FullName is then null.
            var strSql = string.Format("select a.AutoID,a.TerminalNo,a.MapNo,b.FullName,a.X,a.Y from PLS_MapTerminal a left join PLS_Terminal b" +
                                       " on a.TerminalNo = b.TerminalNo where a.TerminalNo = '{0}' and a.mapno='{1}'",
                                       (terminalNo ?? string.Empty).Replace("'", "''"), (mapNo ?? string.Empty).Replace("'", "''"));

            IEnumerable<dynamic> terminals = null;
            using (var context = CreateDbContext())
            {
                terminals = context.Query(strSql);
            }

            if (terminals == null || terminals.Any() == false)
                return null;

            return ConvertToTerminalEx(terminals.FirstOrDefault());
        }




        /// <summary>
        /// The scanned value is compared with CardNo on Park_InData rows whose CardMaterial is '3',
        /// and lots whose plate is among those rows' plates are returned. Only status 1 lots
        /// qualify, and top 1 limits the list to at most one lot.
        /// </summary>
        public IEnumerable<ParkLot> FindByScan(string plate)
        {

            // READUNCOMMITTED lets the status table be read without waiting on locks, so rows not
            // yet committed may be seen.
            var strSql = @"select top 1 A.ParkLotNo No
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
                  from PLS_ParkLotStatus_Fix A with (READUNCOMMITTED)
                  inner join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo
                    inner join PLS_MapRoad C on B.MapNo=C.MapNo
                    where  a.LicensePlateNo in(  SELECT  
                    pkIn.LicensePlate as  PlateNo 
                   FROM  Park_InData pkIn 
                  where   pkIn.CardNo='" + (plate ?? string.Empty).Replace("'", "''") + @"' and  pkIn.CardMaterial='3'   ) and  A.Status=1";

            IEnumerable<dynamic> parkLots = null;
            using (var context = CreateDbContext())
            {
                parkLots = context.Query(strSql);
            }

            // Unlike the single-object lookups, the result is passed on without a null or empty
            // check.
            var searched = ConvertToParkLotList(parkLots);

            return searched;
        }

        /// <summary>
        /// Returns records that have no plate from two sources. Entry records flagged PlateNil=1
        /// are shaped like lots with no number, no map, position 0,0 and a 1 by 1 cell.
        /// Fixed-status lots with status 1 are included when their plate is null or blank.
        /// </summary>
        public IEnumerable<ParkLot> FindEmptyPlate()
        {
            // The simple CASE gives 9 when Photo_In has a value, because ISNULL returns that value
            // and it equals itself. When Photo_In is null, ISNULL gives 10, but null = 10 is not
            // true, so the ELSE gives 10. Both halves of the UNION ALL must keep the same column
            // order.
            var strSql = @"  SELECT   null No
                    ,null Name
                    ,(case  pkIn_detail.Photo_In  when  ISNULL(pkIn_detail.Photo_In, 10) then 9  else 10 end) Status
                    ,pkIn.LicensePlate  as  PlateNo 
                    ,pkIn.InDateTime as ParkTime
                    ,null as ThumbImageData
                    ,null MapNo
                    ,0 X
                    ,0 Y
                    ,1 CellHeight
                    ,1 CellWidth    
                    ,pkIn_detail.Photo_In  as ImgDataPath   
  FROM Park_InData pkIn 
  inner join  Park_InDataDetail pkIn_detail on pkIn.CardInID=pkIn_detail.CardInID
  where     PlateNil=1
     union all
                select A.ParkLotNo No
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
                  from PLS_ParkLotStatus_Fix A with (READUNCOMMITTED)
                  inner join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo
                    inner join PLS_MapRoad C on B.MapNo=C.MapNo
                    where COALESCE(A.LicensePlateNo,'')=''  and A.Status=1";




            var sql = string.Format(strSql, SqlHint);

            IEnumerable<dynamic> parkLots = null;
            using (var context = CreateDbContext())
            {
                parkLots = context.Query(sql);
            }

            var parkLotList = ConvertToParkLotList(parkLots);
            return parkLotList;
        }


        /// <summary>
        /// 根据ParkLotNo查询出相应的车位信息
        /// </summary>
        /// <param name="no">车位编号</param>
        /// <returns></returns>
        public virtual ParkLot FindByLotNo(string no)
        {
            // The derived table D finds each map's floor name through PLS_List and the
            // PLS_Category rows coded 'Floor'. Because D is left joined, a lot with no floor still
            // returns, with floorS null. ParkAddress is always ''. This query also reads the full
            // ImgData.
            var strQuery1 = @"select A.ParkLotNo No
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
                    ,d.Name as floorS
                    ,'' as ParkAddress
                  from PLS_ParkLotStatus_Fix A
                  inner join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo
                  inner join PLS_MapRoad C on B.MapNo=C.MapNo
                  left join ( Select   A.MapNo ,Name
                FROM PLS_MapInfo A
                LEFT JOIN PLS_List B ON A.PID=B.AutoID 
                left join (Select A1.AutoID ID,A1.PID,A1.FullName Name
                FROM PLS_Category A1
                INNER JOIN PLS_List B1 ON A1.AutoID=B1.CID
                WHERE A1.Code='Floor'
                ) C on B.CID=C.ID 
                left join PLS_MapRoad R on A.MapNo=R.MapNo ) D on D.MapNo=b.MapNo
                  where A.ParkLotNo = '{0}' ";
            var sql = string.Format(strQuery1, (no ?? string.Empty).Replace("'", "''"));

            IEnumerable<dynamic> parkLots = null;
            using (var context = CreateDbContext())
            {
                parkLots = context.Query(sql);
            }

            // Count() walks the whole result, and zero rows means that no lot has that number.
            if (parkLots == null || parkLots.Count() == 0)
                return null;

            // If the joins yield several rows for one lot, the first one is used.
            var dymanic = parkLots.First();



            ParkLot parkLot = ConvertToParkLot(dymanic);




            // The full image is copied only when the status is 1 and ImgData is not null;
            // otherwise the lot keeps what ConvertToParkLot set.
            if (parkLot.Status == 1 && dymanic.ImageData != null)
            {
                parkLot.ImageData = dymanic.ImageData;
            }





            return parkLot;
        }

        /// <summary>
        /// 根据车位号获取车位信息
        /// </summary>
        /// <param name="no">车位号</param>
        /// <returns></returns>
        public ParkLot FindLotByNo(string no)
        {
            // Reads only layout data from Pls_ParkLotInfo, with no status, plate or image. Because
            // of the left join, a lot whose map has no PLS_MapRoad row still returns, with null
            // cell sizes.
            var strSql = string.Format(@" select a.MapNo,a.ParkLotName,a.ParkLotX,a.ParkLotY,b.CellW,b.CellH 
                 from Pls_ParkLotInfo a
                 left join pls_maproad b on a.mapno=b.mapno
                 where ParkLotNo = '{0}' ", (no ?? string.Empty).Replace("'", "''"));


            IEnumerable<dynamic> parkLots = null;
            using (var context = CreateDbContext())
            {
                parkLots = context.Query(strSql);
            }

            if (parkLots == null || parkLots.Any() == false)
                return null;

            // This narrower row shape goes through ConvertToParkLotInfo rather than
            // ConvertToParkLot.
            return ConvertToParkLotInfo(parkLots.First());
        }
    }
}
