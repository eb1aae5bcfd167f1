/*
 * Reads parking-area data from SQL Server: site rows from Pub_Site, area parameter rows from
 * Park_AreaParams, and occupancy and booking figures built from counting subqueries. Each list or
 * single-row lookup builds its SQL text, passes it to DBAccessor.Query and supplies a
 * DBResultSetProcessor that turns each DataRow into a model. This class is its own processor for
 * AreaModel, and private nested processors map the other row shapes. The realtime figure methods
 * instead run one single-row SELECT through ExecuteDataSet and copy its columns by hand. The
 * version getters return the highest SyncVersion of a table, or 0 when there is none.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.Park.Area
{
    /// <summary>
    /// Area信息数据访问类。
    /// </summary>
    public class AreaDaoSqlServer : DaoBase, AreaDao, DBResultSetProcessor
    {
        /// <summary>
        /// Turns one Pub_Site row into an AreaModel; GetArea, GetAreaListByPSiteID and GetAreaList
        /// pass this object to DBAccessor.Query, which calls it for every row.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            AreaModel item = new AreaModel();
            // SyncType, SyncVersion and SiteID are converted with no DBNull check, so a NULL in
            // any of them makes Convert.ToInt32 throw InvalidCastException and fails the whole
            // query.
            item.SyncType = Convert.ToInt32(row["SyncType"]);
            item.SyncVersion = Convert.ToInt32(row["SyncVersion"]);
            item.SiteID = Convert.ToInt32(row["SiteID"]);
            // On a NULL column DBNull.ToString() returns an empty string, so SiteName, Address and
            // Remark are never null here.
            item.SiteName = row["SiteName"].ToString();
            // Nullable columns are only assigned when present, so a NULL leaves the model property
            // at its default value.
            if (DBNull.Value != row["SiteTypeID"])
            {
                item.SiteTypeID = Convert.ToInt32(row["SiteTypeID"]);
            }
            if (DBNull.Value != row["PSiteID"])
            {
                item.PSiteID = Convert.ToInt32(row["PSiteID"]);
            }
            item.Address = row["Address"].ToString();
            item.Remark = row["Remark"].ToString();
            if (DBNull.Value != row["COperID"])
            {
                item.CreateOperID = Convert.ToInt32(row["COperID"]);
            }
            if (DBNull.Value != row["CDateTime"])
            {
                item.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            if (DBNull.Value != row["LMOperID"])
            {
                item.UpdateOperID = Convert.ToInt32(row["LMOperID"]);
            }
            if (DBNull.Value != row["LMDateTime"])
            {
                item.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }
            return item;
        }
       
        

        /// <summary>
        /// 获取区域对应版本
        /// </summary>
        /// <returns></returns>
        public int GetAreaVersion()
        {
            // MAX over an empty table yields one NULL row, which comes back as DBNull and is
            // mapped to 0; with rows at versions 3, 7 and 5 the result is 7.
            string sql = "SELECT MAX(SyncVersion) FROM Pub_Site";
            object o = this.DBAccessor.ExecuteScalar(sql);
            if (o == null || DBNull.Value == o)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(o);
            }
        }

        /// <summary>
        /// Shared select list for the Pub_Site lookups; each caller appends its own WHERE clause
        /// with string.Format. Background is selected but the row mapper does not read it.
        /// </summary>
        private const string SQL_GET_AREA =
            @"
            SELECT SiteID, SiteName, SiteTypeID, Background, PSiteID, Address, Remark, COperID, CDateTime, LMOperID, LMDateTime
                  ,SyncType, SyncVersion
              FROM Pub_Site
        ";

        /// <summary>
        /// 根据siteID取得AreaModel
        /// </summary>
        /// <param name="siteID"></param>
        /// <returns></returns>
        public AreaModel GetArea(int siteID)
        {
            // Returns the first mapped row, or null when the query returns nothing or Query
            // returns null.
            List<AreaModel> list = this.DBAccessor.Query<AreaModel>(string.Format("{0} WHERE SiteID = {1}", SQL_GET_AREA, siteID), this, 0);
            if (null == list || 0 == list.Count)
            {
                return null;
            }
            else
            {
                return list[0];
            }
        }

        /// <summary>
        /// 根据上级PSiteID取得AreaModel
        /// </summary>
        /// <param name="pSiteID"></param>
        /// <returns></returns>
        public List<AreaModel> GetAreaListByPSiteID(int pSiteID)
        {
            // Returns every site whose PSiteID equals the argument. The list is passed through
            // exactly as Query returns it, with no null or empty check, and with no ORDER BY the
            // row order is not fixed.
            return this.DBAccessor.Query<AreaModel>(string.Format("{0} WHERE PSiteID = {1}", SQL_GET_AREA, pSiteID), this, 0);
        }

        public List<AreaModel> GetAreaList()
        {
            // Same select list as GetArea but with no filter, so every Pub_Site row is mapped.
            return this.DBAccessor.Query<AreaModel>(SQL_GET_AREA, this, 0);
        }

        /// <summary>
        /// 获取AreaParams版本
        /// </summary>
        /// <returns></returns>
        public int GetAreaParamsVersion()
        {
            // Reads the real SyncVersion column of Park_AreaParams. The models built from
            // SQL_GET_AREA_PARAMS still carry 0 for SyncVersion, because that query selects a
            // constant instead of the column.
            string sql = "SELECT MAX(SyncVersion) FROM Park_AreaParams";
            object o = this.DBAccessor.ExecuteScalar(sql);
            if (o == null || DBNull.Value == o)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(o);
            }
        }

        /// <summary>
        /// FreeMinutes, SyncType and SyncVersion are selected as the literal 0, so every
        /// AreaParamsModel read through this text gets 0 for all three.
        /// </summary>
        private const string SQL_GET_AREA_PARAMS =
            @"
            SELECT PAreaNO, AreaNo, SiteID, Total, Used, Available, Reserve, PaymentType, TariffID
                  ,Remark, COperID, CDateTime, LMOperID, LMDateTime, AreaID, AreaTime, IsBasement, ChargeSeparate, ReviseNumber
                  ,FreeAllCharge, FreeArea, CustomerCode, 0 AS FreeMinutes, 0 AS SyncType, 0 AS SyncVersion
              FROM Park_AreaParams
        ";
		
        /// <summary>
        /// Separate mapper for Park_AreaParams rows. The outer class's ProcessResultSet already
        /// builds AreaModel, so the parameter queries pass a new instance of this class to Query
        /// instead of this.
        /// </summary>
        private class ParamsDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                AreaParamsModel item = new AreaParamsModel();
                // These reads need no DBNull check because the select list makes both columns the
                // constant 0.
                item.SyncType = Convert.ToInt32(row["SyncType"]);
                item.SyncVersion = Convert.ToInt32(row["SyncVersion"]);
                item.AreaID = Convert.ToInt32(row["AreaID"]);
                // The query names the column PAreaNO; DataRow lookup by name ignores case when no
                // two columns differ only by case, so "PAreaNo" still finds it.
                item.PAreaNo = row["PAreaNo"].ToString();
                item.AreaNo = row["AreaNo"].ToString();
                if (DBNull.Value != row["SiteID"])
                {
                    item.SiteID = Convert.ToInt32(row["SiteID"]);
                }
                if (DBNull.Value != row["Total"])
                {
                    item.Total = Convert.ToInt32(row["Total"]);
                }
                if (DBNull.Value != row["Used"])
                {
                    item.Used = Convert.ToInt32(row["Used"]);
                }
                if (DBNull.Value != row["Available"])
                {
                    item.Available = Convert.ToInt32(row["Available"]);
                }
                if (DBNull.Value != row["Reserve"])
                {
                    item.Reserve = Convert.ToInt32(row["Reserve"]);
                }
                if (DBNull.Value != row["PaymentType"])
                {
                    item.PaymentType = Convert.ToInt32(row["PaymentType"]);
                }
                if (DBNull.Value != row["TariffID"])
                {
                    item.TariffID = Convert.ToInt32(row["TariffID"]);
                }
                if (DBNull.Value != row["AreaTime"])
                {
                    item.AreaTime = Convert.ToInt32(row["AreaTime"]);
                }
                if (DBNull.Value != row["ChargeSeparate"])
                {
                    // Convert.ToBoolean accepts a bit value as a bool, and for an integer any
                    // nonzero value gives true.
                    item.ChargeSeparate = Convert.ToBoolean(row["ChargeSeparate"]);
                }
                if (DBNull.Value != row["IsBasement"])
                {
                    item.IsBasement = Convert.ToBoolean(row["IsBasement"]);
                }
                // The check always passes, since FreeMinutes is selected as 0.
                if (DBNull.Value != row["FreeMinutes"])
                {
                    item.FreeMinutes = Convert.ToInt32(row["FreeMinutes"]);
                }
                item.Remark = row["Remark"].ToString();
                if (DBNull.Value != row["COperID"])
                {
                    item.CreateOperID = Convert.ToInt32(row["COperID"]);
                }
                if (DBNull.Value != row["CDateTime"])
                {
                    item.CreateDate = Convert.ToDateTime(row["CDateTime"]);
                }
                if (DBNull.Value != row["LMOperID"])
                {
                    item.UpdateOperID = Convert.ToInt32(row["LMOperID"]);
                }
                if (DBNull.Value != row["LMDateTime"])
                {
                    item.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
                }
                return item;
            }
        }

        /// <summary>
        /// 根据区域ID取得AreaParamsModel
        /// </summary>
        /// <param name="areaID"></param>
        /// <returns></returns>
        public AreaParamsModel GetAreaParams(int areaID)
        {
            // Looks up one parameter row by AreaID and returns the first match, or null when there
            // is none.
            string sql = string.Format("{0} WHERE AreaID = {1}", SQL_GET_AREA_PARAMS, areaID);
            List<AreaParamsModel> list = this.DBAccessor.Query<AreaParamsModel>(sql, new AreaDaoSqlServer.ParamsDBResultSetProcessor(), 0);
            if (null == list || 0 == list.Count)
            {
                return null;
            }
            else
            {
                return list[0];
            }
        }

        /// <summary>
        /// 根据区域No， 获取区域信息
        /// </summary>
        /// <param name="areaNo"></param>
        /// <returns></returns>
        public AreaParamsModel GetAreaParamsByNo(string areaNo)
        {
            // The area number goes through SqlUtil.GetValue4SqlServer and is then placed inside
            // single quotes in the WHERE clause. The first matching row is returned, or null.
            string sql = string.Format("{0} WHERE AreaNo = '{1}'", SQL_GET_AREA_PARAMS, SqlUtil.GetValue4SqlServer(areaNo));
            List<AreaParamsModel> list = this.DBAccessor.Query<AreaParamsModel>(sql, new AreaDaoSqlServer.ParamsDBResultSetProcessor(), 0);
            if (null == list || 0 == list.Count)
            {
                return null;
            }
            else
            {
                return list[0];
            }
        }

        public AreaParamsModel GetAreaParamsBySiteID(int siteID)
        {
            // If several parameter rows share a SiteID, the first row returned wins; with no ORDER
            // BY, which row that is is not fixed.
            string sql = string.Format("{0} WHERE SiteID = {1}", SQL_GET_AREA_PARAMS, siteID);
            List<AreaParamsModel> list = this.DBAccessor.Query<AreaParamsModel>(sql, new AreaDaoSqlServer.ParamsDBResultSetProcessor(), 0);
            if (null == list || 0 == list.Count)
            {
                return null;
            }
            else
            {
                return list[0];
            }
        }

        /// <summary>
        /// (后添加) 新添加获取所有子区域列表
        /// </summary>
        /// <param name="pAreaNo"></param>
        /// <returns></returns>
        public List<AreaParamsModel> GetAreaParamsListByPAreaNo(string pAreaNo)
        {
            // Returns all child areas whose PAreaNo equals the argument. The value is quoted the
            // same way as in GetAreaParamsByNo, and the list is returned unchecked.
            string sql = string.Format("{0} WHERE PAreaNo = '{1}'", SQL_GET_AREA_PARAMS, SqlUtil.GetValue4SqlServer(pAreaNo));
            return this.DBAccessor.Query<AreaParamsModel>(sql, new AreaDaoSqlServer.ParamsDBResultSetProcessor(), 0);
        }

        public List<AreaParamsModel> GetAreaParamsList()
        {
            // Unfiltered list of every Park_AreaParams row, mapped by the parameter mapper.
            return this.DBAccessor.Query<AreaParamsModel>(SQL_GET_AREA_PARAMS, new AreaDaoSqlServer.ParamsDBResultSetProcessor(), 0);
        }

        public AreaParamsModel GetRealtimeSpaces()
        {
            AreaParamsModel model = new AreaParamsModel();
            // A SELECT with no FROM returns exactly one row. It holds the summed capacity of all
            // areas and the count of Park_InData rows with a CardInID.
            string sql = @" select (SELECT SUM(Total) FROM Park_AreaParams) as total, (SELECT COUNT(CardInID) FROM park_indata) as UseLot ";
            DataSet ds = DBAccessor.ExecuteDataSet(CommandType.Text, sql);
            if (ds.Tables.Count > 0)
            {
                // Rows[0] is taken without a count check, relying on that single row being present
                // whenever a table is returned.
                DataRow row = ds.Tables[0].Rows[0];
                // SUM is NULL when Park_AreaParams is empty, so it is mapped to 0. The alias is
                // total, and the lookup ignores case. COUNT never yields NULL, so UseLot is read
                // directly.
                model.Total = Convert.ToInt32(row["Total"] == DBNull.Value ? 0 : row["Total"]);
                model.Used = Convert.ToInt32(row["UseLot"]);
            }
            // Computed even when no table came back. For example, Total 200 and UseLot 150 give
            // 50; UseLot 210 would give -10, because nothing clamps the value.
            model.Available = model.Total - model.Used;
            return model;
        }

        public AreaRealtimeStallInfo GetRealtimeStallInfo()
        {
            AreaRealtimeStallInfo Info = new AreaRealtimeStallInfo();
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT  ");
            // The capacity and reserved counts are summed over every area, with NULL totals
            // counted as 0.
            sql.Append(" (select SUM(ISNULL(p.Total,0)) AS Total FROM Park_AreaParams p) as Total ");
            sql.Append(" ,(select SUM(ISNULL(p.Reserve,0)) AS Total FROM Park_AreaParams p) as Reserve ");
            // Counts in-park records whose card row has ParkCardTypeID below 21. A record with no
            // matching card is treated as type 6 by IsNull and is therefore counted.
            sql.Append(@" ,(SELECT count(pIn.CardNo) FROM Park_Indata pIn
                                                                left join Park_CardInfo pC
                                                                on pIn.CardNo=pc.CardNo
                                                                where (IsNull(pC.ParkCardTypeID,6)<21)) as TempUsed ");
            // Counts bookings whose StartTime–EndTime window contains the current server time and
            // whose Credential does not appear as an InLicensePlate in Park_InDataDetail.
            sql.Append(@" ,(select COUNT(0) as BookCount from Park_BookingOrder a
                                                                    where a.startTime <= getdate() 
                                                                    and  getdate()<= a.EndTime
                                                                    and Credential not in (select InLicensePlate from Park_InDataDetail)) as BookingNotInPark ");
            // Counts bookings active at the current server time whose Status, with NULL read as 0,
            // equals 1.
            sql.Append(@" ,(select COUNT(0) as BookCount from Park_BookingOrder a where a.startTime <= getdate() and  getdate()<= a.EndTime and ISNULL(a.Status,0) = 1) as TotalBookingNot");
            // Returns the first MonthReserve value under systype Parking in Sys_InfoSet, or NULL
            // when no such setting exists.
            sql.Append(@" ,(select top 1 ItemValue from Sys_InfoSet where systype='Parking' and itemname = 'MonthReserve') as MCardReserveChecked ");
            // When MonthReserve is '1', this column is 0. Otherwise it counts in-park records
            // whose card has ParkCardTypeID above 25 and a Reserved flag of 0 or NULL. The filter
            // on pC drops records with no card row, despite the left join.
            sql.Append(@" ,case (select top 1 ItemValue from Sys_InfoSet where systype='Parking' and itemname = 'MonthReserve') when '1' then 0
                             else (SELECT count(cardInID) FROM Park_Indata pIn left join Park_CardInfo pC on pIn.CardNo=pc.CardNo
                                                                                        where (pC.ParkCardTypeID>25)
                                                                                        and (IsNull(pc.Reserved,0)=0)) end as MCardWithoutReservePropInPark ");
            DataSet ds = DBAccessor.ExecuteDataSet(CommandType.Text, sql.ToString());
            // If no table is returned, every field of Info keeps its default value.
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                Info.Total = Convert.ToInt32(row["Total"] == DBNull.Value ? 0 : row["Total"]);
                Info.Reserve = Convert.ToInt32(row["Reserve"] == DBNull.Value ? 0 : row["Reserve"]);
                Info.TempUsed = Convert.ToInt32(row["TempUsed"] == DBNull.Value ? 0 : row["TempUsed"]);
                Info.BookingNotInPark = Convert.ToInt32(row["BookingNotInPark"] == DBNull.Value ? 0 : row["BookingNotInPark"]);
                Info.TotalBookingNot = Convert.ToInt32(row["TotalBookingNot"] == DBNull.Value ? 0 : row["TotalBookingNot"]);
                // NULL becomes 0 and so false. The text '1' converts to 1 and gives true, while a
                // value that is not numeric makes Convert.ToInt32 throw FormatException.
                Info.MCardReserveChecked = (Convert.ToInt32((row["MCardReserveChecked"] == DBNull.Value ? 0 : row["MCardReserveChecked"])) == 1);
                Info.MCardWithoutReservePropInPark = Convert.ToInt32(row["MCardWithoutReservePropInPark"] == DBNull.Value ? 0 : row["MCardWithoutReservePropInPark"]);
            }

            return Info;
        }
        /// <summary>
        /// 根据指定的时间获取首页实时车位信息GetSpecificTimeSpaces
        /// </summary>
        /// <param name="dt"></param>
        public AreaRealtimeStallInfo GetSpecificTimeSpaces(DateTime dt)
        {
            AreaRealtimeStallInfo Info = new AreaRealtimeStallInfo();
            // The time is sent to the stored procedure as a quoted literal in 24-hour form with
            // milliseconds. The procedure must return a single row with the columns read below.
            string sql = string.Format(@" EXEC park_GetSpecificTimeSpaces '{0}'", dt.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            DataSet ds = DBAccessor.ExecuteDataSet(CommandType.Text, sql);
            if (ds.Tables.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                // Unlike GetRealtimeStallInfo, these reads have no DBNull guard, so a NULL from
                // the procedure makes Convert.ToInt32 throw. TotalBookingNot is not read and keeps
                // its default.
                Info.Total = Convert.ToInt32(row["Total"]);
                Info.Reserve = Convert.ToInt32(row["Reserve"]);
                Info.BookingNotInPark = Convert.ToInt32(row["BookingNotInPark"]);
                Info.MCardReserveChecked = Convert.ToInt32(row["MCardReserveChecked"]) == 1;
                Info.MCardWithoutReservePropInPark = Convert.ToInt32(row["MCardWithoutReservePropInPark"]);
                Info.TempUsed = Convert.ToInt32(row["TempUsed"]);
            }
            return Info;
        }

        #region 获取车位表信息
        private class SurplusStallDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                // Builds a SurplusStallInfo from the shared status query. AreaID is kept as a
                // string, and the capped UseLotNow value goes into OverSpace.
                return new SurplusStallInfo
                               {
                                   AreaNo = Convert.ToString(row["AreaNo"]),
                                   AreaId = Convert.ToString(row["AreaID"]),
                                   Total = Convert.ToInt32(row["Total"]),
                                   OverSpace = Convert.ToInt32(row["UseLotNow"]),
                               };
            }
        }
        public List<SurplusStallInfo> GetList()
        {
            // Runs the same GET_AREAS_STATUS_INFOS text as GetAreaStatusInfos but maps it into a
            // different model.
            return this.DBAccessor.Query<SurplusStallInfo>(GET_AREAS_STATUS_INFOS, new AreaDaoSqlServer.SurplusStallDBResultSetProcessor(), 0);
        }
        #endregion
        private class AreaStatusInfoDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                // Maps the status query into AreaStatusInfo. Here AreaID is an int, and
                // MonthNumber and TempNumber come through A.* from the function result.
                return new AreaStatusInfo
                {
                    AreaNo = Convert.ToString(row["AreaNo"]),
                    AreaId = Convert.ToInt32(row["AreaID"]),
                    Total = Convert.ToInt32(row["Total"]),
                    MonthNumber = Convert.ToInt32(row["MonthNumber"]),
                    TempNumber = Convert.ToInt32(row["TempNumber"]),
                    UseLotNow = Convert.ToInt32(row["UseLotNow"]),
                };
            }
        }

        #region 获取车位表信息
        /// <summary>
        /// AreaNo, Total, UseLot, ReviseNumber, MonthNumber and TempNumber must come from
        /// Fun_GetParkCarNumber(0), since the joined subqueries expose only AreaID, LastIn and
        /// LastOut. LastIn is B + C and LastOut is D + E, with an area missing from
        /// Park_CounterRecord counted as 0. ParkCountNumber = LastIn − LastOut + ReviseNumber.
        /// UseLotNow = UseLot − ParkCountNumber, capped at Total: with UseLot 120, LastIn 30,
        /// LastOut 10 and ReviseNumber 0, it is 100, or 90 when Total is 90. There is no lower
        /// bound.
        /// </summary>
        private const string GET_AREAS_STATUS_INFOS =
            @"Select A.*,isnull(B.LastIn,0)+isnull(C.LastIn,0) as LastIn,
                    isnull(D.LastOut,0)+isnull(E.LastOut,0) as LastOut,ReviseNumber
                    ,isnull(B.LastIn,0)+isnull(C.LastIn,0) - (isnull(D.LastOut,0)+isnull(E.LastOut,0))
                    + ReviseNumber as ParkCountNumber,
                    case when
                    UseLot -( isnull(B.LastIn,0)+isnull(C.LastIn,0) - (isnull(D.LastOut,0)+isnull(E.LastOut,0)) + ReviseNumber)>Total
                    then total
                    else
                    UseLot -( isnull(B.LastIn,0)+isnull(C.LastIn,0) - (isnull(D.LastOut,0)+isnull(E.LastOut,0)) + ReviseNumber)
                    end as UseLotNow
                     from  Fun_GetParkCarNumber(0) A Left Join
                    (
                    select InAreaID as AreaID,sum(LastIn) as LastIn from Park_CounterRecord
                    where  InAreaID<>0 group by InAreaID
                    ) B on A.AreaID=B.AreaId
                    Left Join
                    (
                    select OutAreaID as AreaID,sum(LastOut) as LastIn     from Park_CounterRecord
                    where OutAreaID<>0 group by OutAreaID
                    ) C on A.AreaID=C.AreaId
                    Left Join
                    (
                    select OutAreaID as AreaID,sum(LastIn) as LastOut     from Park_CounterRecord
                    where  OutAreaID<>0 group by OutAreaID
                    ) D on A.AreaID=D.AreaId
                    Left Join
                    (
                    select InAreaID as AreaID,sum(LastOut) as LastOut     from Park_CounterRecord
                    where  InAreaID<>0 group by InAreaID
                    ) E on A.AreaID=E.AreaId";

        public List<AreaStatusInfo> GetAreaStatusInfos()
        {
            // Returns one AreaStatusInfo per row of the area function, built by
            // AreaStatusInfoDBResultSetProcessor.
            return this.DBAccessor.Query<AreaStatusInfo>(GET_AREAS_STATUS_INFOS, new AreaDaoSqlServer.AreaStatusInfoDBResultSetProcessor(), 0);
        }
        #endregion

        public AreaRealtimeStallInfo GetAreaParkLotDetail(Int32 areaId)
        {
            AreaRealtimeStallInfo Info = new AreaRealtimeStallInfo();
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT  ");
            sql.Append(" (select SUM(ISNULL(p.Total,0)) AS Total FROM Park_AreaParams p) as Total ");
            sql.Append(" ,(select SUM(ISNULL(p.Reserve,0)) AS Total FROM Park_AreaParams p) as Reserve ");
            // Only TempUsed is limited to the given area. Total, Reserve, the booking counts and
            // the monthly-card figures below are park-wide, exactly as in GetRealtimeStallInfo.
            sql.Append(string.Format(@" ,(SELECT count(pIn.CardNo) FROM Park_Indata pIn
                                                                left join Park_CardInfo pC
                                                                on pIn.CardNo=pc.CardNo
                                                                where (IsNull(pC.ParkCardTypeID,6)<21)  and pIn.AreaID = {0}) as TempUsed ", areaId));
            sql.Append(@" ,(select COUNT(0) as BookCount from Park_BookingOrder a
                                                                    where a.startTime <= getdate() 
                                                                    and  getdate()<= a.EndTime
                                                                    and Credential not in (select InLicensePlate from Park_InDataDetail)) as BookingNotInPark ");
            sql.Append(@" ,(select COUNT(0) as BookCount from Park_BookingOrder a where a.startTime <= getdate() and  getdate()<= a.EndTime and ISNULL(a.Status,0) = 1) as TotalBookingNot");
            sql.Append(@" ,(select top 1 ItemValue from Sys_InfoSet where systype='Parking' and itemname = 'MonthReserve') as MCardReserveChecked ");
            sql.Append(@" ,case (select top 1 ItemValue from Sys_InfoSet where systype='Parking' and itemname = 'MonthReserve') when '1' then 0
                             else (SELECT count(cardInID) FROM Park_Indata pIn left join Park_CardInfo pC on pIn.CardNo=pc.CardNo
                                                                                        where (pC.ParkCardTypeID>25)
                                                                                        and (IsNull(pc.Reserved,0)=0)) end as MCardWithoutReservePropInPark ");
            DataSet ds = DBAccessor.ExecuteDataSet(CommandType.Text, sql.ToString());
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                Info.Total = Convert.ToInt32(row["Total"] == DBNull.Value ? 0 : row["Total"]);
                Info.Reserve = Convert.ToInt32(row["Reserve"] == DBNull.Value ? 0 : row["Reserve"]);
                Info.TempUsed = Convert.ToInt32(row["TempUsed"] == DBNull.Value ? 0 : row["TempUsed"]);
                Info.BookingNotInPark = Convert.ToInt32(row["BookingNotInPark"] == DBNull.Value ? 0 : row["BookingNotInPark"]);
                Info.TotalBookingNot = Convert.ToInt32(row["TotalBookingNot"] == DBNull.Value ? 0 : row["TotalBookingNot"]);
                Info.MCardReserveChecked = (Convert.ToInt32((row["MCardReserveChecked"] == DBNull.Value ? 0 : row["MCardReserveChecked"])) == 1);
                Info.MCardWithoutReservePropInPark = Convert.ToInt32(row["MCardWithoutReservePropInPark"] == DBNull.Value ? 0 : row["MCardWithoutReservePropInPark"]);
            }

            return Info;

        }

        /// <summary>
        /// Despite its name, this returns the AreaID of the Park_AreaParams row whose AreaNo
        /// matches the argument.
        /// </summary>
        public int GetAreaNo(string areaNo)
        {
            string sql = string.Format(@"SELECT AreaID FROM Park_AreaParams WHERE AreaNo = '{0}'", SqlUtil.GetValue4SqlServer(areaNo));
            // A null scalar converts to 0, but a DBNull scalar would make Convert.ToInt32 throw
            // InvalidCastException.
            return Convert.ToInt32(DBAccessor.ExecuteScalar(CommandType.Text, sql));
        }

        /// <summary>
        /// 获取车位数量 
        /// </summary>
        /// <returns></returns>
        public int GetParkLotNumber()
        {
            // SUM over an empty table returns NULL, which is mapped to 0 below.
            string sql = string.Format(@"select SUM(Total) Seats from Park_AreaParams");
            object o = DBAccessor.ExecuteScalar(CommandType.Text, sql);
            return (o == null || DBNull.Value == o) ? 0 : Convert.ToInt32(o);
        }
    }
}
