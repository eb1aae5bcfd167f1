/*
 * Reads parking entry and exit records, turns each row into a CarInfo, and marks records as
 * handled afterwards. Each Get query aliases its columns to exactly the names ProcessResultSet
 * reads, and DBAccessor.Query receives this object as the row processor. The Update methods move
 * Park_InOutData.SendFlag along two paths that meet at '11': from '' through '01' for rows matched
 * by exit controller, and from '' through '10' for rows matched by entry controller. The count
 * methods report detail rows whose Uploaded is still unset or zero.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace tordenia.os.Custom.MIVOTIA
{
   public class CarService : DaoBase,DBResultSetProcessor, ICarService
    {
        /// <summary>
        /// Every column named here must exist in the row, or the indexer throws, so each query
        /// aliases all of these names even when it only supplies a constant. DBNull becomes an
        /// empty string, or 0 for DriverWayNo.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            // DriverWayNo comes from Park_Controller.Remark, and Convert.ToInt32 throws
            // FormatException when that text is not a whole number. PassTime is parsed and
            // rewritten as yyyy-MM-dd HH:mm:ss, and CarColor goes through ConvertCarColor.
            return new CarInfo
            {
                ControllerNo = row["ControllerNo"] is DBNull ? "" : row["ControllerNo"].ToString(),
                CardId = row["CardId"] is DBNull ? "" : row["CardId"].ToString(),
                GateId = row["GateId"] is DBNull ? "" : row["GateId"].ToString(),
                DirectionType = row["DirectionType"] is DBNull ? "" : row["DirectionType"].ToString(),//方向类型
                DriverWayNo = row["DriverWayNo"] is DBNull ? 0 : Convert.ToInt32(row["DriverWayNo"].ToString()),
                DriverWayType = row["DriverWayType"] is DBNull ? "" : row["DriverWayType"].ToString(),//车道类型
                LicenseType = row["LicenseType"] is DBNull ? "" : row["LicenseType"].ToString(),
                PassTime = row["PassTime"] is DBNull ? "" : Convert.ToDateTime(row["PassTime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"),
                LicenseColor = row["LicenseColor"] is DBNull ? "" : row["LicenseColor"].ToString(),//GA/T 16.9
                CarType = row["CarType"] is DBNull ? "" : row["CarType"].ToString(),//GA 24.7
                License = row["License"] is DBNull ? "" : row["License"].ToString(),
                BackLicense = row["BackLicense"] is DBNull ? "" : row["BackLicense"].ToString(),
                BackLicenseColor = row["BackLicenseColor"] is DBNull ? "" : row["BackLicenseColor"].ToString(),
                Identical = row["Identical"] is DBNull ? "" : row["Identical"].ToString(),//车牌识别数据的可信程度，1 可信 2 不可信 // 当command的值为0x02或0x07时，该字段需要获取，且为1/2
                CarColor = ConvertCarColor(row["CarColor"] is DBNull ? "" : row["CarColor"].ToString()),
                CarBrand = row["CarBrand"] is DBNull ? "" : row["CarBrand"].ToString(),
                CarShape = row["CarShape"] is DBNull ? "" : row["CarShape"].ToString(),//GA 24.6
                PicPath1 = row["PicPath1"] is DBNull ? "" : row["PicPath1"].ToString(),
                PicPath2 = row["PicPath2"] is DBNull ? "" : row["PicPath2"].ToString(),
                PicPath3 = row["PicPath3"] is DBNull ? "" : row["PicPath3"].ToString(),
                FeaturePic = row["FeaturePic"] is DBNull ? "" : row["FeaturePic"].ToString(),
                DriverPic = row["DriverPic"] is DBNull ? "" : row["DriverPic"].ToString(),//command的值为0x02或0x07时，该字段需要获取
                CopilotPic = row["CopilotPic"] is DBNull ? "" : row["CopilotPic"].ToString(),//command的值为0x02或0x07时，该字段需要获取
                SendFlag = row["SendFlag"] is DBNull ? "" : row["SendFlag"].ToString(),//是否断网状态，00正常 01断网
                InputTime = row["InputTime"] is DBNull ? "" : row["InputTime"].ToString()//数据入库的时间
            };
        }

        public List<CarInfo> GetInParkCar()
        {
            // Only records newer than 50 minutes ago are considered. The cutoff is inserted into
            // the SQL as text through DateTime's default ToString, so its format follows the
            // current culture.
            DateTime dateOld = DateTime.Now.AddMinutes(-50);

            // The query has three branches. Entries come from Park_InDataDetail with DirectionType
            // '1'; exits come from Park_InOutDataDetail and Park_InOutDataDetail2 with
            // DirectionType '2' and a non-empty OutLicensePlate. Every branch requires Uploaded to
            // be null or not 1 and takes its own top 10 with no ORDER BY, so up to 30 rows return.
            // SendFlag is computed here: a pass 180 seconds old gives 180 > 120, so 1, and one 60
            // seconds old gives 0.
            string sql = string.Format(@"select  top 10 f.ControllerNo,b.CardInID as CardId,'' as GateId,'1' as DirectionType,f.Remark as DriverWayNo, '00' as DriverWayType,'02' as LicenseType,b.InDateTime as PassTime
,(case a.PlateColor when '白' then 0 when '黄' then 1 when '蓝' then 2 when '黑' then 3 when '绿' then 4 else 9 end) as LicenseColor
 ,(case a.VehicleSize when '小型车' then 'K33' else 'X99' end) as CarType,(case a.LicensePlate when '' then '-' else a.LicensePlate end) as License,'' as BackLicense,'' as BackLicenseColor
 ,'3' as Identical,VehicleColor as CarColor,'' as CarBrand,'' as CarShape,b.Photo_In as PicPath1,'' as PicPath2,b.Photo_In as PicPath3,b.Photo_In as FeaturePic,'' as DriverPic,'' as CopilotPic
  ,case when datediff(s,b.InDateTime,getdate())>120 then 1 else 0 end as SendFlag,GETDATE() as InputTime
from	Park_InData a
        inner join Park_InDataDetail b on b.CardInID=a.CardInID and (b.Uploaded is null or b.Uploaded<>1)
        left join Park_Controller f on f.ControllerNo=b.InControllerNo
        where b.InDateTime >'{0}'
union
select	top 10 g.ControllerNo,b.CardInOutID,'' as GateId,'2' as DirectionType,g.Remark as DriverWayNo, '00' as DriverWayType,'02' as LicenseType,b.OutDateTime as PassTime
,(case a.PlateColor when '白' then 0 when '黄' then 1 when '蓝' then 2 when '黑' then 3 when '绿' then 4 else 9 end) as LicenseColor
 ,(case a.VehicleSize when '小型车' then 'K33' else 'X99' end) as CarType,(case a.LicensePlate when '' then '-' else a.LicensePlate end) as License,'' as BackLicense,'' as BackLicenseColor
  ,'3' as Identical,VehicleColor as CarColor,'' as CarBrand,'' as CarShape,b.Photo_Out as PicPath1,'' as PicPath2,b.Photo_Out as PicPath3,b.Photo_Out as FeaturePic,'' as DriverPic,'' as CopilotPic
   ,case when datediff(s,b.OutDateTime,getdate())>120 then 1 else 0 end as SendFlag,GETDATE() as InputTime
from	Park_InOutData a
        inner join Park_InOutDataDetail b on b.CardInOutID=a.CardInOutID and (b.Uploaded is null or b.Uploaded<>1)
        left join Park_Controller g on g.ControllerNo=b.OutControllerNo
        where b.OutLicensePlate != '' and b.OutDateTime >'{0}'
        union
select	top 10 g.ControllerNo,b.CardInOutID,'' as GateId,'2' as DirectionType,g.Remark as DriverWayNo, '00' as DriverWayType,'02' as LicenseType,b.OutDateTime as PassTime
,(case a.PlateColor when '白' then 0 when '黄' then 1 when '蓝' then 2 when '黑' then 3 when '绿' then 4 else 9 end) as LicenseColor
 ,(case a.VehicleSize when '小型车' then 'K33' else 'X99' end) as CarType,(case a.LicensePlate when '' then '-' else a.LicensePlate end) as License,'' as BackLicense,'' as BackLicenseColor
  ,'3' as Identical,VehicleColor as CarColor,'' as CarBrand,'' as CarShape,b.Photo_Out as PicPath1,'' as PicPath2,b.Photo_Out as PicPath3,b.Photo_Out as FeaturePic,'' as DriverPic,'' as CopilotPic
   ,case when datediff(s,b.OutDateTime,getdate())>120 then 1 else 0 end as SendFlag,GETDATE() as InputTime
from	Park_InOutData a
        inner join Park_InOutDataDetail2 b on b.CardInOutID=a.CardInOutID and (b.Uploaded is null or b.Uploaded<>1)
        left join Park_Controller g on g.ControllerNo=b.OutControllerNo
        where b.OutLicensePlate != '' and b.OutDateTime >'{0}' ", dateOld);

            // Nothing is marked as sent here; ProcessResultSet builds one CarInfo per returned
            // row.
            return DBAccessor.Query<CarInfo>(sql,this);
        }

        public void UpdateInParkCar( string cardId)
        {
            // The card ID is quote-escaped and placed in the statement; only Park_InData.SendFlag
            // changes.
            string sql = string.Format("Update Park_InData set SendFlag='01' where cardInId='{0}'", EscapeSql(cardId));
            DBAccessor.ExecuteNonQuery(sql);
        }

        public List<CarInfo> GetOutParkCar()
        {
            // Picks records whose SendFlag is null or empty and whose entry time is at most 60
            // minutes old. The detail table is joined on both card ID and InDateTime, and the
            // controller by OutControllerNo. NOLOCK reads can return uncommitted rows. Plate
            // colour names become 0 to 4 and any other colour 9; '小型车' becomes K33 and other sizes
            // X99; an empty plate becomes '-'.
            string sql = @"select top 50 a.CardInOutId as CardId,c.ControllerNo,'' as GateId,c.InOutFlag as DirectionType,c.Remark as DriverWayNo,
                '00' as DriverWayType,'02' as LicenseType,a.InDateTime as PassTime,
                (case a.PlateColor when '白' then 0 when '黄' then 1 when '蓝' then 2 when '黑' then 3 when '绿' then 4 else 9 end) as LicenseColor,
                (case a.VehicleSize when '小型车' then 'K33' else 'X99' end) as CarType,
                (case a.LicensePlate when '' then '-' else a.LicensePlate end) as License,'' as BackLicense,'' as BackLicenseColor,
                '3' as Identical,VehicleColor as CarColor,'' as CarBrand,'' as CarShape,b.Photo_Out as PicPath1,
                '' as PicPath2,b.InCanvas_In as PicPath3,b.Photo_Out as FeaturePic,'' as DriverPic,'' as CopilotPic,
                case when datediff(s,b.InDateTime,getdate())>120 then 1 else 0 end as SendFlag,
                a.InDateTime as InputTime
                    from park_inoutdata a WITH(NOLOCK) inner join park_inoutdatadetail b WITH(NOLOCK) on a.cardinoutid=b.cardinoutid and a.InDateTime=b.InDateTime
                inner join park_controller c WITH(NOLOCK) on b.OutControllerNo=c.ControllerNo
                where IsNull(a.SendFlag,'')='' and DateDiff(MI,a.InDateTime,getdate())<=60";
            return DBAccessor.Query<CarInfo>(sql, this);
        }

        public void UpdateOutParkCar(string cardId)
        {
            // Moves the record from '' to '01'. That removes it from GetOutParkCar and
            // GetOutNoInAndOutParkCar and makes it eligible for GetOutNoOutParkCar once
            // LeaveDateTime is set.
            string sql = string.Format("Update Park_InOutData set SendFlag='01' where cardInOutId='{0}'", EscapeSql(cardId));
            DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 入口无，出口有
        /// </summary>
        /// <returns></returns>
        public List<CarInfo> GetOutNoInParkCar()
        {
            // Second step of the entry-controller path: picks rows in state '10', joins the
            // controller by InControllerNo, uses entry photos, and keeps the same 60-minute
            // window.
            string sql = @"select top 50 a.CardInOutId as CardId,c.ControllerNo,'' as GateId,c.InOutFlag as DirectionType,c.Remark as DriverWayNo,
                '00' as DriverWayType,'02' as LicenseType,a.InDateTime as PassTime,
                (case a.PlateColor when '白' then 0 when '黄' then 1 when '蓝' then 2 when '黑' then 3 when '绿' then 4 else 9 end) as LicenseColor,
                (case a.VehicleSize when '小型车' then 'K33' else 'X99' end) as CarType,
                (case a.LicensePlate when '' then '-' else a.LicensePlate end) as License,'' as BackLicense,'' as BackLicenseColor,
                '3' as Identical,VehicleColor as CarColor,'' as CarBrand,'' as CarShape,b.Photo_In as PicPath1,
                '' as PicPath2,b.InCanvas_In as PicPath3,b.Photo_In as FeaturePic,'' as DriverPic,'' as CopilotPic,
                case when datediff(s,b.InDateTime,getdate())>120 then 1 else 0 end as SendFlag,
                a.InDateTime as InputTime
                  from park_inoutdata a WITH(NOLOCK) inner join park_inoutdatadetail b WITH(NOLOCK) on a.cardinoutid=b.cardinoutid and a.InDateTime=b.InDateTime
                inner join park_controller c WITH(NOLOCK) on b.InControllerNo=c.ControllerNo
                where IsNull(a.SendFlag,'')='10' and DateDiff(MI,a.InDateTime,getdate())<=60";
            return DBAccessor.Query<CarInfo>(sql, this);
        }

        public void UpdateOutNoInParkCar(string cardId)
        {
            // Moves the record from '10' to '11'; no query in this class selects rows at '11'.
            string sql = string.Format("Update Park_InOutData set SendFlag='11' where cardInOutId='{0}'", EscapeSql(cardId));
            DBAccessor.ExecuteNonQuery(sql);
        }

        public List<CarInfo> GetOutNoInAndOutParkCar()
        {
            // First step of the entry-controller path: state '' with LeaveDateTime already set.
            // Such a row can also match GetOutParkCar, so both may return it until one of the
            // updates changes the flag.
            string sql = @"select top 50 a.CardInOutId as CardId,c.ControllerNo,'' as GateId,c.InOutFlag as DirectionType,c.Remark as DriverWayNo,
                '00' as DriverWayType,'02' as LicenseType,a.InDateTime as PassTime,
                (case a.PlateColor when '白' then 0 when '黄' then 1 when '蓝' then 2 when '黑' then 3 when '绿' then 4 else 9 end) as LicenseColor,
                (case a.VehicleSize when '小型车' then 'K33' else 'X99' end) as CarType,
                (case a.LicensePlate when '' then '-' else a.LicensePlate end) as License,'' as BackLicense,'' as BackLicenseColor,
                '3' as Identical,VehicleColor as CarColor,'' as CarBrand,'' as CarShape,b.Photo_In as PicPath1,
                '' as PicPath2,b.InCanvas_In as PicPath3,b.Photo_In as FeaturePic,'' as DriverPic,'' as CopilotPic,
                case when datediff(s,b.InDateTime,getdate())>120 then 1 else 0 end as SendFlag,
                a.InDateTime as InputTime
                  from park_inoutdata a WITH(NOLOCK) inner join park_inoutdatadetail b WITH(NOLOCK) on a.cardinoutid=b.cardinoutid and a.InDateTime=b.InDateTime
                inner join park_controller c WITH(NOLOCK) on b.InControllerNo=c.ControllerNo
                where IsNull(a.SendFlag,'')='' and not a.LeaveDateTime is null and DateDiff(MI,a.InDateTime,getdate())<=60";
            return DBAccessor.Query<CarInfo>(sql, this);
        }

        public void UpdateOutNoInAndOutParkCar(string cardId)
        {
            // Moves the record from '' to '10', the state that GetOutNoInParkCar reads next.
            string sql = string.Format("Update Park_InOutData set SendFlag='10' where cardInOutId='{0}'", EscapeSql(cardId));
            DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 入口有出口无
        /// </summary>
        /// <returns></returns>
        public List<CarInfo> GetOutNoOutParkCar()
        {
            // Second step of the exit-controller path: state '01' with LeaveDateTime set, joined
            // by OutControllerNo and using exit photos.
            string sql = @"select top 50 a.CardInOutId as CardId,c.ControllerNo,'' as GateId,c.InOutFlag as DirectionType,c.Remark as DriverWayNo,
                '00' as DriverWayType,'02' as LicenseType,a.InDateTime as PassTime,
                (case a.PlateColor when '白' then 0 when '黄' then 1 when '蓝' then 2 when '黑' then 3 when '绿' then 4 else 9 end) as LicenseColor,
                (case a.VehicleSize when '小型车' then 'K33' else 'X99' end) as CarType,
                (case a.LicensePlate when '' then '-' else a.LicensePlate end) as License,
                '' as BackLicense,'' as BackLicenseColor,
                '3' as Identical,VehicleColor as CarColor,'' as CarBrand,'' as CarShape,b.Photo_Out as PicPath1,
                '' as PicPath2,b.InCanvas_In as PicPath3,b.Photo_Out as FeaturePic,'' as DriverPic,'' as CopilotPic,
                case when datediff(s,b.InDateTime,getdate())>120 then 1 else 0 end as SendFlag,
                a.InDateTime as InputTime
                  from park_inoutdata a WITH(NOLOCK) inner join park_inoutdatadetail b WITH(NOLOCK) on a.cardinoutid=b.cardinoutid and a.InDateTime=b.InDateTime
                inner join park_controller c WITH(NOLOCK) on b.OutControllerNo=c.ControllerNo
                where IsNull(a.SendFlag,'')='01' and not a.LeaveDateTIme is null and DateDiff(MI,a.InDateTime,getdate())<=60";
            return DBAccessor.Query<CarInfo>(sql, this);
        }

        public void UpdateOutNoOutParkCar(string cardId)
        {
            // Moves the record from '01' to '11', the same final state the entry-controller path
            // reaches.
            string sql = string.Format("Update Park_InOutData set SendFlag='11' where cardInOutId='{0}'", EscapeSql(cardId));
            DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Counts Park_InOutDataDetail rows whose Uploaded is null or 0. A null scalar, or a result
        /// that does not parse, leaves total at 0.
        /// </summary>
        public int IsNotSendInParkCar ()
        {
            int total = 0;
            string sql = "select COUNT(*) from Park_InOutDataDetail where ISNULL(Uploaded,0) = 0";
            var result =DBAccessor.ExecuteScalar(sql);
            if(result!=null)
            {
                int.TryParse(result.ToString(), out total);
            }
            return total;
        }

        public int IsNotSendInAndOutParkCar()
        {
            int total = 0;
            // Same count against Park_InDataDetail, with the same fallback to 0.
            string sql = "select COUNT(*) from Park_InDataDetail where ISNULL(Uploaded,0) = 0";
            var result = DBAccessor.ExecuteScalar(sql);
            if (result != null)
            {
                int.TryParse(result.ToString(), out total);
            }
            return total;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted SQL literal, so A'1
        /// becomes A''1. Null stays null, which string.Format renders as empty, giving cardInId=''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private string ConvertCarColor(string color)
        {
            // Exact, case-sensitive match on the stored colour name. An empty string, which is
            // what DBNull becomes, and any unlisted name both return "99".
            switch (color)
            {
                case ("黑"):
                    return "1";
                case ("白"):
                    return "2";
                case ("灰"):
                    return "3";
                case ("红"):
                    return "4";
                case ("蓝"):
                    return "5";
                case ("黄"):
                    return "6";
                case ("橙"):
                    return "7";
                case ("棕"):
                    return "8";
                case ("绿"):
                    return "9";
                case ("紫"):
                    return "10";
                case ("青"):
                    return "11";
                case ("粉"):
                    return "12";
                case ("透明"):
                    return "13";
                default:
                    return "99";
            }
        }

    }
}
