/*
 * Locates parked vehicles and parking bays by plate or bay name, running SQL Server queries
 * through the inherited Db and mixing SQL text templates with fuzzy matching done in C#. In
 * FindPlate, a stored procedure supplies candidate entry record ids. Similarity scoring over
 * occupied bays, or failing that over bay groups, supplies candidate keys. Both become IN lists
 * and charindex ORDER BY clauses placed into one template, chosen by which candidates exist.
 * Look-alike characters are loaded once into the cached Characters map and applied by
 * SimilitudePlate before any pattern test. InsertPrakInDate writes an entry record from a plate's
 * occupied bay through a second stored procedure on its own connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.Touch.Models;
using TordeNia.Common.Data;
using System.Text.RegularExpressions;
using System.Linq.Expressions;
using System.Collections.Concurrent;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;
namespace TordeNia.Touch.Services
{
    //复杂车牌查找实现
    public class ComplexPlateFinder : PlateFinder
    {
        /// <summary>
        /// Template for FindNullPlateX. Only {1} is substituted, inside LIKE without added
        /// wildcards, so it matches the plate as given unless the text itself holds % or _. Up to
        /// six entry records form H. Each is left-joined by plate to occupied bays (Status '1') to
        /// add bay number, name, thumbnail, coordinates and the floor name reached through the map,
        /// list and 'Floor' category chain. Missing names and floors fall back to the fixed text,
        /// and missing coordinates to 0. In the CASE, Photo_In equals its own ISNULL only when it
        /// is not NULL, giving 9; a NULL photo compares as unknown and gives 10.
        /// </summary>
        private  string SQL_TEMPLATE_QUERY_PARKLOTNull11 = "select f.ParkLotNo as No, ( case  when f.ParkLotName IS NULL  then '无' else f.ParkLotName end  ) as Name,h.Status,h.PlateNo,h.ParkTime,\r\n" +
"f.ThumbImageData,f.MapNo,( case  when f.X IS NULL  then 0 else f.X end  ) as X,\r\n" +
"( case  when f.Y IS NULL  then 0 else f.Y end  ) as Y \r\n" +
",h.ImgDataPath,h.ParkAddress\r\n" +
" ,( case  when f.floorS IS NULL  then '无' else f.floorS end  ) as floorS,f.ImgDataLotPath,h.CellHeight,h.CellWidth  \r\n" +
"    ,null as RelationParkLot\r\n" +
" from ( SELECT   TOP 6 null No\r\n" +
"                    ,null Name\r\n" +
"                    ,(case  pkIn_detail.Photo_In  when  ISNULL(pkIn_detail.Photo_In, 10) then 9  else 10 end) Status\r\n" +
"                    ,pkIn.LicensePlate as  PlateNo \r\n" +
"                    ,pkIn.InDateTime as ParkTime\r\n" +
"                    ,null as ThumbImageData\r\n" +
"                    ,null MapNo\r\n" +
"                    ,0 X\r\n" +
"                    ,0 Y\r\n" +
"                    ,1 CellHeight\r\n" +
"                    ,1 CellWidth  \r\n" +
"                    ,pkIn_detail.Photo_In  as ImgDataPath  \r\n" +
"                    ,Park_AreaParams.Remark AS  ParkAddress\r\n" +
"  FROM  Park_InData pkIn \r\n" +
"  inner join  Park_InDataDetail pkIn_detail on pkIn.CardInID=pkIn_detail.CardInID\r\n" +
"  left join Park_AreaParams on pkIn.CarPlace=Park_AreaParams.AreaNo\r\n" +
"  where    pkIn.LicensePlate is  not null  \r\n" +
"  and  pkin.platenil!=1  \r\n" +
"  and pkIn.LicensePlate like'{1}'\r\n" +
"  ) H left join (  select A.ImgDataPath as ImgDataLotPath, B.ParkLotX X\r\n" +
"                    ,B.ParkLotY Y,  A.ImgThumsData ThumbImageData ,A.ParkLotNo,c.MapNo, B.ParkLotName ,A.LicensePlateNo PlateNo,c.Name as floorS\r\n" +
"                  from PLS_ParkLotStatus_Fix A with (READUNCOMMITTED)\r\n" +
"                  inner join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo\r\n" +
"                  left join ( Select   A.MapNo ,Name\r\n" +
"                FROM PLS_MapInfo A\r\n" +
"                LEFT JOIN PLS_List B ON A.PID=B.AutoID \r\n" +
"                left join (Select A1.AutoID ID,A1.PID,A1.FullName Name\r\n" +
"                FROM PLS_Category A1\r\n" +
"                INNER JOIN PLS_List B1 ON A1.AutoID=B1.CID\r\n" +
"                WHERE A1.Code='Floor'\r\n" +
"                ) C on B.CID=C.ID \r\n" +
"                left join PLS_MapRoad R on A.MapNo=R.MapNo ) C on c.MapNo=b.MapNo\r\n" +
"                  where A.Status='1' ) F on f.PlateNo=h.PlateNo";

        /// <summary>
        /// Union of up to four bays from the {1} list whose status is 1 or 4, with up to two entry
        /// records that satisfy the condition in {3}; {4} is appended after the second branch's
        /// WHERE. Entry rows carry no bay, zero coordinates and a 1 by 1 cell. Their status is 11
        /// when the entry photo path is present and 10 when it is NULL.
        /// </summary>
        private static readonly string SQL_TEMPLATE_QUERY_PARKLOT = "select * from (select TOP 4  A.ParkLotNo No\r\n" +
"                    ,B.ParkLotName Name\r\n" +
"                    ,A.Status\r\n" +
"                    ,A.LicensePlateNo PlateNo\r\n" +
"                    ,A.InDate ParkTime\r\n" +
"                    ,A.ImgThumsData ThumbImageData\r\n" +
"                    ,B.MapNo\r\n" +
"                    ,B.ParkLotX X\r\n" +
"                    ,B.ParkLotY Y\r\n" +
"                    ,C.CellH CellHeight\r\n" +
"                    ,C.CellW CellWidth\r\n" +
"                    ,A.ImgDataPath as ImgDataPath\r\n" +
"                    ,'' as  ParkAddress\r\n" +
"                  from PLS_ParkLotStatus_Fix A with (READUNCOMMITTED)\r\n" +
"                  inner join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo\r\n" +
"                    inner join PLS_MapRoad C on B.MapNo=C.MapNo \r\n" +
"                    where A.ParkLotNo in ({1}) and A.Status in(1,4)\r\n" +
"          union all\r\n" +
" SELECT   TOP 2 null No\r\n" +
"                    ,null Name\r\n" +
"                    ,(case  pkIn_detail.Photo_In  when  ISNULL(pkIn_detail.Photo_In, 10) then 11  else 10 end) Status\r\n" +
"                    ,pkIn.LicensePlate as  PlateNo \r\n" +
"                    ,pkIn.InDateTime as ParkTime\r\n" +
"                    ,null as ThumbImageData\r\n" +
"                    ,null MapNo\r\n" +
"                    ,0 X\r\n" +
"                    ,0 Y\r\n" +
"                    ,1 CellHeight\r\n" +
"                    ,1 CellWidth  \r\n" +
"                    ,pkIn_detail.Photo_In  as ImgDataPath  \r\n" +
"                    ,Park_AreaParams.Remark AS  ParkAddress\r\n" +
"  FROM  Park_InData pkIn \r\n" +
"  inner join  Park_InDataDetail pkIn_detail on pkIn.CardInID=pkIn_detail.CardInID\r\n" +
"  left join Park_AreaParams on pkIn.CarPlace=Park_AreaParams.AreaNo\r\n" +
"  where   {3}   and pkIn.LicensePlate is  not null \r\n" +
"  and  pkin.platenil!=1  {4} ) AA";

        /// <summary>
        /// Up to six bays from the {1} list with status 1 or 4, taking the map cell size from
        /// PLS_MapRoad; {2} is appended after the WHERE, so it can carry an extra condition or an
        /// ordering.
        /// </summary>
        private static readonly string SQL_TEMPLATE_QUERY_PARKLOT2 = "select TOP 6  A.ParkLotNo No\r\n" +
"                    ,B.ParkLotName Name\r\n" +
"                    ,A.Status\r\n" +
"                    ,A.LicensePlateNo PlateNo\r\n" +
"                    ,A.InDate ParkTime\r\n" +
"                    ,A.ImgThumsData ThumbImageData\r\n" +
"                    ,B.MapNo\r\n" +
"                    ,B.ParkLotX X\r\n" +
"                    ,B.ParkLotY Y\r\n" +
"                    ,C.CellH CellHeight\r\n" +
"                    ,C.CellW CellWidth\r\n" +
"                    ,A.ImgDataPath as ImgDataPath\r\n" +
"                  from PLS_ParkLotStatus_Fix A with (READUNCOMMITTED)\r\n" +
"                  inner join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo\r\n" +
"                    inner join PLS_MapRoad C on B.MapNo=C.MapNo \r\n" +
"                    where A.ParkLotNo in ({1}) and A.Status in(1,4) {2}";

        /// <summary>
        /// Used by FindByFullPlate, with {1} as the quoted bay list and {2} as the escaped plate.
        /// The first branch returns listed bays with status 1 or 4 and takes the image path from
        /// entry details whose InLicensePlate equals the bay's plate, so a bay yields one row per
        /// matching detail. The second branch returns entry records whose plate contains {2},
        /// leaving out plates currently in a listed bay with status 1. There is no TOP, so every
        /// match comes back.
        /// </summary>
        private static readonly string SQL_TEMPLATE_QUERY_PARKLOT4 = "select A.ParkLotNo No\r\n" +
"                    ,B.ParkLotName Name\r\n" +
"                    ,A.Status\r\n" +
"                    ,A.LicensePlateNo PlateNo\r\n" +
"                    ,A.InDate ParkTime\r\n" +
"                    ,A.ImgThumsData ThumbImageData\r\n" +
"                    ,B.MapNo\r\n" +
"                    ,B.ParkLotX X\r\n" +
"                    ,B.ParkLotY Y\r\n" +
"                    ,C.CellH CellHeight\r\n" +
"                    ,C.CellW CellWidth\r\n" +
"                    ,d.Photo_In  as ImgDataPath \r\n" +
"                  from PLS_ParkLotStatus_Fix A with (READUNCOMMITTED)\r\n" +
"                  inner join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo\r\n" +
"                    inner join PLS_MapRoad C on B.MapNo=C.MapNo\r\n" +
"                      inner join  Park_InDataDetail  d  on d.InLicensePlate=A.LicensePlateNo\r\n" +
"                    where A.ParkLotNo in ({1}) and (A.Status=1 or  A.Status=4)\r\n" +
"          union all\r\n" +
"         SELECT   null No\r\n" +
"                    ,null Name\r\n" +
"                    ,(case  pkIn_detail.Photo_In  when  ISNULL(pkIn_detail.Photo_In, 10) then 9  else 10 end) Status\r\n" +
"                    ,pkIn.LicensePlate as  PlateNo \r\n" +
"                    ,pkIn.InDateTime as ParkTime\r\n" +
"                    ,null as ThumbImageData\r\n" +
"                    ,null MapNo\r\n" +
"                    ,0 X\r\n" +
"                    ,0 Y\r\n" +
"                    ,1 CellHeight\r\n" +
"                    ,1 CellWidth  \r\n" +
"                    ,pkIn_detail.Photo_In  as ImgDataPath  \r\n" +
"  FROM  Park_InData pkIn \r\n" +
"  inner join  Park_InDataDetail pkIn_detail on pkIn.CardInID=pkIn_detail.CardInID\r\n" +
"  where   pkIn.LicensePlate like'%{2}%' and pkIn.LicensePlate is  not null and  pkIn.LicensePlate not in (\r\n" +
"  select A.LicensePlateNo\r\n" +
"                  from PLS_ParkLotStatus_Fix A  with (READUNCOMMITTED)\r\n" +
"                  inner join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo\r\n" +
"                    inner join PLS_MapRoad C on B.MapNo=C.MapNo\r\n" +
"                    where A.ParkLotNo in ({1}) and A.Status=1)";

        /// <summary>
        /// Used by FindPlate when neither bays nor groups matched. It returns up to six entry
        /// records satisfying {2}, which FindPlate fills with a CardInId IN list, and FindPlate
        /// appends its ORDER BY after the last line. The empty floorS and ImgDataLotPath and the
        /// null RelationParkLot give these rows the same extra columns the joined templates return.
        /// Status is 11 with an entry photo and 10 without.
        /// </summary>
        private static readonly string SQL_TEMPLATE_QUERY_PARKLOT12 = " SELECT   TOP 6 null No\r\n" +
"                    ,null Name\r\n" +
"                    ,(case  pkIn_detail.Photo_In  when  ISNULL(pkIn_detail.Photo_In, 10) then 11  else 10 end) Status\r\n" +
"                    ,pkIn.LicensePlate as  PlateNo \r\n" +
"                    ,pkIn.InDateTime as ParkTime\r\n" +
"                    ,null as ThumbImageData\r\n" +
"                    ,null MapNo\r\n" +
"                    ,0 X\r\n" +
"                    ,0 Y\r\n" +
"                    ,1 CellHeight\r\n" +
"                    ,1 CellWidth  \r\n" +
"                    ,pkIn_detail.Photo_In  as ImgDataPath \r\n" +
"                    ,Park_AreaParams.Remark AS  ParkAddress \r\n" +
"                    ,'' floorS\r\n" +
"                    ,'' ImgDataLotPath\r\n" +
"                    ,null as RelationParkLot\r\n" +
"  FROM  Park_InData pkIn \r\n" +
"  inner join  Park_InDataDetail pkIn_detail on pkIn.CardInID=pkIn_detail.CardInID\r\n" +
"  left join Park_AreaParams on pkIn.CarPlace=Park_AreaParams.AreaNo\r\n" +
"  where   {2}   and pkIn.LicensePlate is  not null \r\n" +
"  and  pkin.platenil!=1 ";

  /// <summary>
  /// Same bay query as SQL_TEMPLATE_QUERY_PARKLOT2 plus an empty ParkAddress column; {1} is the bay
  /// list and {2} a trailing clause.
  /// </summary>
  private static readonly string  SQL_TEMPLATE_QUERY_PARKLOT13 = "select TOP 6  A.ParkLotNo No\r\n" +
"                    ,B.ParkLotName Name\r\n" +
"                    ,A.Status\r\n" +
"                    ,A.LicensePlateNo PlateNo\r\n" +
"                    ,A.InDate ParkTime\r\n" +
"                    ,A.ImgThumsData ThumbImageData\r\n" +
"                    ,B.MapNo\r\n" +
"                    ,B.ParkLotX X\r\n" +
"                    ,B.ParkLotY Y\r\n" +
"                    ,C.CellH CellHeight\r\n" +
"                    ,C.CellW CellWidth\r\n" +
"                    ,A.ImgDataPath as ImgDataPath\r\n" +
"                    ,'' as ParkAddress\r\n" +
"                  from PLS_ParkLotStatus_Fix A with (READUNCOMMITTED)\r\n" +
"                  inner join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo\r\n" +
"                    inner join PLS_MapRoad C on B.MapNo=C.MapNo \r\n" +
"                    where A.ParkLotNo in ({1}) and A.Status in(1,4) {2} ";

  /// <summary>
  /// Used by FindPlate when bays matched but the stored procedure found no entry record. H holds up
  /// to six bays from the {1} list with status 1 or 4, ordered by {2}. F adds name, coordinates,
  /// thumbnail, lot image and floor from any occupied bay holding the same plate. No and Name come
  /// from F, so a status 4 bay whose plate sits in no occupied bay shows a NULL No and the fixed
  /// fallback name.
  /// </summary>
  private static readonly string SQL_park13 = "select f.ParkLotNo as No, ( case  when f.ParkLotName IS NULL  then '无' else f.ParkLotName end  ) as Name,h.Status,h.PlateNo,h.ParkTime,\r\n" +
"f.ThumbImageData,f.MapNo,( case  when f.X IS NULL  then 0 else f.X end  ) as X,\r\n" +
"( case  when f.Y IS NULL  then 0 else f.Y end  ) as Y \r\n" +
",h.ImgDataPath,h.ParkAddress\r\n" +
" ,( case  when f.floorS IS NULL  then '无' else f.floorS end  ) as floorS,f.ImgDataLotPath,h.CellHeight,h.CellWidth,null as RelationParkLot   from \r\n" +
" (select TOP 6 \r\n" +
"                      A.ParkLotNo No\r\n" +
"                    ,B.ParkLotName Name\r\n" +
"                    ,A.Status\r\n" +
"                    ,A.LicensePlateNo PlateNo\r\n" +
"                    ,A.InDate ParkTime\r\n" +
"                    ,A.ImgThumsData ThumbImageData\r\n" +
"                    ,B.MapNo\r\n" +
"                    ,B.ParkLotX X\r\n" +
"                    ,B.ParkLotY Y\r\n" +
"                    ,C.CellH CellHeight\r\n" +
"                    ,C.CellW CellWidth\r\n" +
"                    ,A.ImgDataPath as ImgDataPath\r\n" +
"                    ,'' as  ParkAddress\r\n" +
"                  from PLS_ParkLotStatus_Fix A with (READUNCOMMITTED)\r\n" +
"                  inner join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo\r\n" +
"                    inner join PLS_MapRoad C on B.MapNo=C.MapNo \r\n" +
"                    where A.ParkLotNo in ({1}) \r\n" +
"                    and A.Status in(1,4)   {2} )H\r\n" +
"                     left join (  select A.ImgDataPath as ImgDataLotPath, B.ParkLotX X\r\n" +
"                    ,B.ParkLotY Y,  A.ImgThumsData ThumbImageData ,A.ParkLotNo,c.MapNo, B.ParkLotName ,A.LicensePlateNo PlateNo,c.Name as floorS\r\n" +
"                  from PLS_ParkLotStatus_Fix A with (READUNCOMMITTED)\r\n" +
"                  inner join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo\r\n" +
"                  left join ( Select   A.MapNo ,Name\r\n" +
"                FROM PLS_MapInfo A\r\n" +
"                LEFT JOIN PLS_List B ON A.PID=B.AutoID \r\n" +
"                left join (Select A1.AutoID ID,A1.PID,A1.FullName Name\r\n" +
"                FROM PLS_Category A1\r\n" +
"                INNER JOIN PLS_List B1 ON A1.AutoID=B1.CID\r\n" +
"                WHERE A1.Code='Floor'\r\n" +
"                ) C on B.CID=C.ID \r\n" +
"                left join PLS_MapRoad R on A.MapNo=R.MapNo ) C on c.MapNo=b.MapNo\r\n" +
"                  where A.Status='1' ) F  on f.PlateNo=h.PlateNo";
        /// <summary>
        /// Up to six entry records whose plate contains {1}, with the area remark as ParkAddress;
        /// status is 9 when the entry photo path is present and 10 when it is NULL.
        /// </summary>
        private string JiaoFei = "SELECT   TOP 6 null No\r\n" +
"                    ,null Name\r\n" +
"                    ,(case  pkIn_detail.Photo_In  when  ISNULL(pkIn_detail.Photo_In, 10) then 9  else 10 end) Status\r\n" +
"                    ,pkIn.LicensePlate as  PlateNo \r\n" +
"                    ,pkIn.InDateTime as ParkTime\r\n" +
"                    ,null as ThumbImageData\r\n" +
"                    ,null MapNo\r\n" +
"                    ,0 X\r\n" +
"                    ,0 Y\r\n" +
"                    ,1 CellHeight\r\n" +
"                    ,1 CellWidth  \r\n" +
"                    ,pkIn_detail.Photo_In  as ImgDataPath  \r\n" +
"                    ,Park_AreaParams.Remark AS  ParkAddress\r\n" +
"  FROM  Park_InData pkIn \r\n" +
"  inner join  Park_InDataDetail pkIn_detail on pkIn.CardInID=pkIn_detail.CardInID\r\n" +
"  left join Park_AreaParams on pkIn.CarPlace=Park_AreaParams.AreaNo\r\n" +
"  where    pkIn.LicensePlate is  not null  \r\n" +
"  and  pkin.platenil!=1  and pkIn.LicensePlate like'%{1}%' ";

        /// <summary>
        /// Used by FindByPlate, with {1} as the escaped plate inside LIKE '%…%'. H takes up to six
        /// entry records whose detail shares both CardInID and entry time, then left-joins the
        /// plate to group status and info and to bay status and info. Status is 13 when no bay
        /// status row holds the plate, otherwise 9 for a NULL photo and 10 for a present one. No,
        /// Name, map and coordinates come from the bay when found and from the group otherwise;
        /// coordinates and cell sizes default to 1. The outer join resolves the floor name from
        /// MapNo.
        /// </summary>
        private string JiaoFeiFloor = "\r\nselect \r\nisnull(H.No,h.GroupNo) as No\r\n,( case when H.Name IS NULL then isnull(h.GroupName,'无') else H.Name end ) as Name\r\n,h.Status\r\n,h.PlateNo\r\n,h.ParkTime\r\n,H.ThumbImageData\r\n,h.MapNo\r\n,( case  when H.X IS NULL  then 0 else H.X end  ) as X\r\n,( case  when H.Y IS NULL  then 0 else H.Y end  ) as Y \r\n,h.ImgDataPath\r\n,h.ParkAddress\r\n,( case  when mf.name IS NULL  then '无' else mf.name end  ) as floorS\r\n,H.ImgDataLotPath\r\n,isnull(h.CellHeight,1) as CellHeight\r\n,isnull(h.CellWidth,1) as CellWidth\r\n,h.GroupName\r\n,h.GroupNo\r\n,h.RelationParkLot\r\n from ( SELECT   TOP 6 li.ParkLotNo No\r\n                    ,li.ParkLotName Name\r\n                    ,(case when isnull(lsf.LicensePlateNo,'')='' then 13 else (case when pkIn_detail.Photo_In is null then 9  else 10 end) end) Status\r\n                    ,pkIn.LicensePlate as  PlateNo \r\n                    ,pkIn.InDateTime as ParkTime\r\n                    ,lsf.ImgThumsData ThumbImageData\r\n                    ,lsf.ImgDataPath as ImgDataLotPath\r\n                    ,isnull(li.MapNo,gi.MapNo) MapNo\r\n                    ,isnull(ISNULL(li.ParkLotX,gi.X),1) as X\r\n                    ,isnull(ISNULL(li.ParkLotY,gi.Y),1) as Y\r\n                    ,isnull(li.ParkLotHeight,1) as CellHeight\r\n                    ,isnull(li.ParkLotWidth,1) as CellWidth  \r\n                    ,pkIn_detail.Photo_In  as ImgDataPath  \r\n                    ,Park_AreaParams.Remark AS  ParkAddress\r\n                    ,gi.GroupName\r\n                    ,gi.GroupNo\r\n                    ,gi.RelationParkLot\r\n\t  FROM  Park_InData pkIn \r\n\t  inner join  Park_InDataDetail pkIn_detail on pkIn.CardInID=pkIn_detail.CardInID and pkIn.indatetime=pkIn_detail.indatetime\r\n\t  left join Park_AreaParams on pkIn.CarPlace=Park_AreaParams.AreaNo\r\n\t  left join PLS_ParkLotGroupStatus gs ON pkIn.LicensePlate = gs.LicensePlateNo\r\n      LEFT JOIN PLS_ParkLotGroupInfo gi ON gs.GroupNo = gi.GroupNo\r\n\t  LEFT JOIN PLS_ParkLotStatus_Fix lsf ON pkIn.LicensePlate = lsf.LicensePlateNo\r\n\t  LEFT JOIN PLS_ParkLotInfo li ON li.ParkLotNo = lsf.ParkLotNo\r\n\t  where    pkIn.LicensePlate is  not null  \r\n\t  and  pkin.platenil!=1  and pkIn.LicensePlate like'%{1}%'\r\n  ) H \r\n" +
" left join ( Select   A.MapNo ,Name\r\n" +
"\t\t\t FROM PLS_MapInfo A\r\n" +
"\t\t\t LEFT JOIN PLS_List B ON A.PID=B.AutoID \r\n" +
"\t\t\t left join (Select A1.AutoID ID,A1.PID,A1.FullName NAME\r\n" +
"\t\t\t\t\t\tFROM PLS_Category A1\r\n" +
"\t\t\t\t\t\tINNER JOIN PLS_List B1 ON A1.AutoID=B1.CID\r\n" +
"\t\t\t\t\t\tWHERE A1.Code='Floor'\r\n" +
"\t\t\t\t\t\t) C on B.CID=C.ID \r\n" +
"\t\t\t left join PLS_MapRoad R on A.MapNo=R.MapNo \r\n" +
"          ) mf on mf.MapNo=h.MapNo ";
        /// <summary>
        /// Up to six entry records matching the condition in {2}. ParkAddress joins the parent area
        /// number and the car place with a colon, so parent P and place 7 give P:7. With no area
        /// row the concatenation yields NULL.
        /// </summary>
        private static readonly string SQL_TEMPLATE_QUERY_PARKLOT1 = "SELECT  TOP 6 null No\r\n" +
"                    ,null Name\r\n" +
"                    ,(case  pkIn_detail.Photo_In  when  ISNULL(pkIn_detail.Photo_In, 10) then 9  else 10 end) Status\r\n" +
"                    ,pkIn.LicensePlate as  PlateNo \r\n" +
"                    ,pkIn.InDateTime as ParkTime\r\n" +
"                    ,null  ThumbImageData\r\n" +
"                    ,null MapNo\r\n" +
"                    ,0 X\r\n" +
"                    ,0 Y\r\n" +
"                    ,1 CellHeight\r\n" +
"                    ,1 CellWidth \r\n" +
"                    ,pkIn_detail.Photo_In as ImgDataPath   \r\n" +
"                   ,(Park_AreaParams.PAreaNo+':'+pkIn.CarPlace) AS  ParkAddress  \r\n" +
"  FROM Park_InData pkIn \r\n" +
"  inner join  Park_InDataDetail pkIn_detail on pkIn.CardInID=pkIn_detail.CardInID\r\n" +
"  left join Park_AreaParams on pkIn.CarPlace=Park_AreaParams.AreaNo\r\n" +
"  where   {2} and  pkIn.LicensePlate is  not null and   pkin.platenil!=1";

/// <summary>
/// Used by FindByFullPlate when no occupied bay matched. It returns up to fifteen entry records
/// whose plate contains {1}, leaving out any plate that sits in a status 1 bay on a mapped road. It
/// returns no ParkAddress column.
/// </summary>
private static readonly string SQL_TEMPLATE_QUERY_PARKLOT3 = "SELECT  TOP 15 null No\r\n" +
"                    ,null Name\r\n" +
"                    ,(case  pkIn_detail.Photo_In  when  ISNULL(pkIn_detail.Photo_In, 10) then 9  else 10 end) Status\r\n" +
"                    ,pkIn.LicensePlate as  PlateNo \r\n" +
"                    ,pkIn.InDateTime as ParkTime\r\n" +
"                    ,null  ThumbImageData\r\n" +
"                    ,null MapNo\r\n" +
"                    ,0 X\r\n" +
"                    ,0 Y\r\n" +
"                    ,1 CellHeight\r\n" +
"                    ,1 CellWidth \r\n" +
"                    ,pkIn_detail.Photo_In as ImgDataPath     \r\n" +
"  FROM Park_InData pkIn \r\n" +
"  inner join  Park_InDataDetail pkIn_detail on pkIn.CardInID=pkIn_detail.CardInID\r\n" +
"  where   pkIn.LicensePlate like'%{1}%'   and pkIn.LicensePlate is  not null and  pkIn.LicensePlate  not in (\r\n" +
"  select A.LicensePlateNo\r\n" +
"                  from PLS_ParkLotStatus_Fix A with (READUNCOMMITTED)\r\n" +
"                  inner join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo\r\n" +
"                    inner join PLS_MapRoad C on B.MapNo=C.MapNo\r\n" +
"                    where A.Status=1 and a.LicensePlateNo is not null )";
        /// <summary>
        /// A single entry record whose plate equals {1} exactly, with the parent-area:car-place
        /// address.
        /// </summary>
        private static readonly string SQL_TEMPLATE_QUERY_PARKLOTNull = "SELECT  TOP 1 null No\r\n" +
"                    ,null Name\r\n" +
"                    ,(case  pkIn_detail.Photo_In  when  ISNULL(pkIn_detail.Photo_In, 10) then 9  else 10 end) Status\r\n" +
"                    ,pkIn.LicensePlate as  PlateNo \r\n" +
"                    ,pkIn.InDateTime as ParkTime\r\n" +
"                    ,null  ThumbImageData\r\n" +
"                    ,null MapNo\r\n" +
"                    ,0 X\r\n" +
"                    ,0 Y\r\n" +
"                    ,1 CellHeight\r\n" +
"                    ,1 CellWidth \r\n" +
"                    ,pkIn_detail.Photo_In as ImgDataPath   \r\n" +
"                   ,(Park_AreaParams.PAreaNo+':'+pkIn.CarPlace) AS  ParkAddress  \r\n" +
"  FROM Park_InData pkIn \r\n" +
"  inner join  Park_InDataDetail pkIn_detail on pkIn.CardInID=pkIn_detail.CardInID\r\n" +
"  left join Park_AreaParams on pkIn.CarPlace=Park_AreaParams.AreaNo\r\n" +
"  where   LicensePlate='{1}' and  pkIn.LicensePlate is  not null and   pkin.platenil!=1";

        /// <summary>
        /// Reads group bays rather than single bays. It has no WHERE, so FindPlate appends WHERE,
        /// an IN list of plates and an ORDER BY. Status is fixed at 13, and cell size is fixed at
        /// 1. Area, map and floor come through the group's area and the map's list category.
        /// </summary>
        private const string SQL_GROUPSTATUS = @"
          SELECT TOP 6 A.GroupNo as No,A.ImgDataPath,A.LicensePlateNo AS PlateNo,A.InDate AS ParkTime,NULL AS ThumbImageData,13 AS Status
                ,B.X,B.Y,B.GroupName as Name,B.RelationParkLot
	            ,E.FullName AS floorS
	            ,F.MapNo,F.AutoID AS AreaId,F.AreaNo,F.AreaName,'' as  ParkAddress,null as ImgDataLotPath,1 as CellHeight,1 as CellWidth
            FROM PLS_ParkLotGroupStatus A
       LEFT JOIN PLS_ParkLotGroupInfo B ON A.GroupNo=B.GroupNo
       LEFT JOIN PLS_AreaInfo F ON B.AreaNo=F.AreaNo
       LEFT JOIN PLS_MapInfo C ON F.MapNo=C.MapNo
       LEFT JOIN PLS_List D ON C.PID=D.AutoID
       LEFT JOIN PLS_Category E ON D.CID=E.AUTOID";

        /// <summary>
        /// Joins group rows to entry records by plate; the inner join drops any group plate that
        /// has no entry record. The entry plate and time take precedence over the group's, while
        /// the group's image path takes precedence over the entry photo. Status is 13 when the
        /// group row has a plate, else 11 without an entry photo and 10 with one. FindPlate appends
        /// the WHERE and ORDER BY.
        /// </summary>
        private const string SQL_GROUPSTATUS_AND_INDATA = @"
          SELECT TOP 6 A.GroupNo as No,isnull(pkIn.LicensePlate,A.LicensePlateNo) AS PlateNo,isnull(pkIn.InDateTime,A.InDate) AS ParkTime,NULL AS ThumbImageData
				,isnull(A.ImgDataPath,pkIn_detail.Photo_In) ImgDataPath
				,(case when isnull(A.LicensePlateNo,'')<>'' then 13 else (case when pkIn_detail.Photo_In is null then 11  else 10 end) end) Status
                ,B.X,B.Y,B.GroupName as Name,B.RelationParkLot
	            ,E.FullName AS floorS
	            ,F.MapNo,F.AutoID AS AreaId,F.AreaNo,F.AreaName,null as ImgDataLotPath,1 as CellHeight,1 as CellWidth
				,ISNULL(Park_AreaParams.Remark,'') ParkAddress
            FROM PLS_ParkLotGroupStatus A
       LEFT JOIN PLS_ParkLotGroupInfo B ON A.GroupNo=B.GroupNo
       LEFT JOIN PLS_AreaInfo F ON B.AreaNo=F.AreaNo
       LEFT JOIN PLS_MapInfo C ON F.MapNo=C.MapNo
       LEFT JOIN PLS_List D ON C.PID=D.AutoID
       LEFT JOIN PLS_Category E ON D.CID=E.AUTOID
       INNER JOIN Park_InData pkIn on pkIn.LicensePlate=A.LicensePlateNo
       full JOIN Park_InDataDetail pkIn_detail on pkIn.CardInID=pkIn_detail.CardInID AND pkIn.InDateTime=pkIn_detail.InDateTime
       full JOIN Park_AreaParams on pkIn.CarPlace=Park_AreaParams.AreaNo";

        /// <summary>
        /// Used by FindPlate when both matched bays and stored-procedure entry records exist. The
        /// vehicle CTE unions up to four listed bays ({1}, status 1 or 4) with up to two entry
        /// records matching {3} and ordered by {4}, each enriched from occupied bays with the same
        /// plate. The final select keeps only the Status 1 rows of a plate seen more than once, and
        /// every row of a plate seen once. Example: plate P as an occupied bay (1) and as an entry
        /// record (11) yields only the bay row; an entry-only plate Q keeps its entry row. The cast
        /// gives the NULL thumbnail an image type so it can share a column with bay thumbnails.
        /// </summary>
        private static readonly string SQL_Park =
@"
WITH vehicle AS
(
select f.ParkLotNo as No, ( case  when f.ParkLotName IS NULL  then '无' else f.ParkLotName end  ) as Name,h.Status,h.PlateNo,h.ParkTime,
f.ThumbImageData,f.MapNo,( case  when f.X IS NULL  then 0 else f.X end  ) as X,
( case  when f.Y IS NULL  then 0 else f.Y end  ) as Y 
,h.ImgDataPath,h.ParkAddress
 ,( case  when f.floorS IS NULL  then '无' else f.floorS end  ) as floorS,f.ImgDataLotPath
,isnull(h.CellHeight,1) as CellHeight
,isnull(h.CellWidth,1) as CellWidth
,'' as RelationParkLot
 from (
select TOP 4  A.ParkLotNo No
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
                    ,A.ImgDataPath as ImgDataPath
                    ,'' as  ParkAddress
                  from PLS_ParkLotStatus_Fix A with (READUNCOMMITTED)
                  inner join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo
                    inner join PLS_MapRoad C on B.MapNo=C.MapNo 
                    where A.ParkLotNo in ({1}) and A.Status in(1,4)
                    ) H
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
                  where A.Status='1' ) F  on f.PlateNo=h.PlateNo
          union all
 select f.ParkLotNo as No, ( case  when f.ParkLotName IS NULL  then '无' else f.ParkLotName end  ) as Name,h.Status,h.PlateNo,h.ParkTime,
f.ThumbImageData,f.MapNo,( case  when f.X IS NULL  then 0 else f.X end  ) as X,
( case  when f.Y IS NULL  then 0 else f.Y end  ) as Y 
,h.ImgDataPath,h.ParkAddress
 ,( case  when f.floorS IS NULL  then '无' else f.floorS end  ) as floorS,f.ImgDataLotPath
,isnull(h.CellHeight,1) as CellHeight
,isnull(h.CellWidth ,1) as CellWidth
,'' as RelationParkLot
 from (         
 SELECT   TOP 2 null No
                    ,null Name
                    ,(case  pkIn_detail.Photo_In  when  ISNULL(pkIn_detail.Photo_In, 10) then 11  else 10 end) Status
                    ,pkIn.LicensePlate as  PlateNo 
                    ,pkIn.InDateTime as ParkTime
                    ,cast(null as image) as ThumbImageData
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
  where  {3}  and pkIn.LicensePlate is  not null 
  and  pkin.platenil!=1  {4} ) H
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
                  where A.Status='1' ) F  on f.PlateNo=h.PlateNo
)
SELECT * FROM vehicle WHERE Status = 1 AND PlateNo IN (SELECT PlateNo FROM vehicle GROUP BY PlateNo HAVING COUNT(PlateNo)>1)
UNION ALL SELECT * FROM vehicle WHERE PlateNo IN (SELECT PlateNo FROM vehicle GROUP BY PlateNo HAVING COUNT(PlateNo) = 1)
"

;
        /// <summary>
        /// Look-alike character map, null until Characters is first read and then kept for this
        /// instance's lifetime.
        /// </summary>
        private Dictionary<char, char> _characters;
        /// <summary>
        /// Wildcard marker that BuildRegexs trims from both ends of each pattern.
        /// </summary>
        private static readonly char[] _CHARS = new[] { '%' };


        public ComplexPlateFinder(DbContext context)
            : base(context)
        {

        }


         /// <summary>
         /// Finds entry records whose plate contains the given text, along with any bay or group
         /// holding that plate, and returns one row per plate. Because the SQL joins by plate to
         /// both bays and groups, a plate can come back several times. Grouping on a PlateNoEqual
         /// key and taking each group's first row collapses those duplicates. A null or empty plate
         /// becomes LIKE '%%', which matches every non-null plate, and TOP 6 caps the rows.
         /// </summary>
         public override IEnumerable<ParkLot> FindByPlate(string plate)
        {
            try
            {
                string TempSql = "";
                TempSql = string.Format(JiaoFeiFloor, SqlHint, EscapeSql(plate));
                List<ParkLot> temdata = new List<ParkLot>();
                IEnumerable<object> temDataX=null;

                temDataX = this.Db.Query(TempSql);
               // Grouping happens in memory after the query, so at most six rows are grouped.
               var  Y = Convert1(temDataX).GroupBy(d => new PlateNoEqual<string>(d.PlateNo)).Select(g => g.First()).ToList();
                  
                  return  Y;
              
            }
            catch
            { 
                // Any failure, in the query or in Convert1, reaches the caller as null rather than
                // as an empty list.
                return null;
            }
           
        }
         /*根据车牌号查找无匹配车位的车辆*/
         public override IEnumerable<ParkLot> FindNullPlateX(string plate)
         {
             // Looks up entry records for exactly this plate, since no wildcards are added, and
             // pairs each with an occupied bay holding the same plate, if any. If plate is null or
             // empty the SQL text stays empty and is still passed to Db.Query; any exception there
             // returns null.
             try
             {
                 string TempSql = "";
                 if (!string.IsNullOrEmpty(plate))
                 {
                     TempSql = string.Format(SQL_TEMPLATE_QUERY_PARKLOTNull11, SqlHint, EscapeSql(plate));
                 }
                 List<ParkLot> temdata = new List<ParkLot>();
                 IEnumerable<object> temDataX = null;

                 temDataX = this.Db.Query(TempSql);
                 IEnumerable<ParkLot> data = Convert1(temDataX);
                 return data;
             }
             catch
             {
                 return null;
             }

         }


        /// <summary>
        /// Resolves a possibly misread plate in two stages. The stored procedure supplies up to
        /// three entry record ids. Similarity scoring then supplies up to four bay numbers or,
        /// failing that, up to four group plates. Which template runs depends on which of these
        /// exist; with no candidates at all an empty list is returned. Each candidate list also
        /// becomes a charindex ORDER BY, so rows come back in candidate order. Any exception
        /// returns null.
        /// </summary>
        public override IEnumerable<ParkLot> FindPlate(string plate)
        {
            try
            {
                #region/*调用存储过程*/

                // getPlan returns an empty table rather than null when the call fails, so a failed
                // procedure call just means there are no entry ids.
                DataTable planDt = getPlan(plate, "GetSimPlateInDate");
                int plancount = 0;
                if (planDt!=null)
                {
                    // Only the first three rows are used; five rows, for example, give plancount
                    // 3.
                    if (planDt.Rows.Count > 3)
                        plancount = 3;
                    else
                        plancount = planDt.Rows.Count;
                }
              
                string planInIds = "";                     
                string planInIdS = "";
                    // Builds two forms of the same ids: planInIds as a quoted IN list such as
                    // '15','7', and planInIdS as a comma-led string such as ,15,7 for ordering.
                    for (int i = 0; i < plancount; i++)
                    {
                        planInIds += "'" + EscapeSql(planDt.Rows[i]["CardInId"].ToString()) + "',";
                        planInIdS += "," + EscapeSql(planDt.Rows[i]["CardInId"].ToString());
                    }
                    // Trims the last comma from the IN list and closes the ordering string as
                    // ,15,7, so every id, the last included, is found between commas.
                    if (!string.IsNullOrEmpty(planInIds))
                    {
                        planInIds = planInIds.TrimEnd(',');
                        planInIdS += ",";
                    }
                // charindex looks for each record's id between commas in the ordering string. With
                // ,15,7, record 15 is found at position 1 and record 7 at position 4, so ascending
                // order keeps the procedure's order.
                string sqlPlan=	"Order By charindex(','+ cast(pkIn.CardInId as varchar(10)) +',', '" + planInIdS + "')";
                #endregion
                #region /*模糊匹配车牌*/

                // Look-alike characters are mapped before the null check, so a null plate already
                // fails inside SimilitudePlate; either way the catch returns null.
                string simVehicle = SimilitudePlate(plate);

                if (string.IsNullOrWhiteSpace(plate))
                    throw new ArgumentNullException("plate cannot be null");

                string sss = "";
                // Adds one lookahead per mapped character. For A1 the pattern is
                // \b(?=\w*?A)(?=\w*?1)\w+, which matches a word containing every character in any
                // order.
                for (int kk = 0; kk < simVehicle.Length; kk++)
                {
                    sss = sss + "(?=\\w*?" + simVehicle[kk] + ")";
                }
                string simRegexs = "\\b" + sss + "\\w+";
                #endregion

                bool isCheckParkLot = true;//是否验证车位状态有效性
                // GenSqlInSim runs GetPlatesSim(plate) once per element, so this one-element
                // sequence means one similarity pass of plate over occupied bays. It returns up to
                // four bay numbers scoring above 50 as a quoted IN list, or null.
                var sqlInJF = GenSqlInSim(Enumerable.Repeat<string>(simRegexs, 1), plate);//同收费格式车牌匹配

                string sqlJF = "";

                // Group plates are searched only when no single bay matched. isCheckParkLot
                // records which source sqlInJF came from, because bay numbers and group plates
                // need different templates.
                if (sqlInJF == null)
                {
                    isCheckParkLot = false;//收费格式车辆不验证车位
                    sqlInJF = GenSqlInSimFromGroup(plate);
                }

                // Neither bays nor groups matched, so only the entry records from the stored
                // procedure are queried, in the procedure's order. If the procedure found nothing,
                // an empty result is returned.
                if (sqlInJF == null)
                {
                    if (string.IsNullOrEmpty(planInIds))
                        return new List<ParkLot>();
                    // The ORDER BY is appended after the template's final WHERE line, so the six
                    // records follow the procedure's order.
                    sqlJF += string.Format(SQL_TEMPLATE_QUERY_PARKLOT12, SqlHint, plate, "pkIn.CardInId in(" + planInIds + ")");
                    if (!string.IsNullOrEmpty(sqlPlan)) {
                        sqlJF += sqlPlan;
                    }
                }
                else
                {
                    string sqlInSqlXH = "";
                    if (!string.IsNullOrEmpty(sqlInJF))
                    {
                        // Rebuilds the candidate list without quotes as ,A,B, so charindex can
                        // rank rows by position. The list is already in descending similarity
                        // order, so better matches come first. Removing every quote also drops the
                        // doubled quotes that EscapeSql added.
                        string[] sqlArr = sqlInJF.Replace("'", "").Split(',');
                        for (int kk = 0; kk < sqlArr.Length; kk++)
                        {
                            sqlInSqlXH += "," + sqlArr[kk].ToString();
                        }
                        if (!string.IsNullOrEmpty(sqlInJF))
                        {
                            sqlInSqlXH += ",";
                        }
                    }

                    // Four branches cover both flags. Bays without entry ids use SQL_park13, and
                    // bays with ids use SQL_Park. Group plates without ids filter SQL_GROUPSTATUS
                    // by plate. Group plates with ids use SQL_GROUPSTATUS_AND_INDATA, where the
                    // ids only select the branch and rows are joined to entry records by plate.
                    // Each branch orders by the candidate's position in sqlInSqlXH.
                    if (string.IsNullOrEmpty(planInIds)&&isCheckParkLot)
                    {
                        sqlJF = string.Format(SQL_park13, SqlHint, sqlInJF, "Order By charindex(','+cast(A.ParkLotNo as varchar(20))+',', '" + sqlInSqlXH + "')");
                      
                    }
                        //已匹配数据库车辆号，相似车辆查询加路内停车    
                    else if (!string.IsNullOrEmpty(planInIds) && isCheckParkLot)
                    {
                        // SQL_Park merges the bays with the entry records, and sqlPlan keeps the
                        // entry records in the procedure's order.
                        sqlJF = string.Format(SQL_Park, SqlHint, sqlInJF, plate, "pkIn.CardInId in(" + planInIds + ")", sqlPlan);
                    }
                    else if (string.IsNullOrEmpty(planInIds) && !isCheckParkLot)
                    {
                        //按组匹配到车辆，查询
                        sqlJF = string.Format(@"{0} WHERE A.LicensePlateNo in ({1}) {2}", SQL_GROUPSTATUS, sqlInJF, 
                            "Order By charindex(','+cast(A.LicensePlateNo as varchar(20))+',', '" + sqlInSqlXH + "')");
                    }
                    else
                    {
                        //按组匹配到车辆，查询
                        sqlJF = string.Format(@"{0} WHERE isnull(pkIn.LicensePlate,A.LicensePlateNo)<>'' and A.LicensePlateNo in ({1}) {2}", SQL_GROUPSTATUS_AND_INDATA, sqlInJF,
                            "Order By charindex(','+cast(A.LicensePlateNo as varchar(20))+',', '" + sqlInSqlXH + "')");
                    }
                }

                IEnumerable<object> temData = null;
                // sqlJF is set on every path that reaches here; the only path without a template
                // has already returned.
                temData = this.Db.Query(sqlJF);
                IEnumerable<ParkLot> dataX = Convert1(temData);
                return dataX;
            }
            catch
            {
                // Any failure, including a null or blank plate, returns null.
                return null;
            }
        }

        /// <summary>
        /// Finds bays by name. The name becomes a LIKE pattern with % around every character, and
        /// bays matching it are scored against the name. The top six by similarity then order a
        /// second bay query. Unlike FindPlate, nothing here catches exceptions, so database errors
        /// reach the caller.
        /// </summary>
        public override IEnumerable<ParkLot> FindByLot(string name)
        {
            string nameTemp = "";
            if (!string.IsNullOrEmpty(name))
            {
                // Example: B12 becomes %B%1%2% once the trailing % is added, matching any name
                // with B, 1 and 2 in that order. A null or empty name becomes %, which matches
                // every name.
                char[] tempTxtChar_Data = name.ToCharArray();
                for (int i = 0; i < tempTxtChar_Data.Length; i++)
                {
                    string a_Data = tempTxtChar_Data[i].ToString();
                    nameTemp = nameTemp + "%" + tempTxtChar_Data[i];
                }
            }
            nameTemp = nameTemp + "%";
            //模糊匹配车牌
            string sqlXH = "";

            // Returns up to six quoted bay numbers whose names score above 50, best first, or null
            // when none qualify.
            var r = GetPlatesSimLot(nameTemp, name);

            if (!string.IsNullOrEmpty(r))
            {
                string[] sqlArr = r.Replace("'", "").Split(',');
                for (int kk = 0; kk < sqlArr.Length; kk++)
                {
                    sqlXH += "," + sqlArr[kk].ToString();
                }
                if (!string.IsNullOrEmpty(r))
                {
                    sqlXH += ",";
                }
            }
            // Ranks bays by the position of their number in ,N1,N2,; when no bay is similar the
            // list is empty.
            string shunxu = "Order By charindex(','+cast(A.ParkLotNo as varchar(20))+',', '" + sqlXH + "')";

            List<ParkLot> temdata = new List<ParkLot>();
            // Selects bays by the same name pattern rather than by the candidate list, so up to
            // six pattern matches return and the similarity list only sorts them.
            string TempSql = string.Format(@"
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
                    ,null as RelationParkLot
                  from PLS_ParkLotStatus_Fix A {0}
                  inner join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo
                    inner join PLS_MapRoad C on B.MapNo=C.MapNo
                    where B.ParkLotName like '{1}' {2}", SqlHint, EscapeSql(nameTemp), shunxu);

            IEnumerable<object> temDataX = null;

            temDataX = this.Db.Query(TempSql);

            return Convert1(temDataX);
        }


        /// <summary>
        /// Writes an entry record for a plate that has none, using the plate's latest occupied bay:
        /// its InDate becomes the entry time and its image path the entry photo. The configured
        /// controller supplies the controller address and area ids. Returns false when a
        /// Park_InData row already has this plate as CardNo, when the controller or bay row is
        /// missing, or on any exception. Returns true once Update_InData has run.
        /// </summary>
        public override bool InsertPrakInDate(string plant)
        {
            var dt = new DataTable();
            SqlConnection sqlconn = null;
       
            try
            {
                // The connection string comes from the DBConnection app setting. This separate
                // connection runs only the stored procedure, while the lookups go through Db.
                string sql = ConfigurationManager.AppSettings["DBConnection"];

                sqlconn = new SqlConnection(sql);
                sqlconn.Open();
                // This check runs first, so calling again for a plate that already has a record
                // with this CardNo returns false without writing anything.
                string parkControllerSql = "select * from  Park_InData where CardNo='" + EscapeSql(plant) + "'";
              DataTable  parkControllerData = Db.QueryTable(parkControllerSql);
              if (parkControllerData.Rows.Count > 0)
               {
                   return false;
               
               }
              // The controller number comes from a touch app setting; its park_controller row
              // supplies Address, ToAreaId, BelongAreaId and ControllerNo for the parameters
              // below.
              var con = new ServiceFactory().CreateDataService();

              string ControllerNo = con.GetTouchAppSetting("ControllerNo");

              string strSql = "select  TOP 1 * from park_controller where ControllerNo='" + EscapeSql(ControllerNo) + "'";
              DataTable controllerData = this.Db.QueryTable(strSql);

              // Fetches the most recent occupied bay (Status '1') holding the plate, newest InDate
              // first.
              string plateSql = "SELECT top 1 * FROM  PLS_ParkLotStatus_Fix  A where  A.Status='1'  and A.LicensePlateNo='" + EscapeSql(plant) + "'  order by indate  desc";
              DataTable plateData = this.Db.QueryTable(plateSql);

              // Both lookups must return a row because the parameters read Rows[0]. This early
              // return still disposes sqlconn in finally.
              if (controllerData.Rows.Count <= 0 || plateData.Rows.Count<= 0)
                  return false;

                SqlCommand cmd = new SqlCommand("Update_InData", sqlconn);
                    //指定命令类型为存储过程.
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
// Text values such as Address and the area ids go into SmallInt parameters and are converted when
// the command runs; a non-numeric value throws, and the method then returns false.
cmd.Parameters.Add("@CardID", System.Data.SqlDbType.VarChar, 20).Value = plant;
cmd.Parameters.Add("@CardMaterial", System.Data.SqlDbType.SmallInt).Value =4;
cmd.Parameters.Add("@CardFuncType", System.Data.SqlDbType.SmallInt).Value =6;
cmd.Parameters.Add("@BCInDateTime", System.Data.SqlDbType.VarChar,50).Value ="";
cmd.Parameters.Add("@InCtrlAddr", System.Data.SqlDbType.SmallInt).Value =controllerData.Rows[0]["Address"].ToString();
cmd.Parameters.Add("@InDate", System.Data.SqlDbType.VarChar,50).Value =plateData.Rows[0]["InDate"].ToString();

cmd.Parameters.Add("@IsOffLineRecord", System.Data.SqlDbType.Bit).Value =1;
cmd.Parameters.Add("@FromAreaID", System.Data.SqlDbType.SmallInt).Value =0;
cmd.Parameters.Add("@ToAreaID", System.Data.SqlDbType.SmallInt).Value =controllerData.Rows[0]["ToAreaId"].ToString();
cmd.Parameters.Add("@OwnerAreaID", System.Data.SqlDbType.SmallInt).Value =controllerData.Rows[0]["BelongAreaId"].ToString();
cmd.Parameters.Add("@CarPlate", System.Data.SqlDbType.VarChar, 50).Value = plant;
cmd.Parameters.Add("@InPhoto", System.Data.SqlDbType.VarChar,100).Value =plateData.Rows[0]["ImgDataPath"].ToString(); ;
cmd.Parameters.Add("@InCanvas", System.Data.SqlDbType.VarChar,100).Value ="";
cmd.Parameters.Add("@OperateID", System.Data.SqlDbType.SmallInt).Value =0;
cmd.Parameters.Add("@InCaution", System.Data.SqlDbType.VarChar,100).Value ="自助机取车位引导的入车位时间为入场时间";
cmd.Parameters.Add("@HandOper", System.Data.SqlDbType.Bit).Value =1;
cmd.Parameters.Add("@IsOffLine", System.Data.SqlDbType.Bit).Value =0;
cmd.Parameters.Add("@IsRecgPlateIn", System.Data.SqlDbType.Bit).Value =0;
cmd.Parameters.Add("@PhotoIsSaveLocal", System.Data.SqlDbType.Bit).Value =0;
cmd.Parameters.Add("@InControllerNo", System.Data.SqlDbType.VarChar,20).Value =controllerData.Rows[0]["ControllerNo"].ToString();
cmd.Parameters.Add("@IsHandsetIn", System.Data.SqlDbType.Bit).Value =0;
cmd.Parameters.Add("@HandsetInOperId", System.Data.SqlDbType.Bit).Value =0;
cmd.Parameters.Add("@InBusinessNumber", System.Data.SqlDbType.VarChar,20).Value ="";
cmd.Parameters.Add("@InPOSNumber", System.Data.SqlDbType.VarChar,20).Value ="";
cmd.Parameters.Add("@PlateColor", System.Data.SqlDbType.VarChar,10).Value ="";
cmd.Parameters.Add("@VehicleColor", System.Data.SqlDbType.VarChar,10).Value ="";
cmd.Parameters.Add("@VehicleSize", System.Data.SqlDbType.VarChar,10).Value ="";
cmd.Parameters.Add("@PlateNil ", System.Data.SqlDbType.Bit).Value =0;

                SqlDataAdapter sap = new SqlDataAdapter(cmd);
    
                // Fill runs the procedure. The method reports true whenever this completes without
                // an exception, whatever rows come back.
                int rowCount = sap.Fill(dt);
                Db.Connection.Close();
                return true;
           }
            catch
            {
                return false;
            }
            finally
            {
                // Disposing also closes sqlconn, on early returns and failures alike.
                if (sqlconn != null)
                    sqlconn.Dispose();
            }

        }

         /// <summary>
         /// Returns every entry record whose plate equals parkTxt exactly and is not empty, or null
         /// when the query throws.
         /// </summary>
         public override DataTable FindParkInDateX(string parkTxt)
         {
             DataTable inDt = null;
             try
             {


                 string strIndateSql = "select * from  Park_InData where LicensePlate='" + EscapeSql(parkTxt) + "' and LicensePlate!=''";
                 string strIndateSqlX = string.Format(strIndateSql, SqlHint, parkTxt);
                 inDt = this.Db.QueryTable(strIndateSqlX);
             }
             catch
             {
             }

             return inDt;

         }
         /// <summary>
         /// Returns parent area number, car place, plate and entry time for entry records of this
         /// exact plate that have a car place. The left join keeps records whose place has no area
         /// row, with PAreaNo NULL. Returns null when the query throws.
         /// </summary>
         public override DataTable FindParkInDateBuildX(string parkTxt)
         {
             DataTable inDt = null;
             try
             {
                 string strIndateSql = "select PAreaNo,CarPlace,LicensePlate,indateTime from Park_InData  \r\n" +
"left join Park_AreaParams on Park_InData.CarPlace=Park_AreaParams.AreaNo \r\n" +
"where IsNull(CarPlace,'')<>''  and LicensePlate ='" + EscapeSql(parkTxt) + "' ";

                 string strIndateSqlX = string.Format(strIndateSql, SqlHint, parkTxt);
                 inDt = this.Db.QueryTable(strIndateSqlX);

             }
             catch
             {
             }

             return inDt;

         }

         /// <summary>
         /// 调用存储过程
         /// </summary>
         private DataTable getPlan(string plant, string proName)
         {
             // Runs the named stored procedure with the plate and fixed values for the other
             // parameters, and returns its rows. The table is created before the try, so on
             // failure the caller gets an empty or partly filled table, never null. FindPlate
             // reads its CardInId column.
             DataTable dt = new DataTable();
             SqlConnection sqlconn = null;
             #region
             try
             {
                 string sql = ConfigurationManager.AppSettings["DBConnection"];

                 sqlconn = new SqlConnection(sql);
                 sqlconn.Open();
                 SqlCommand cmd = new SqlCommand(proName, sqlconn);
                 //指定命令类型为存储过程.
                 cmd.CommandType = System.Data.CommandType.StoredProcedure;
                 cmd.Parameters.Add("@PlateNo", System.Data.SqlDbType.VarChar, 20).Value = plant;
                 cmd.Parameters.Add("@VehicleColor", System.Data.SqlDbType.VarChar, 10).Value = "";
                 cmd.Parameters.Add("@VehicleSize", System.Data.SqlDbType.VarChar, 10).Value = "";
                 cmd.Parameters.Add("@PlateColor", System.Data.SqlDbType.VarChar, 10).Value = "";
                 cmd.Parameters.Add("@FullName", System.Data.SqlDbType.VarChar, 10).Value = "";
                 cmd.Parameters.Add("@StartTime", System.Data.SqlDbType.VarChar, 10).Value = "";
                 cmd.Parameters.Add("@EndTime", System.Data.SqlDbType.VarChar, 10).Value = "";
                 cmd.Parameters.Add("@Reserved", System.Data.SqlDbType.VarChar, 50).Value = "";
                 cmd.Parameters.Add("@PagePhone", System.Data.SqlDbType.SmallInt).Value = 12;
                 cmd.Parameters.Add("@IncludeMonthCard", System.Data.SqlDbType.Bit).Value = 0;


                 SqlDataAdapter sap = new SqlDataAdapter(cmd);
         
                 sap.Fill(dt);
                 Db.Connection.Close();
             }
             catch
             {

             }
             finally
             {
                 if (sqlconn != null)
                     sqlconn.Dispose();
             }
             #endregion
             return dt;
         }

        /// <summary>
        /// Builds one pattern per index combination of size n that
        /// Combination&lt;int&gt;.GetCombination returns. The chosen positions become %, leading
        /// and trailing % are trimmed, and inner ones become \w. For AB12, positions {1} give A\w12
        /// and positions {0} give B12 after trimming. Throws for a blank plate or for n outside 1
        /// to plate.Length.
        /// </summary>
        private IEnumerable<string> BuildRegexs(string plate, int n)
        {
            if (string.IsNullOrWhiteSpace(plate))
                throw new Exception("车牌不能为空");
            if (n <= 0 || n > plate.Length)
                throw new Exception("参数错误");
            List<string> result = new List<string>();
            var indexs = plate.Select((c, i) => i).ToArray();
            List<int[]> indexs2D = Combination<int>.GetCombination(indexs, n);

            foreach (var ins in indexs2D)
            {
                //1.构建单个车牌正则
                var plates = plate.ToArray();
                foreach (var i in ins)
                {
                    plates[i] = '%';
                }
                result.Add(new string(plates).Trim(_CHARS).Replace("%", "\\w"));
            }

            return result;
        }

        /// <summary>
        /// Returns the bay numbers of bays with status 1 or 4 whose plate matches the regex after
        /// look-alike mapping. The regex is compiled on each call, and every bay plate is loaded
        /// and tested in memory.
        /// </summary>
        private IEnumerable<String> GetPlates(string regex)
        {
            Regex r = new Regex(regex, RegexOptions.Compiled | RegexOptions.Singleline);
            List<string> rr = new List<string>();
            var plates = GetAllPlates();
            foreach (var plate in plates)
            {
                var p = SimilitudePlate(plate.PlateNo);
                if (r.IsMatch(p))
                {
                    rr.Add(plate.No);
                }
            }
            return rr;
        }

        /// <summary>
        /// Scores every occupied bay's plate against plat with similarlgorithm.strSimilar and keeps
        /// scores above 50. Returns up to four bay numbers, highest score first. Scores 80, 60, 55,
        /// 52 and 51 keep the first four, and a score of exactly 50 is dropped. Add throws if two
        /// rows share a bay number.
        /// </summary>
        private IEnumerable<string> GetPlatesSim(string plat)
        {
            List<string> r = new List<string>();
            Dictionary<string, string> rDic = new Dictionary<string, string>();
            var plates = GetAllPlates();
            int tik;

            foreach (var plate in plates)
            {
                tik = similarlgorithm.strSimilar(plate.PlateNo, plat);
                if (tik > 50)
                {
                    rDic.Add(plate.No, tik.ToString());//相似度
                }
            }
            // The scores are stored as strings, so they are parsed back to numbers for the sort.
            var rDicX = rDic.OrderByDescending(o => int.Parse(o.Value)).ToDictionary(o => o.Key, p => p.Value);
            if (rDicX.Count > 0)
            {
                int i = 0;
                foreach (var t in rDicX)
                {
                    i++;
                    // i is incremented before the check, so the loop breaks on the fifth entry and
                    // four keys are kept.
                    if (i > 4)
                        break;
                    r.Add(t.Key);
                }

            }
            return r;
        }
        /// <summary>
        /// Uses the same scoring as GetPlatesSim over group rows but returns up to four plates
        /// rather than group numbers, which is why FindPlate filters the group templates by plate.
        /// </summary>
        private IEnumerable<string> GetPlatesSimFromGroup(string plat)
        {
            List<string> r = new List<string>();
            Dictionary<string, string> rDic = new Dictionary<string, string>();
            var plates = GetAllPlatesFromGroup();
            int tik;

            foreach (var plate in plates)
            {
                tik = similarlgorithm.strSimilar(plate.PlateNo, plat);
                if (tik > 50)
                {
                    // Keyed by plate, so two group rows holding the same plate make Add throw. The
                    // value is the similarity score, and the sort below orders by it numerically.
                    rDic.Add(plate.PlateNo, tik.ToString());
                }
            }
            var rDicX = rDic.OrderByDescending(o => int.Parse(o.Value)).ToDictionary(o => o.Key, p => p.Value);
            if (rDicX.Count > 0)
            {
                int i = 0;
                foreach (var t in rDicX)
                {
                    i++;
                    if (i > 4)
                        break;
                    r.Add(t.Key);
                }
            }
            return r;
        }


        /// <summary>
        /// Scores each bay whose name matches the LIKE pattern _name by how similar its name is to
        /// plat. Keeps scores above 50 and returns up to six bay numbers, best first.
        /// </summary>
        private IEnumerable<string> GetPlatesLot(string _name, string plat)
        {
            List<string> r = new List<string>();
            Dictionary<string, string> rDic = new Dictionary<string, string>();
            var plates = GetAllLot(_name);
            int tik;
            foreach (var plate in plates)
            {
                tik = similarlgorithm.strSimilar(plate.Name, plat);
                if (tik > 50)
                {
                    rDic.Add(plate.No, tik.ToString());//相似度
                }
            }
            var rDicX = rDic.OrderByDescending(o => int.Parse(o.Value)).ToDictionary(o => o.Key, p => p.Value);
            if (rDicX.Count > 0)
            {
                int i = 0;
                foreach (var t in rDicX)
                {
                    i++;
                    if (i > 6)
                        break;
                    r.Add(t.Key);
                }
            }
            return r;
        }

        /// <summary>
        /// Joins values into a quoted SQL IN list, doubling embedded quotes, so P1 and O'K give
        /// 'P1','O''K'.
        /// </summary>
        private string BuildSqlIn(IEnumerable<string> plates)
        {
            string sqlin = "'" + string.Join("','", plates.Select(p => EscapeSql(p))) + "'";
            return sqlin;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal. Null stays null,
        /// which string.Format then inserts as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Searches with the fewest wildcards first. For a plate of length L it tries 1, then 2, up
        /// to L−1 replaced positions, and returns the first IN list that matches any bay. A
        /// one-character plate is used directly as the pattern. Returns null when nothing matches.
        /// </summary>
        private string CreateSqlIn(string plate)
        {
            if (string.IsNullOrWhiteSpace(plate))
                throw new Exception("车牌不能为空");

            if (plate.Length == 1)
            {
                return GenSqlIn(Enumerable.Repeat<string>(plate, 1));
            }
            else
            {
                int lastIndexs = plate.Length - 1;
                for (int i = 1; i <= lastIndexs; i++)
                {
                    var regexs = BuildRegexs(plate, i);
                    var sqlIn = GenSqlIn(regexs);
                    if (sqlIn != null)
                        return sqlIn;
                }
                return null;
            }
        }

        /// <summary>
        /// Wraps each pattern in \w* and collects the matching bay numbers; a bay matched by
        /// several patterns appears once per pattern. Returns null when none match.
        /// </summary>
        private string GenSqlIn(IEnumerable<string> regexs)
        {
            List<String> temd = new List<string>();
            foreach (var reg in regexs)
            {
                var plates = GetPlates("\\w*" + reg + "\\w*");
                if (plates != null && plates.Count() > 0)
                    temd.AddRange(plates);
            }
            if (temd != null && temd.Count() > 0)
            {
                return BuildSqlIn(temd);
            }
            return null;
        }
        /// <summary>
        /// Calls GetPlatesSim(plat) once per element of regexs and collects the results; returns
        /// null when nothing scored above 50.
        /// </summary>
        private string GenSqlInSim(IEnumerable<string> regexs, string plat)
        {
            List<String> temd = new List<string>();
            foreach (var reg in regexs)
            {
                var plates = GetPlatesSim(plat);
                if (plates != null && plates.Count() > 0)
                    temd.AddRange(plates);
            }
            if (temd != null && temd.Count() > 0)
            {
                return BuildSqlIn(temd);
            }
            return null;
        }
        /// <summary>
        /// Quoted IN list of up to four similar group plates, or null.
        /// </summary>
        private string GenSqlInSimFromGroup(string plat)
        {
            List<String> temd = new List<string>();
            var plates = GetPlatesSimFromGroup(plat);
            if (plates != null && plates.Count() > 0)
            {
                temd.AddRange(plates);
            }
            if (temd != null && temd.Count() > 0)
            {
                return BuildSqlIn(temd);
            }
            return null;
        }
        /// <summary>
        /// Quoted IN list of up to six bay numbers with similar names, or null.
        /// </summary>
        private string GetPlatesSimLot(string _name, string plat)
        {
            List<String> temd = new List<string>();

            var plates = GetPlatesLot(_name, plat);
            if (plates != null && plates.Count() > 0)
                temd.AddRange(plates);

            if (temd != null && temd.Count() > 0)
            {
                return BuildSqlIn(temd);
            }
            return null;
        }

        private IEnumerable<dynamic> GetAllLot(string _name)
        {
            // All bays whose name matches the LIKE pattern, with status, plate and map cell size;
            // the pattern is escaped here.
            string TempSql = @"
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
                    where B.ParkLotName like '{1}' ";
            string TempSqlX = string.Format(TempSql, SqlHint, EscapeSql(_name));

            IEnumerable<object> temData = null;
            temData = Db.Query(TempSqlX);
            return temData;
        }


        private IEnumerable<dynamic> GetAllPlates()
        {
            // Bay number and plate for each bay with status 1 or 4 and a non-empty plate. The full
            // list is read on every GetPlates or GetPlatesSim call.
            string TempSql = @"
                select A.ParkLotNo No,isnull(A.LicensePlateNo,'') PlateNo
                  from PLS_ParkLotStatus_Fix A {0}
                  left join Pls_ParkLotInfo B on A.ParkLotNo=B.ParkLotNo
                    where A.LicensePlateNo!='' and A.status in(1,4) ";
            string TempSqlX = string.Format(TempSql, SqlHint);

            IEnumerable<object> temData = null;
            temData = Db.Query(TempSqlX);
            return temData;
        }

        //过滤组车牌
        private IEnumerable<dynamic> GetAllPlatesFromGroup()
        {
            // Group number and plate for each group row with status 1 and a non-empty plate.
            string TempSql = @"
                select A.GroupNo No,isnull(A.LicensePlateNo,'') PlateNo
                  from PLS_ParkLotGroupStatus A
             left join PLS_ParkLotGroupInfo B on A.GroupNo=B.GroupNo
                 where isnull(A.LicensePlateNo,'')<>'' and A.status=1 ";
            string TempSqlX = string.Format(TempSql, SqlHint);

            IEnumerable<object> temData = null;
            temData = Db.Query(TempSqlX);
            return temData;
        }

        /// <summary>
        /// Keeps distinct pairs where both sides are one character; longer entries are skipped.
        /// </summary>
        private static readonly string _SQLSIMILITUDE = "select distinct Character,Numbers \r\n" +
            "            from PLS_ParkSimilitude\r\n" +
            "            Where len(Character)=1 and len(Numbers)=1";

        public Dictionary<char, char> Characters
        {
            get
            {
                // Loaded on first access and cached. If the table maps one character to two
                // different replacements, ToDictionary throws on the duplicate key.
                if (_characters == null)
                {
                    IEnumerable<dynamic> results = this.Db.Query(_SQLSIMILITUDE);
                    if (results == null)
                        _characters = new Dictionary<char, char>();
                    else
                    {
                        _characters = results.ToDictionary(i => ((string)i.Character).First(), i => ((string)i.Numbers).First());
                    }
                    if (!_characters.ContainsKey('I'))
                        _characters.Add('I', '1');
                    if (!_characters.ContainsKey('O'))
                        _characters.Add('O', '0');
                }
                return _characters;
            }
        }

        /// <summary>
        /// 把车牌转成相似的
        /// </summary>
        protected virtual string SimilitudePlate(string plate)
        {
            // Replaces each character that has a look-alike entry and leaves the rest, keeping the
            // length. With only the default pairs, BOI7 becomes B017. Matching is case-sensitive,
            // so a lowercase o is not mapped.
            char[] result = plate.ToArray();
            for (int i = 0, len = result.Length; i < len; i++)
            {
                if (Characters.ContainsKey(plate[i]))
                    result[i] = Characters[plate[i]];
            }
            return new string(result);
        }

        /// <summary>
        /// Finds bays whose mapped plate contains the mapped characters of plate in order, with
        /// gaps allowed, then queries those bays plus entry records containing the plate. A12 gives
        /// \w*A\w*1\w*2\w*, which matches AX1Y2. With no bay match it lists up to fifteen entry
        /// records not in an occupied bay. Results go through Convert rather than Convert1, and
        /// exceptions are not caught.
        /// </summary>
        public override IEnumerable<ParkLot> FindByFullPlate(string plate)
        {
            var similPlate = SimilitudePlate(plate);
            if (string.IsNullOrWhiteSpace(plate))
                throw new ArgumentNullException("plate cannot be null");
            string simRegex = String.Join(@"\w*", similPlate.Select(i => i.ToString()));
            string simRegexs = "\\w*" + simRegex + "\\w*";
            string sqlInSim = GenSqlIn(Enumerable.Repeat<string>(simRegexs, 1));
            string TempSql = "";
            if (sqlInSim == null)
            {
                TempSql = string.Format(SQL_TEMPLATE_QUERY_PARKLOT3, SqlHint, EscapeSql(plate));
            }
            else
            {
                TempSql = string.Format(SQL_TEMPLATE_QUERY_PARKLOT4, SqlHint, sqlInSim, EscapeSql(plate));
            }

            IEnumerable<object> temData = null;
            temData = Db.Query(TempSql);
            return Convert(temData);
        }
    }
}
