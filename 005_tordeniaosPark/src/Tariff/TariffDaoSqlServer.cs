/*
 * Reads parking tariff rules from SQL Server and maps the result rows into model objects, plus one
 * update that flags a rule as uploaded. Each query method builds SQL text and hands it to
 * DBAccessor.Query with a DBResultSetProcessor, which turns each DataRow into one model. The class
 * itself is the processor for master tariffs, and nested processor classes handle charge periods
 * and the exported rule formats. Master mapping calls GetTariffDetailList for every row, so
 * reading a master also loads its charge periods. The export pair works together:
 * GetTariffDetail() returns one pending rule, and UpdateParkMonthFee sets its UploadStatus to 1 so
 * that rule drops out of the pending query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using tordenia.os.Util;


namespace tordenia.os.Park.Tariff
{
    public class TariffDaoSqlServer : DaoBase, TariffDao, DBResultSetProcessor
    {
        #region Private Variables

        /// <summary>
        /// Joins Park_CarType on CarType, so each row also brings AuoIdentify as CarTypeAutoId. A
        /// tariff whose car type has no matching row is dropped by the inner join. Callers append
        /// their own WHERE clause.
        /// </summary>
        private const string SQL_GET_MASTER = "SELECT a.TariffID, a.AreaNo, a.CarType, a.ChargeMode, a.IsOverDay," +
                                              " a.MaxCharge, a.Remark, a.COperID, a.CDateTime, a.LMOperID, a.LMDateTime, b.AuoIdentify AS CarTypeAutoId" +
                                              " FROM Park_TariffM a INNER JOIN park_cartype b ON a.CarType=b.CarTypeId";

        /// <summary>
        /// Charge period query with no filter of its own; GetTariffDetailList appends the TariffID
        /// condition.
        /// </summary>
        private const string SQL_GET_DETAIL = "SELECT AutoID, TariffID, PeriodName, StTime, EndTime, FstSectTime, FstSectCharge, " +
                                                "SectTime, SectCharge, FixCharge, FixMin, MaxCharge, Remark, COperID, CDateTime, LMOperID, LMDateTime " +
                                                "FROM Park_ChargePeriod";

        #endregion

        #region DBResultProccessor Class

        /// <summary>
        /// Maps one master row to a TariffModel. TariffID, CarType, CarTypeAutoId, ChargeMode and
        /// IsOverDay are converted without a DBNull check, so those columns must be non-null or
        /// Convert.ToInt32 throws. The nullable columns are tested first and keep the model's
        /// defaults when null.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            TariffModel model = new TariffModel();
            model.TariffID = Convert.ToInt32(row["TariffID"]);
            model.AreaNo = Convert.ToString(row["AreaNo"]);
            model.CarType = Convert.ToInt32(row["CarType"]);
            model.CarTypeAutoId = Convert.ToInt32(row["CarTypeAutoId"]);
            model.ChargeMode = Convert.ToInt32(row["ChargeMode"]);
            model.IsOverDay = Convert.ToInt32(row["IsOverDay"]);
            if (DBNull.Value != row["MaxCharge"])
            {
                model.MaxCharge = Convert.ToInt32(row["MaxCharge"]);
            }
            // Convert.ToString turns a DBNull remark into an empty string, so no check is needed
            // here.
            model.Remark = Convert.ToString(row["Remark"]);
            if (DBNull.Value != row["COperID"])
            {
                model.CreateOperID = Convert.ToInt32(row["COperID"]);
            }
            if (DBNull.Value != row["CDateTime"])
            {
                model.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            if (DBNull.Value != row["LMOperID"])
            {
                model.UpdateOperID = Convert.ToInt32(row["LMOperID"]);
            }
            if (DBNull.Value != row["LMDateTime"])
            {
                model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }
            // Runs a second query for every master row, so a list of N tariffs issues N+1 queries
            // in all, and every returned model carries its charge periods.
            model.Details = this.GetTariffDetailList(model.TariffID);

            return model;
        }

        #endregion

        #region Public Methods

        public TariffDaoSqlServer()
        {

        }

        /// <summary>
        /// Stores the connection string in the inherited _connectString field; the parameterless
        /// constructor leaves that field untouched.
        /// </summary>
        public TariffDaoSqlServer(string connectString)
        {
            this._connectString = connectString;
        }

        public TariffModel GetTariffMaster(int tariffID)
        {
            // A null or empty result gives null; if several rows come back, only the first is
            // returned.
            List<TariffModel> collection = DBAccessor.Query<TariffModel>(SQL_GET_MASTER + string.Format(" WHERE a.TariffID = {0}", tariffID), this);
            return (collection == null || collection.Count == 0) ? null : collection[0];
        }

        public List<TariffModel> GetTariffMasterList()
        {
            List<TariffModel> collection = DBAccessor.Query<TariffModel>(SQL_GET_MASTER, this);
            return collection;
        }

        public TariffModel GetTariffMasterByCarType(int carType)
        {
            // Several tariffs may share a car type; with no ORDER BY, which of them comes first,
            // and so is returned, is not fixed.
            List<TariffModel> collection = DBAccessor.Query<TariffModel>(SQL_GET_MASTER + string.Format(" WHERE a.CarType = {0}", carType), this);
            return (collection == null || collection.Count == 0) ? null : collection[0];
        }

        public List<TariffDetailModel> GetTariffDetailList(int tariffID)
        {
            // Creates a fresh DetailDBResultSetProcessor per call; detail rows are mapped without
            // loading anything further.
            return DBAccessor.Query<TariffDetailModel>(SQL_GET_DETAIL + string.Format(" WHERE TariffID = {0}", tariffID), new DetailDBResultSetProcessor());
        }
        #endregion

        #region Private Class

        /// <summary>
        /// 收费标准详细DB处理器
        /// </summary>
        private class DetailDBResultSetProcessor : DBResultSetProcessor
        {
            /// <summary>
            /// Only AutoID (stored as SeqNo) and TariffID must be non-null. Every other numeric or
            /// time column is checked for DBNull and keeps its default when null, and a null Remark
            /// becomes an empty string.
            /// </summary>
            public object ProcessResultSet(DataRow row)
            {
                TariffDetailModel model = new TariffDetailModel();
                model.SeqNo = Convert.ToInt32(row["AutoID"]);
                model.TariffID = Convert.ToInt32(row["TariffID"]);
                if (DBNull.Value != row["PeriodName"])
                {
                    model.PeriodName = Convert.ToString(row["PeriodName"]);
                }
                if (DBNull.Value != row["StTime"])
                {
                    model.StTime = Convert.ToDateTime(row["StTime"]);
                }
                if (DBNull.Value != row["EndTime"])
                {
                    model.EndTime = Convert.ToDateTime(row["EndTime"]);
                }
                if (DBNull.Value != row["FstSectTime"])
                {
                    model.FstSectTime = Convert.ToInt32(row["FstSectTime"]);
                }
                if (DBNull.Value != row["FstSectCharge"])
                {
                    model.FstSectCharge = Convert.ToInt32(row["FstSectCharge"]);
                }
                if (DBNull.Value != row["SectTime"])
                {
                    model.SectTime = Convert.ToInt32(row["SectTime"]);
                }
                if (DBNull.Value != row["SectCharge"])
                {
                    model.SectCharge = Convert.ToInt32(row["SectCharge"]);
                }
                if (DBNull.Value != row["FixCharge"])
                {
                    model.FixCharge = Convert.ToInt32(row["FixCharge"]);
                }
                if (DBNull.Value != row["FixMin"])
                {
                    model.FixMin = Convert.ToInt32(row["FixMin"]);
                }
                if (DBNull.Value != row["MaxCharge"])
                {
                    model.MaxCharge = Convert.ToInt32(row["MaxCharge"]);
                }
                model.Remark = Convert.ToString(row["Remark"]);
                if (DBNull.Value != row["COperID"])
                {
                    model.CreateOperID = Convert.ToInt32(row["COperID"]);
                }
                if (DBNull.Value != row["CDateTime"])
                {
                    model.CreateDate = Convert.ToDateTime(row["CDateTime"]);
                }
                if (DBNull.Value != row["LMOperID"])
                {
                    model.UpdateOperID = Convert.ToInt32(row["LMOperID"]);
                }
                if (DBNull.Value != row["LMDateTime"])
                {
                    model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
                }
                return model;
            }
        }
        #endregion

        private const string SQL_GET_PARKING_COST_RULE_TEM = @" select tm.TariffID,tm.CarType,ct.CarTypeName,tm.FreeLeaveMinute,tm.MaxCharge,tbc.ChargeStr from Park_TariffM tm " +
 @" left join Park_CarType ct on tm.CarType=ct.CarTypeID " +
 @"  join (" +
 @"  select t2.TariffID,ChargeStr = STUFF((select '|'+cast(charge as varchar) from Park_TariffD2 t1 " +
 @"   where InTime=0 and (240 between StartPos and EndPos or 480 between StartPos and EndPos or 720 between StartPos and EndPos or 1439 between StartPos and EndPos) " +
 @"  and t1.TariffID = t2.TariffID order by StartPos asc " +
 @"  for xml path('')),1,1,'') " +
 @"  from Park_TariffD2 t2 group by t2.TariffID) tbc on tm.TariffID = tbc.TariffID ";

        /// <summary>
        /// The left join has no condition on a's columns, so every monthly tariff is paired with
        /// each car type flagged DefaultCharge=1. With no such car type, TempChargeID is null and
        /// ends up as an empty string; with two, each tariff appears twice.
        /// </summary>
        private const string SQL_GET_PARKING_COST_RULE_LONG = @"select a.TariffID,a.TariffName,a.CarTypeID,a.Charge,a.Remark,b.CarTypeID TempChargeID from Park_MonthTariff a left join Park_CarType b on b.DefaultCharge=1 ";
        #region Private Variables

        /// <summary>
        /// Monthly rules are Type 3 when the car type is the default charge, 2 when it is
        /// stored-value, and 4 otherwise, with Cycle 4. Temporary rules are Type 5 with Cycle 1.
        /// Only rows with UploadStatus 0 or null are included. UpdateAlriRexMonthFee relies on
        /// Type "5" to pick its table.
        /// </summary>
        private const string ALRIREX_SQL_GET_CHARGE_RULE = @"select TariffID Uid, '月租车'+TariffName+'收费规则' Comment,
                                                            '月租车 车型 ['+t.CarTypeName+'] 每月缴费金额 ['+cast(Charge as varchar(30))+'] 元'  Charge,Convert(varchar(30),m.CDateTime,20)  CreatTeime, (case when c.DefaultCharge = 1 then '3' when c.StoredLtd = 1 then '2' else '4' end) Type,'FFFFFFFFFF' as AreaCode,'4' as Cycle 
                                                            ,m.LMDateTime as UpdateTime
                                                             from Park_MonthTariff m
                                                            left join Park_CarType t on t.CarTypeID = m.CarTypeID
                                                            left join Pub_Operator p on p.OperID = m.COperID
                                                            left join Park_CarType c on c.CarTypeID = m.CarTypeID
                                                            where ISNULL(m.UploadStatus,0) = 0 
                                                            union
                                                            select p.TariffID Uid, '临时车'+Cast(t.CarTypeName as varchar(30))+ '收费规则' Comment, '临时车 车型 ['+t.CarTypeName+'] 时段 ['+p.PeriodName+'] 时间范围为 ['+CONVERT(varchar(30),StTime,8)+','+CONVERT(varchar(30),EndTime,8)
                                                            +'] ； 首时段时间 ['+CAST(FstSectTime as varchar(20))+'] 分钟收费 ['+CAST(FstSectCharge as varchar(20))+'] 元 ； 后面时段时间 ['+CAST(SectTime as varchar(30))
                                                            +'] 分钟，每个时段收费 ['+CAST(SectCharge as varchar(30))+'] 元 ；段内固定收费 ['+CAST(FixCharge as Varchar(30))+'] 元 ；固定收费段内最少停车时间 ['+
                                                            +CAST(FixMin as varchar(30))+'] 分钟；'+' 每天最高收费 ['+cast(p.MaxCharge as varchar(30))+'] 元' Charge,Convert(varchar(30),m.CDateTime,20)  CreatTeime, '5' as Type,m.AreaNo as AreaCode,'1' as Cycle 
                                                            ,m.LMDateTime as UpdateTime
                                                            from Park_TariffM m
                                                            left join Park_CarType t on t.CarTypeID = m.CarType
                                                            left join Park_ChargePeriod p on m.TariffID = p.TariffID
                                                            left join Pub_Operator op on op.OperID = m.COperID
                                                            where ISNULL(m.UploadStatus,0) = 0 ";

        #endregion



        private class PELRIRIOTariffTemProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                // Every column is read with ToString, so a DBNull value becomes an empty string
                // instead of throwing, and numbers stay as text.
                PELRIRIOTariffTemModel model = new PELRIRIOTariffTemModel()
                {
                    TariffID = row["TariffID"].ToString(),
                    CarType = row["CarType"].ToString(),
                    CarTypeName = row["CarTypeName"].ToString(),
                    MaxCharge = row["MaxCharge"].ToString(),
                    FreeLeaveMinute = row["FreeLeaveMinute"].ToString(),
                    ChargeStr = row["ChargeStr"].ToString()
                };
                return model;
            }
        }
        public List<PELRIRIOTariffTemModel> GetTariffTemRuleList()
        {
            // Builds one row per ChargeMode 1 tariff that has Park_TariffD2 rows. The subquery
            // takes, in StartPos order, the charge of each InTime=0 segment whose StartPos..EndPos
            // range contains 240, 480, 720 or 1439. FOR XML PATH joins them as '|'+charge and
            // STUFF removes the leading '|', so charges 2, 4 and 6 give "2|4|6". If no segment
            // matches, ChargeStr is null and the processor turns it into an empty string. A tariff
            // with no Park_TariffD2 rows at all is dropped by the inner join.
            string sql = @" select tm.TariffID,tm.CarType,ct.CarTypeName,tm.FreeLeaveMinute,tm.MaxCharge,tbc.ChargeStr from Park_TariffM tm "+
                         @" left join Park_CarType ct on tm.CarType=ct.CarTypeID "+
                         @"  join ("+
                         @"  select t2.TariffID,ChargeStr = STUFF((select '|'+cast(charge as varchar) from Park_TariffD2 t1 "+
                         @"   where InTime=0 and (240 between StartPos and EndPos or 480 between StartPos and EndPos or 720 between StartPos and EndPos or 1439 between StartPos and EndPos) "+
                         @"  and t1.TariffID = t2.TariffID order by StartPos asc "+
                         @"  for xml path('')),1,1,'') "+
                         @"  from Park_TariffD2 t2 group by t2.TariffID) tbc on tm.TariffID = tbc.TariffID  where tm.ChargeMode=1 ";
            return DBAccessor.Query<PELRIRIOTariffTemModel>(sql, new PELRIRIOTariffTemProcessor());
        }
        public List<PELRIRIOTariffTemModel> GetTariffHolidayRuleList()
        {
            // Same statement as GetTariffTemRuleList except that it filters on ChargeMode 3; it
            // reuses the same processor.
            string sql = @" select tm.TariffID,tm.CarType,ct.CarTypeName,tm.FreeLeaveMinute,tm.MaxCharge,tbc.ChargeStr from Park_TariffM tm " +
                         @" left join Park_CarType ct on tm.CarType=ct.CarTypeID " +
                         @"  join (" +
                         @"  select t2.TariffID,ChargeStr = STUFF((select '|'+cast(charge as varchar) from Park_TariffD2 t1 " +
                         @"   where InTime=0 and (240 between StartPos and EndPos or 480 between StartPos and EndPos or 720 between StartPos and EndPos or 1439 between StartPos and EndPos) " +
                         @"  and t1.TariffID = t2.TariffID order by StartPos asc " +
                         @"  for xml path('')),1,1,'') " +
                         @"  from Park_TariffD2 t2 group by t2.TariffID) tbc on tm.TariffID = tbc.TariffID  where tm.ChargeMode=3 ";
            return DBAccessor.Query<PELRIRIOTariffTemModel>(sql, new PELRIRIOTariffTemProcessor());
        }
        private class PELRIRIOTariffLongProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                PELRIRIOTariffLongModel model = new PELRIRIOTariffLongModel()
                {
                    TariffID = row["TariffID"].ToString(),
                    TariffName = row["TariffName"].ToString(),
                    CarTypeID = row["CarTypeID"].ToString(),
                    Charge = row["Charge"].ToString(),
                    Remark = row["Remark"].ToString(),
                    TempChargeID = row["TempChargeID"].ToString()
                };
                return model;
            }
            

        }
        public List<PELRIRIOTariffLongModel> GetTariffLongRuleList()
        {
           
            return DBAccessor.Query<PELRIRIOTariffLongModel>(SQL_GET_PARKING_COST_RULE_LONG, new PELRIRIOTariffLongProcessor());
        }
        public System.Data.DataTable GetTariffDetail(int tariffId, int chargeMode)
        {
            // For each charge period of the tariff, returns two rows. The first covers 0 to
            // FstSectTime at FstSectCharge; the second is open-ended, starting at FstSectTime+1
            // with DurEnd -1, priced SectCharge per SectTime span. {0} is tariffId and {1} is
            // chargeMode. For example, FstSectTime 30, FstSectCharge 5, SectTime 60 and SectCharge
            // 3 give (0, 30, 5.00, 30) and (31, -1, 3.00, 60). Union all keeps both rows of every
            // period and imposes no ordering.
            string sql = @" 
select 0 DurStart,FstSectTime DurEnd,cast(FstSectCharge as decimal(10,2))  Price , FstSectTime Span  from Park_chargePeriod  p left join Park_TariffM m on p.TariffID=m.TariffID
where m.ChargeMode={1} and p.TariffID={0}
union all 
select FstSectTime+1 DurStart,-1 DurEnd,cast(SectCharge as decimal(10,2)) Price , SectTime Span  from Park_chargePeriod p left join Park_TariffM m on p.TariffID=m.TariffID
where m.ChargeMode={1} and p.TariffID={0}
";
            DataSet ds = DBAccessor.ExecuteDataSet(CommandType.Text, string.Format(sql, tariffId, chargeMode));
            // A null DataSet, a DataSet with no tables, or an empty first table all return null,
            // so callers must test for null rather than for an empty table.
            if (ds != null && ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0];
                }
                return null;
            }
            return null;
        }

      public AlriRexJiTuanTariffTemModel GetTariffDetail()
        {
            // Returns only the first pending rule. The union has no ORDER BY, so which monthly or
            // temporary rule comes first is not fixed. Passing that rule to UpdateParkMonthFee
            // lets the next call return a different one.
            List<AlriRexJiTuanTariffTemModel> collection = DBAccessor.Query<AlriRexJiTuanTariffTemModel>(ALRIREX_SQL_GET_CHARGE_RULE, new AlriRexTariffProcessor());
            return (collection == null || collection.Count == 0) ? null : collection[0];
        }
        private class AlriRexTariffProcessor : DBResultSetProcessor
        {
            /// <summary>
            /// Text columns turn DBNull into empty strings. The two time columns are parsed back to
            /// DateTime and rewritten as yy-MM-dd HH:mm:ss with a two-digit year, and a null time
            /// becomes an empty string.
            /// </summary>
            public object ProcessResultSet(DataRow row)
            {
                AlriRexJiTuanTariffTemModel model = new AlriRexJiTuanTariffTemModel()
                {
                    Uid = row["Uid"].ToString(),
                    AreaCode = row["AreaCode"].ToString(),
                    Type = row["Type"].ToString(),
                    Comment = row["Comment"].ToString(),
                    Charge = row["Charge"].ToString(),
                    Cycle = row["Cycle"].ToString(),
                    UpdateTime = DBNull.Value == row["UpdateTime"] ? string.Empty : Convert.ToDateTime(row["UpdateTime"]).ToString("yy-MM-dd HH:mm:ss"),
                    CreatTeime = DBNull.Value == row["CreatTeime"] ? string.Empty : Convert.ToDateTime(row["CreatTeime"]).ToString("yy-MM-dd HH:mm:ss")
                };
                return model;
            }
        }

        /// <summary>
        /// Marks one exported rule as uploaded. A uid that is not an integer, including the empty
        /// string a null Uid column becomes in AlriRexTariffProcessor, returns 0 without any query.
        /// Type "5" updates Park_TariffM and any other type updates Park_MonthTariff. Setting
        /// UploadStatus to 1 makes the row fail the ISNULL(UploadStatus,0)=0 filter, so all periods
        /// of that tariff leave the pending set at once. The result is whatever
        /// DBAccessor.ExecuteNonQuery returns.
        /// </summary>
        public int UpdateParkMonthFee(string uid, string type)
        {
            int tariffId;
            if (!int.TryParse(uid, out tariffId))
            {
                return 0;
            }
            string sql = type == "5" ? string.Format("update Park_TariffM set UploadStatus = 1 where TariffID = {0}", tariffId) : string.Format("update Park_MonthTariff set UploadStatus = 1 where TariffID = {0}", tariffId);
            return DBAccessor.ExecuteNonQuery(sql);
        }
    }
}
