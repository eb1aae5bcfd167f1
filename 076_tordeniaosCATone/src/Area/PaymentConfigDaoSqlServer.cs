/*
 * Reads and writes per-area payment-system configurations in Cat_PaymentConfig, where a row is
 * keyed by AreaID and PaySystem. Reads append a WHERE clause to SQL_GET and hand the text to
 * DBAccessor.Query with this object as the row processor, so ProcessResultSet turns each DataRow
 * into a PaymentConfigModel. Writes build literal SQL text through GetInsertSql and GetUpdateSql,
 * which both the insert, the upsert and subclasses reuse. Values are formatted straight into the
 * statements, with text passed through GetFieldValueSql and enums written as their numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using tordenia.os.Util;
using tordenia.os.Park.Area;
using System.Data;
using tordenia.os.Common;

namespace tordenia.os.CATone.Area
{
    /// <summary>
    /// 支付系統配置檯接口
    /// </summary>
    public class PaymentConfigDaoSqlServer : DaoBase, PaymentConfigDao, DBResultSetProcessor
    {
        #region 常量、变量定义
        /// <summary>
        /// The inner join drops any configuration whose AreaID has no row in Cat_AreaParams, and it
        /// lets GetPaymentConfigsByUserId filter on b.userId. The column list must cover every
        /// column that ProcessResultSet reads.
        /// </summary>
        private const string SQL_GET = @"
            SELECT a.AreaID,a.PaySystem,a.PayAt,a.PayAccount,a.PartnerID,a.PartnerKey,a.PrivateRsaKey,a.PublicRsaKey,a.PaySysPublicKey
                   ,a.Option1,a.Option2,a.Option3,a.Option4,a.Option5,a.Option6,a.SignType,a.Version,a.AppID,a.CertFile,a.CertFilePsw,a.IsEnabled,a.SettlementRate
                   ,a.COperID,a.CDateTime,a.LMOperID,a.LMDateTime,a.NopswPayPriority
              FROM Cat_PaymentConfig a
        INNER JOIN Cat_AreaParams b
                ON a.AreaID=b.AreaID";

        /// <summary>
        /// Lists 27 columns; GetInsertSql must fill {0} with exactly 27 comma-separated values in
        /// this same order.
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Cat_PaymentConfig(AreaID,PaySystem,PayAt,PayAccount,PartnerID,PartnerKey,PrivateRsaKey,PublicRsaKey,PaySysPublicKey
                        ,Option1,Option2,Option3,Option4,Option5,Option6,SignType,Version,AppID,CertFile,CertFilePsw,IsEnabled,SettlementRate
                        ,COperID,CDateTime,LMOperID,LMDateTime,NopswPayPriority)
            VALUES({0});";
        #endregion

        #region DBResultSetProcessor成员
        /// <summary>
        /// 对数据库查询结果进行处理
        /// </summary>
        /// <param name="row">查询结果集</param>
        /// <returns>结果对象</returns>
        public Object ProcessResultSet(DataRow row)
        {
            // Called by DBAccessor.Query once per result row.
            PaymentConfigModel paymentConfig = new PaymentConfigModel();

            // AreaID, PaySystem and PayAt are converted without a DBNull check, so these columns
            // must never be NULL or the conversion throws. The integers are cast to the enums
            // without checking that the value is defined.
            paymentConfig.AreaID = Convert.ToInt32(row["AreaID"]);
            paymentConfig.PaySystem = (PayType)Convert.ToInt32(row["PaySystem"]);
            paymentConfig.PayAt = (PayAtType)Convert.ToInt32(row["PayAt"]);

            // Convert.ToString turns a NULL column into an empty string, which the SQL builders
            // write back as null for the fields they check with IsNullOrEmpty.
            paymentConfig.PayAccount = Convert.ToString(row["PayAccount"]);
            paymentConfig.PartnerID = Convert.ToString(row["PartnerID"]);
            paymentConfig.PartnerKey = Convert.ToString(row["PartnerKey"]);
            paymentConfig.PrivateRsaKey = Convert.ToString(row["PrivateRsaKey"]);
            paymentConfig.PublicRsaKey = Convert.ToString(row["PublicRsaKey"]);
            paymentConfig.PaySysPublicKey = Convert.ToString(row["PaySysPublicKey"]);
            // Option1 and Option2 have no DBNull check, so they must hold a value.
            paymentConfig.Option1 = Convert.ToBoolean(row["Option1"]);
            paymentConfig.Option2 = Convert.ToBoolean(row["Option2"]);
            paymentConfig.Option3 = Convert.ToString(row["Option3"]);
            paymentConfig.Option4 = Convert.ToString(row["Option4"]);
            paymentConfig.Option5 = Convert.ToString(row["Option5"]);
            // From here on, a NULL column leaves the model property at its default instead of
            // throwing.
            if (System.DBNull.Value != row["Option6"])
            {
                paymentConfig.Option6 = Convert.ToInt32(row["Option6"]);
            }
            if (System.DBNull.Value != row["SignType"])
            {
                paymentConfig.SignType = Convert.ToInt32(row["SignType"]);
            }
            if (System.DBNull.Value != row["Version"])
            {
                paymentConfig.Version = Convert.ToInt32(row["Version"]);
            }
            paymentConfig.AppID = Convert.ToString(row["AppID"]);
            paymentConfig.CertFile = Convert.ToString(row["CertFile"]);
            paymentConfig.CertFilePsw = Convert.ToString(row["CertFilePsw"]);

            if (System.DBNull.Value != row["IsEnabled"])
            {
                paymentConfig.IsEnabled = Convert.ToBoolean(row["IsEnabled"]);
            }
            if (System.DBNull.Value != row["SettlementRate"])
            {
                paymentConfig.SettlementRate = Convert.ToDecimal(row["SettlementRate"]);
            }

            if (System.DBNull.Value != row["COperID"])
            {
                paymentConfig.CreateOperID = Convert.ToInt32(row["COperID"]);
            }
            if (System.DBNull.Value != row["CDateTime"])
            {
                paymentConfig.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            if (System.DBNull.Value != row["LMOperID"])
            {
                paymentConfig.UpdateOperID = Convert.ToInt32(row["LMOperID"]);
            }
            if (System.DBNull.Value != row["LMDateTime"])
            {
                paymentConfig.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }
            if (System.DBNull.Value != row["NopswPayPriority"])
            {
                paymentConfig.NopswPayPriority = Convert.ToInt32(row["NopswPayPriority"]);
            }

            return paymentConfig;
        }

        #endregion

        /// <summary>
        /// 按人取得支付系统配置
        /// </summary>
        /// <param name="userId">人ID</param>
        /// <returns></returns>
        public List<PaymentConfigModel> GetPaymentConfigsByUserId(int userId)
        {
            // Matches on the user column of Cat_AreaParams, so the result holds every pay system
            // of every area joined to that user; userId is written into the SQL as a number.
            string sql = string.Format("{0} WHERE b.userId = {1}", SQL_GET, userId);
            List<PaymentConfigModel> rst = DBAccessor.Query<PaymentConfigModel>(sql, this);
            return rst;
        }

        /// <summary>
        /// 按区域取得支付系统配置
        /// </summary>
        /// <param name="areaId">区域ID</param>
        /// <returns></returns>
        public List<PaymentConfigModel> GetPaymentConfigs(int areaId)
        {
            // Returns every pay system configured for the area, or an empty list when none exists.
            string sql = string.Format("{0} WHERE a.areaId = {1}", SQL_GET, areaId);
            List<PaymentConfigModel> rst = DBAccessor.Query<PaymentConfigModel>(sql, this);
            return rst;
        }

         /// <summary>
        /// 添加
        /// </summary>
        /// <param name="paymentConfig"></param>
        /// <returns></returns>
        public int InsertPaymentConfig(PaymentConfigModel paymentConfig)
        {
            // Empty dates are filled on the caller's own model, so the caller sees the stamped
            // values after the call.
            DateTime dt = DateTime.Now;

            if (DateUtil.IsEmpty(paymentConfig.CreateDate))
            {
                paymentConfig.CreateDate = dt;        
            }
            if (DateUtil.IsEmpty(paymentConfig.UpdateDate))
            {
                paymentConfig.UpdateDate = dt;        
            }

            // This is a plain INSERT, so a second call with the same AreaID and PaySystem adds a
            // second row rather than updating; UpdatePaymentConfig is the upsert.
            string sql = GetInsertSql(paymentConfig);
   
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="paymentConfig"></param>
        /// <returns></returns>
        public virtual int UpdatePaymentConfig(PaymentConfigModel paymentConfig)
        {
            // Stamps missing dates as InsertPaymentConfig does, because the insert branch below
            // may run and needs both dates.
            DateTime dt = DateTime.Now;

            if (DateUtil.IsEmpty(paymentConfig.CreateDate))
            {
                paymentConfig.CreateDate = dt;        
            }
            if (DateUtil.IsEmpty(paymentConfig.UpdateDate))
            {
                paymentConfig.UpdateDate = dt;        
            }

            // Both statements are built up front because the database, not this code, chooses
            // which one runs.
            string sqlInsert = GetInsertSql(paymentConfig);
            string sqlUpdate = GetUpdateSql(paymentConfig);

            // One T-SQL batch: IF EXISTS checks the AreaID/PaySystem key and runs the UPDATE or
            // the INSERT. ToString("D") writes the enum's number, matching how GetUpdateSql and
            // GetInsertSql write it. The returned count is for whichever branch ran.
            string sql = String.Format(@"IF EXISTS(SELECT AreaID FROM Cat_PaymentConfig WHERE AreaID={0} AND PaySystem={1}) {2} else {3}", paymentConfig.AreaID, paymentConfig.PaySystem.ToString("D"), sqlUpdate, sqlInsert);

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 更新缴费系统的结算比例
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="payTypes"></param>
        /// <param name="settlementRates"></param>
        /// <returns></returns>
        public virtual int UpdateSettlementRates(int areaId, int[] payTypes,  decimal[] settlementRates)
        {      
            // Every UPDATE is joined into one semicolon-separated batch sent in a single
            // ExecuteNonQuery call. payTypes[i] is paired with settlementRates[i], so the rate
            // array needs at least as many items. DateTime.Now is read on each pass, so the
            // LMDateTime values can differ slightly between rows.
            string sql = string.Empty;
            for (int i = 0; i < payTypes.Length; i++)
            {
                sql += string.Format("UPDATE Cat_PaymentConfig SET SettlementRate={2},LMDateTime={3} WHERE AreaID={0} AND PaySystem={1};", areaId, payTypes[i], settlementRates[i], GetFieldValueSql(DateTime.Now));
            }
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public int DeletePaymentConfig(int areaId)
        {
            // Removes every pay-system row of the area.
            string sql = string.Format("DELETE FROM Cat_PaymentConfig WHERE areaId = {0};", areaId);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="paySystem"></param>
        /// <returns></returns>
        public int DeletePaymentConfig(int areaId, PayType paySystem)
        {
            // Removes only the one row keyed by this area and pay system.
            string sql = string.Format("DELETE FROM Cat_PaymentConfig WHERE areaId = {0} AND PaySystem={1};", areaId, paySystem.ToString("D"));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        #region 数据库操作语句
        /// <summary>
        /// Builds the VALUES list for SQL_INSERT in its column order. For an AreaID of 5, the text
        /// starts "5," followed by the numeric PaySystem and PayAt values.
        /// </summary>
        protected string GetInsertSql(PaymentConfigModel paymentConfig)
        {
            StringBuilder sqlValue = new StringBuilder();
            sqlValue.Append(@"").Append(paymentConfig.AreaID).Append(@",");
            // "D" writes the enum's underlying integer, which is what ProcessResultSet casts back.
            sqlValue.Append(@"").Append(paymentConfig.PaySystem.ToString("D")).Append(@",");
            sqlValue.Append(@"").Append(paymentConfig.PayAt.ToString("D")).Append(@",");
            // The six account and key fields become SQL null when null or empty, and otherwise are
            // quoted.
            if (string.IsNullOrEmpty(paymentConfig.PayAccount))
            {
                sqlValue.Append(@"null,");
            }
            else
            {
                sqlValue.Append(@"'").Append(GetFieldValueSql(paymentConfig.PayAccount)).Append(@"',");
            }
            if (string.IsNullOrEmpty(paymentConfig.PartnerID))
            {
                sqlValue.Append(@"null,");
            }
            else
            {
                sqlValue.Append(@"'").Append(GetFieldValueSql(paymentConfig.PartnerID)).Append(@"',");
            }
            if (string.IsNullOrEmpty(paymentConfig.PartnerKey))
            {
                sqlValue.Append(@"null,");
            }
            else
            {
                sqlValue.Append(@"'").Append(GetFieldValueSql(paymentConfig.PartnerKey)).Append(@"',");
            }
            if (string.IsNullOrEmpty(paymentConfig.PrivateRsaKey))
            {
                sqlValue.Append(@"null,");
            }
            else
            {
                sqlValue.Append(@"'").Append(GetFieldValueSql(paymentConfig.PrivateRsaKey)).Append(@"',");
            }
            if (string.IsNullOrEmpty(paymentConfig.PublicRsaKey))
            {
                sqlValue.Append(@"null,");
            }
            else
            {
                sqlValue.Append(@"'").Append(GetFieldValueSql(paymentConfig.PublicRsaKey)).Append(@"',");
            }
            if (string.IsNullOrEmpty(paymentConfig.PaySysPublicKey))
            {
                sqlValue.Append(@"null,");
            }
            else
            {
                sqlValue.Append(@"'").Append(GetFieldValueSql(paymentConfig.PaySysPublicKey)).Append(@"',");
            }
            // Booleans go through GetFieldValueSql without quotes.
            sqlValue.Append(@"").Append(GetFieldValueSql(paymentConfig.Option1)).Append(@",");
            sqlValue.Append(@"").Append(GetFieldValueSql(paymentConfig.Option2)).Append(@",");
            // Option3 to Option5, AppID, CertFile and CertFilePsw are always written inside
            // quotes, never as null. GetUpdateSql writes null for these when they are empty, so an
            // insert and an update of the same model can store different values.
            sqlValue.Append(@"'").Append(GetFieldValueSql(paymentConfig.Option3)).Append(@"',");
            sqlValue.Append(@"'").Append(GetFieldValueSql(paymentConfig.Option4)).Append(@"',");
            sqlValue.Append(@"'").Append(GetFieldValueSql(paymentConfig.Option5)).Append(@"',");
            // Option6, SignType and Version are appended as their own text, without quotes.
            sqlValue.Append(@"").Append(paymentConfig.Option6).Append(@",");
            sqlValue.Append(@"").Append(paymentConfig.SignType).Append(@",");
            sqlValue.Append(@"").Append(paymentConfig.Version).Append(@",");
            sqlValue.Append(@"'").Append(GetFieldValueSql(paymentConfig.AppID)).Append(@"',");
            sqlValue.Append(@"'").Append(GetFieldValueSql(paymentConfig.CertFile)).Append(@"',");
            sqlValue.Append(@"'").Append(GetFieldValueSql(paymentConfig.CertFilePsw)).Append(@"',");

            sqlValue.Append(@"").Append(GetFieldValueSql(paymentConfig.IsEnabled)).Append(@",");
            // SettlementRate is appended by its decimal text, so 0.006 is written as 0.006.
            sqlValue.Append(@"").Append(paymentConfig.SettlementRate).Append(@",");

            // The creator and last-modifier IDs and both dates go into COperID, CDateTime,
            // LMOperID and LMDateTime, which is why the callers fill the dates first.
            sqlValue.Append(@"").Append(paymentConfig.CreateOperID).Append(@",");
            sqlValue.Append(GetFieldValueSql(paymentConfig.CreateDate)).Append(@",");
            sqlValue.Append(@"").Append(paymentConfig.UpdateOperID).Append(@",");
            sqlValue.Append(GetFieldValueSql(paymentConfig.UpdateDate)).Append(@",");
            // The last value has no trailing comma, so the list closes cleanly inside VALUES( ).
            sqlValue.Append(@"").Append(paymentConfig.NopswPayPriority).Append(@"");

            //取得SQL
            return String.Format(SQL_INSERT, sqlValue.ToString());
        }

        /// <summary>
        /// Sets every column except the key pair and the creator fields COperID and CDateTime, so
        /// an update keeps the original creation data. Every text field here becomes null when
        /// empty, including the Option and certificate fields that GetInsertSql always quotes.
        /// </summary>
        protected string GetUpdateSql(PaymentConfigModel paymentConfig)
        {          
            StringBuilder sql = new StringBuilder(@"UPDATE Cat_PaymentConfig SET ");
            // PayAt is written as its enum number.
            sql.Append(@"PayAt=").Append(paymentConfig.PayAt.ToString("D")).Append(@",");
            if (string.IsNullOrEmpty(paymentConfig.PayAccount))
            {
                sql.Append(@"PayAccount=null,");
            }
            else
            {
                sql.Append(@"PayAccount='").Append(GetFieldValueSql(paymentConfig.PayAccount)).Append(@"',");
            }
            if (string.IsNullOrEmpty(paymentConfig.PartnerID))
            {
                sql.Append(@"PartnerID=null,");
            }
            else
            {
                sql.Append(@"PartnerID='").Append(GetFieldValueSql(paymentConfig.PartnerID)).Append(@"',");
            }
            if (string.IsNullOrEmpty(paymentConfig.PartnerKey))
            {
                sql.Append(@"PartnerKey=null,");
            }
            else
            {
                sql.Append(@"PartnerKey='").Append(GetFieldValueSql(paymentConfig.PartnerKey)).Append(@"',");
            }
            if (string.IsNullOrEmpty(paymentConfig.PrivateRsaKey))
            {
                sql.Append(@"PrivateRsaKey=null,");
            }
            else
            {
                sql.Append(@"PrivateRsaKey='").Append(GetFieldValueSql(paymentConfig.PrivateRsaKey)).Append(@"',");
            }
            if (string.IsNullOrEmpty(paymentConfig.PublicRsaKey))
            {
                sql.Append(@"PublicRsaKey=null,");
            }
            else
            {
                sql.Append(@"PublicRsaKey='").Append(GetFieldValueSql(paymentConfig.PublicRsaKey)).Append(@"',");
            }
            if (string.IsNullOrEmpty(paymentConfig.PaySysPublicKey))
            {
                sql.Append(@"PaySysPublicKey=null,");
            }
            else
            {
                sql.Append(@"PaySysPublicKey='").Append(GetFieldValueSql(paymentConfig.PaySysPublicKey)).Append(@"',");
            }
            // Booleans are written without quotes, as in GetInsertSql.
            sql.Append(@"Option1=").Append(GetFieldValueSql(paymentConfig.Option1)).Append(@",");
            sql.Append(@"Option2=").Append(GetFieldValueSql(paymentConfig.Option2)).Append(@",");
            if (string.IsNullOrEmpty(paymentConfig.Option3))
            {
                sql.Append(@"Option3=null,");
            }
            else
            {
                sql.Append(@"Option3='").Append(GetFieldValueSql(paymentConfig.Option3)).Append(@"',");
            }
            if (string.IsNullOrEmpty(paymentConfig.Option4))
            {
                sql.Append(@"Option4=null,");
            }
            else
            {
                sql.Append(@"Option4='").Append(GetFieldValueSql(paymentConfig.Option4)).Append(@"',");
            }
            if (string.IsNullOrEmpty(paymentConfig.Option5))
            {
                sql.Append(@"Option5=null,");
            }
            else
            {
                sql.Append(@"Option5='").Append(GetFieldValueSql(paymentConfig.Option5)).Append(@"',");
            }

            // Option6, SignType and Version are appended unquoted, as in GetInsertSql.
            sql.Append(@"Option6=").Append(paymentConfig.Option6).Append(@",");
            sql.Append(@"SignType=").Append(paymentConfig.SignType).Append(@",");
            sql.Append(@"Version=").Append(paymentConfig.Version).Append(@",");
            if (string.IsNullOrEmpty(paymentConfig.AppID))
            {
                sql.Append(@"AppID=null,");
            }
            else
            {
                sql.Append(@"AppID='").Append(GetFieldValueSql(paymentConfig.AppID)).Append(@"',");
            }
            if (string.IsNullOrEmpty(paymentConfig.CertFile))
            {
                sql.Append(@"CertFile=null,");
            }
            else
            {
                sql.Append(@"CertFile='").Append(GetFieldValueSql(paymentConfig.CertFile)).Append(@"',");
            }
            if (string.IsNullOrEmpty(paymentConfig.CertFilePsw))
            {
                sql.Append(@"CertFilePsw=null,");
            }
            else
            {
                sql.Append(@"CertFilePsw='").Append(GetFieldValueSql(paymentConfig.CertFilePsw)).Append(@"',");
            }
            sql.Append(@"IsEnabled=").Append(GetFieldValueSql(paymentConfig.IsEnabled)).Append(@",");
            // SettlementRate, LMOperID and LMDateTime carry the new rate, the modifier and the
            // stamped update date.
            sql.Append(@"SettlementRate=").Append(paymentConfig.SettlementRate).Append(@",");
            sql.Append(@"LMOperID=").Append(paymentConfig.UpdateOperID).Append(@",");
            sql.Append(@"LMDateTime=").Append(GetFieldValueSql(paymentConfig.UpdateDate)).Append(@",");
            // NopswPayPriority is the last assignment, so no comma may follow it before the WHERE
            // clause.
            sql.Append(@"NopswPayPriority=").Append(paymentConfig.NopswPayPriority).Append(@"");
            // The WHERE clause uses the same AreaID/PaySystem key as the IF EXISTS check in
            // UpdatePaymentConfig, so it changes at most the rows that check found.
            sql.Append(string.Format(" WHERE AreaID={0} AND PaySystem={1}", paymentConfig.AreaID, paymentConfig.PaySystem.ToString("D")));

            //取得SQL
            return sql.ToString();
        }

        #endregion
    }
}
