/*
 * Reads and writes electronic invoice rows in the Pay_EInvoice table and red invoice rows in
 * Pay_RedEInvoice on SQL Server, and turns result rows into EInvoiceModel and RedEInvoiceModel
 * objects. Queries start from the shared SELECT constants. Their table alias a is what the WHERE
 * fragments from the two GetWhere overloads refer to. Paged lists wrap the filtered select in an
 * outer select that adds a RowNum column ordered by UpdateTime, and hand it to the accessor with a
 * matching COUNT query. Inserts and updates build their SQL text field by field, passing string
 * and date values through GetFieldValueSql and writing null strings as SQL null. Each invoice row
 * that is read also triggers a lookup of its goods through a lazily obtained goods DAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using tordenia.os.Util;

namespace tordenia.os.Park.Invoice
{
    /// <summary>
    /// Serves both as the invoice DAO and as its own row mapper. The query methods pass this object
    /// to DBAccessor.Query, so ProcessResultSet runs once for each returned Pay_EInvoice row. Red
    /// invoice rows use the nested RedInvoiceDBResultSetProcessor instead, because their columns
    /// differ.
    /// </summary>
    public class EInvoiceDaoSqlServer:DaoBase,EInvoiceDao,DBResultSetProcessor
    {
        /// <summary>
        /// Base select for invoice rows. The alias a must stay, because every WHERE fragment built
        /// by GetWhere and the lookups below qualify columns as a.Column. The column list must
        /// contain every column ProcessResultSet reads, or indexing the DataRow by that name fails.
        /// </summary>
        protected const string SQL_GET = @"
            SELECT a.EInvoiceID,a.UserID,a.AreaID,a.PlatformType,a.Account,a.Xfnsrsbh,a.Xfmc,a.Gfnsrsbh
                  ,a.Gfmc,a.Gfyhmczh,a.Gfdzdh,a.Amount,a.Phone,a.Email,a.Remark,a.EInvoiceType
                  ,a.TaxType,a.TaxDiskType,a.Status,a.OtherEInvoiceID,a.EInvoiceCode,a.EInvoiceNumber,a.URL
                  ,a.TaxNoVersion,a.SoldAddress,a.SoldTel,a.SoldBank,a.SoldBankAccount,a.EInvoiceNo
                  ,a.CreateTime,a.UpdateTime,a.NoticeResult,a.NoticeTime
              FROM Pay_EInvoice a";
        /// <summary>
        /// Base select for red invoice rows, aliased a for the same reason.
        /// RedInvoiceDBResultSetProcessor reads exactly these twelve columns, including
        /// LicensePlate, which the red insert below does not write.
        /// </summary>
        protected const string SQL_GET_RED = @"
            SELECT a.AutoId,a.AreaId,a.EInvoiceID,a.Status,a.BillNo,a.BillUuid,a.BillId,a.CreateTime,a.UpdateTime
                  ,a.EInvoiceCode,a.EInvoiceNumber,a.LicensePlate
              FROM Pay_RedEInvoice a";

        /// <summary>
        /// Outer select used for paging. It is placed in front of FROM (SQL_GET + where) AS
        /// tempPay_EInvoice, so its unqualified names refer to the derived table and must match
        /// SQL_GET's column list. RowNum numbers the filtered rows newest UpdateTime first: rows
        /// updated at 10:00, 09:00 and 08:00 get 1, 2 and 3.
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM = @"
            SELECT (ROW_NUMBER() OVER(ORDER BY UpdateTime DESC)) AS RowNum
                  ,EInvoiceID,UserID,AreaID,PlatformType,Account,Xfnsrsbh,Xfmc,Gfnsrsbh
                  ,Gfmc,Gfyhmczh,Gfdzdh,Amount,Phone,Email,Remark,EInvoiceType
                  ,TaxType,TaxDiskType,Status,OtherEInvoiceID,EInvoiceCode,EInvoiceNumber,URL
                  ,TaxNoVersion,SoldAddress,SoldTel,SoldBank,SoldBankAccount,EInvoiceNo
                  ,CreateTime,UpdateTime,NoticeResult,NoticeTime";

        /// <summary>
        /// Red counterpart of the paging select, laid over SQL_GET_RED in the same way. Its column
        /// list must stay in step with that constant.
        /// </summary>
        private const string SQL_GET_WITH_RED_ROWNUM = @"
            SELECT (ROW_NUMBER() OVER(ORDER BY UpdateTime DESC)) AS RowNum
                  ,AutoId,AreaID,EInvoiceID,Status,BillNo,BillUuid,BillId
                  ,CreateTime,UpdateTime,EInvoiceCode,EInvoiceNumber,LicensePlate";
        /// <summary>
        /// Column list for a new invoice. The statement ends at VALUES, and AddEInvoice appends one
        /// parenthesised tuple whose 32 values must follow this exact column order.
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Pay_EInvoice(UserID,AreaID,PlatformType,Account,Xfnsrsbh,Xfmc,Gfnsrsbh
                  ,Gfmc,Gfyhmczh,Gfdzdh,Amount,Phone,Email,Remark,EInvoiceType
                  ,TaxType,TaxDiskType,Status,OtherEInvoiceID,EInvoiceCode,EInvoiceNumber,URL
                  ,TaxNoVersion,SoldAddress,SoldTel,SoldBank,SoldBankAccount,EInvoiceNo
                  ,CreateTime,UpdateTime,NoticeResult,NoticeTime)
              VALUES";

        /// <summary>
        /// Column list for a new red invoice. AddRedEInvoice appends a ten-value tuple in this
        /// order.
        /// </summary>
        private const string SQL_INSERT_RED = @"
            INSERT INTO Pay_RedEInvoice(EInvoiceID,Status,AreaId,EInvoiceCode,EInvoiceNumber,BillNo,BillUuid,BillId,CreateTime,UpdateTime)
              VALUES";

        #region DaoBase
        /// <summary>
        /// EInvoiceGoods Dao.
        /// </summary>
        private EInvoiceGoodsDao _einvoiceGoodsDao = null;

        /// <summary>
        /// Obtains the goods DAO through ObjectFactory on first use and keeps it in
        /// _einvoiceGoodsDao, so every later row mapped by ProcessResultSet reuses the same
        /// instance.
        /// </summary>
        private EInvoiceGoodsDao EInvoiceGoodsDao
        {
            get
            {
                if (_einvoiceGoodsDao == null)
                {
                    _einvoiceGoodsDao = ObjectFactory.GetDao<EInvoiceGoodsDao>();
                }
                return _einvoiceGoodsDao;
            }
        }
        #endregion

        #region DBResultSetProcessor
        /// <summary>
        /// 查询结果转化
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            // Maps one Pay_EInvoice row to a model. Nullable numeric and date columns are assigned
            // only when present, so otherwise the model keeps its default. String columns go
            // through Convert.ToString, which turns DBNull into an empty string, so a NULL text
            // column reads back as empty rather than null.
            EInvoiceModel model = new EInvoiceModel();

            #region 赋值
            // EInvoiceID here and AreaID below have no DBNull check: both are treated as always
            // present, and Convert throws InvalidCastException if either is NULL.
            model.EInvoiceID = Convert.ToInt64(row["EInvoiceID"]);

            //用户编号
            if (DBNull.Value != row["UserID"])
            {
                model.UserID = Convert.ToInt32(row["UserID"]);
            }
            //区域ID
            model.AreaID = Convert.ToInt32(row["AreaID"]);
            //平台类型
            if (DBNull.Value != row["PlatformType"])
            {
                model.PlatformType = Convert.ToInt32(row["PlatformType"]);
            }
            //账户
            model.Account = Convert.ToString(row["Account"]);

            //销方税号
            model.Xfnsrsbh = Convert.ToString(row["Xfnsrsbh"]);
            //销方名称
            model.Xfmc = Convert.ToString(row["Xfmc"]);

            //购方税号
            model.Gfnsrsbh = Convert.ToString(row["Gfnsrsbh"]);
            //购方名称
            model.Gfmc = Convert.ToString(row["Gfmc"]);
            //购方银行账户账号
            model.Gfyhmczh = Convert.ToString(row["Gfyhmczh"]);
            //购方地址电话
            model.Gfdzdh = Convert.ToString(row["Gfdzdh"]);

            //金额
            if (DBNull.Value != row["Amount"])
            {
                model.Amount = Convert.ToDecimal(row["Amount"]);
            }

            //手机号
            model.Phone = Convert.ToString(row["Phone"]);
            //邮箱
            model.Email = Convert.ToString(row["Email"]);
            //发票备注
            model.Remark = Convert.ToString(row["Remark"]);
            //发票类型
            model.EInvoiceType = Convert.ToString(row["EInvoiceType"]);

            //开票类型0实时开票 1后台操作
            if (DBNull.Value != row["TaxType"])
            {
                model.TaxType = Convert.ToInt32(row["TaxType"]);
            }
            //开票税控盘类型    0:税盘开票 1:微税控金税盘开票 2:百旺金税盘开票
            if (DBNull.Value != row["TaxDiskType"])
            {
                model.TaxDiskType = Convert.ToInt32(row["TaxDiskType"]);
            }
            //状态
            if (DBNull.Value != row["Status"])
            {
                // Status keeps the model default when NULL. GetWhere treats any Status other than
                // -1 as a filter, so a model read here and reused as a search condition filters on
                // this value.
                model.Status = Convert.ToInt32(row["Status"]);
            }
            //第三方用户获取
            model.OtherEInvoiceID = Convert.ToString(row["OtherEInvoiceID"]);
            //发票代码
            model.EInvoiceCode = Convert.ToString(row["EInvoiceCode"]);
            //发票号码
            model.EInvoiceNumber = Convert.ToString(row["EInvoiceNumber"]);
            //pdf下载链接
            model.URL = Convert.ToString(row["URL"]);
            //创建时间
            if (DBNull.Value != row["CreateTime"])
            {
                // Timestamps keep the model default when NULL. AddEInvoice and UpdateEInvoice
                // later fill a CreateTime or UpdateTime that DateUtil reports as empty.
                model.CreateTime = Convert.ToDateTime(row["CreateTime"]);
            }
            //更新时间
            if (DBNull.Value != row["UpdateTime"])
            {
                model.UpdateTime = Convert.ToDateTime(row["UpdateTime"]);
            }
            // Runs one goods query for each mapped invoice, keyed by the EInvoiceID read above, in
            // the middle of mapping. A list of N invoices therefore costs N extra queries on top
            // of the main one.
            model.GoodsList = this.EInvoiceGoodsDao.GetEInvoiceGoodsList(model.EInvoiceID);
            // TaxNoVersion, the seller fields and EInvoiceNo are plain strings, so NULL becomes an
            // empty string here. Because AddEInvoice and UpdateEInvoice quote any non-null string,
            // saving a model read from the database writes '' where NULL was stored.
            model.TaxNoVersion = Convert.ToString(row["TaxNoVersion"]);

            //销方地址
            model.SoldAddress = Convert.ToString(row["SoldAddress"]);
            //销方电话
            model.SoldTel = Convert.ToString(row["SoldTel"]);
            //销方开户行
            model.SoldBank = Convert.ToString(row["SoldBank"]);
            //销方银行账户
            model.SoldBankAccount = Convert.ToString(row["SoldBankAccount"]);
            //税务总局发票号
            model.EInvoiceNo = Convert.ToString(row["EInvoiceNo"]);

            // Within this class, NoticeResult and NoticeTime are written only by AddEInvoice;
            // UpdateEInvoice leaves them untouched.
            if (DBNull.Value != row["NoticeResult"])
            {
                model.NoticeResult = Convert.ToInt32(row["NoticeResult"]);
            }

            if (DBNull.Value != row["NoticeTime"])
            {
                model.NoticeTime = Convert.ToDateTime(row["NoticeTime"]);
            }
            #endregion

            return model;
        }
        #endregion
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="einvoiceId"></param>
        /// <returns></returns>
        public bool ExesisRedEinvoiceId(int areaId, long einvoiceId)
        {
            #region Sql
            StringBuilder sb = new StringBuilder();
            // Reports whether a red invoice row exists for this area and invoice. The placeholders
            // map {1} to einvoiceId and {0} to areaId, so each column gets the matching argument
            // despite the reversed order. isnull maps a NULL EInvoiceID to 0.
            sb.AppendFormat(@"select isnull(EInvoiceID,0) EInvoiceID from Pay_RedEInvoice WHERE EInvoiceID={1} AND AreaID={0} ", areaId, einvoiceId);
            #endregion

            // The scalar is the first column of the first matching row. A null or DBNull result
            // counts as not found, and so does the 0 that isnull produces. For example, areaId 3
            // and einvoiceId 42 with a stored row give 42, so the result is true.
            object result = DBAccessor.ExecuteScalar(sb.ToString());
            return result != null && DBNull.Value != result && Convert.ToInt32(result) > 0;
        }

        public EInvoiceModel GetEInvoice(long einvoiceId)
        {
            #region Sql
            // The id is wrapped in quotes and compared as a literal. Only the first mapped row is
            // returned, and null when nothing matches.
            string sql = string.Format(@"{0} WHERE a.EInvoiceID = '{1}'",SQL_GET,einvoiceId);          
            #endregion

            // Passing this makes ProcessResultSet map each row, which also loads that invoice's
            // goods list.
            List<EInvoiceModel> einvoices = DBAccessor.Query<EInvoiceModel>(sql, this);
            if (einvoices == null || einvoices.Count == 0)
            {
                return null;
            }
            else
            {
                return einvoices[0];
            }
        }

        public EInvoiceModel GetEInvoiceByEInvoiceNo(string ienvoiceNo)
        {
            #region Sql
            // Looks up by EInvoiceNo, with the value passed through GetFieldValueSql and placed
            // between quotes. With several matches, the first row returned wins, and no ORDER BY
            // decides which one that is.
            string sql = string.Format(@"{0} WHERE a.EInvoiceNo = '{1}'", SQL_GET, GetFieldValueSql(ienvoiceNo));
            #endregion

            List<EInvoiceModel> einvoices = DBAccessor.Query<EInvoiceModel>(sql, this);
            if (einvoices == null || einvoices.Count == 0)
            {
                return null;
            }
            else
            {
                return einvoices[0];
            }
        }

        public EInvoiceModel GetEInvoiceByEInvoiceNumber(int areaId, string einvoiceNumber)
        {
            // Uses bound parameters that live on the shared DBAccessor rather than on the
            // statement. They are created and filled before Query runs and cleared afterwards, and
            // this create, add, query, clear order must be kept. A null number is sent as an empty
            // string, which matches only rows whose EInvoiceNumber is empty.
            DBAccessor.CreateParameters(2);
            DBAccessor.AddParameters(0, "@AreaID", areaId);
            DBAccessor.AddParameters(1, "@EInvoiceNumber", einvoiceNumber ?? "");
            List<EInvoiceModel> einvoices = DBAccessor.Query<EInvoiceModel>(SQL_GET + " WHERE a.AreaID = @AreaID AND a.EInvoiceNumber = @EInvoiceNumber", this);
            DBAccessor.ClearParameters();
            return (einvoices == null || einvoices.Count == 0) ? null : einvoices[0];
        }

        public virtual DBQueryResult<EInvoiceModel> GetEInvoiceList(EInvoiceModel condition, DBQueryFormat queryFormat)
        {
            #region Sql
            // The same WHERE fragment feeds both the count and the inner select, so the total and
            // the numbered rows describe the same set. For example, a condition with AreaID 5 and
            // Status -1 yields a count over Pay_EInvoice a WHERE 1=1 AND a.AreaID=5, and the row
            // query numbers those same rows by UpdateTime descending.
            string strWhere = GetWhere(condition);
            string rawCountSql = string.Format("SELECT COUNT(1) AS rownum FROM Pay_EInvoice a {0}", strWhere);
            string rawQuerySql = string.Format("{0} FROM ({1} {2}) AS tempPay_EInvoice", SQL_GET_WITH_ROWNUM, SQL_GET, strWhere);
            #endregion
            // QueryWithFormat receives both statements plus queryFormat. Rows are mapped by
            // ProcessResultSet, so every returned invoice also loads its goods.
            return DBAccessor.QueryWithFormat<EInvoiceModel>(rawCountSql, rawQuerySql, this, queryFormat);
        }

        public DBQueryResult<RedEInvoiceModel> GetRedEInvoiceList(RedEInvoiceModel condition, DBQueryFormat queryFormat)
        {
            #region Sql
            // Uses the red overload of GetWhere, whose open-time filters apply to CreateTime
            // rather than UpdateTime. RowNum still orders by UpdateTime descending.
            string strWhere = GetWhere(condition);
            string rawCountSql = string.Format("SELECT COUNT(1) AS rownum FROM Pay_RedEInvoice a {0}", strWhere);
            string rawQuerySql = string.Format("{0} FROM ({1} {2}) AS tempPay_EInvoice", SQL_GET_WITH_RED_ROWNUM, SQL_GET_RED, strWhere);
            #endregion
            // A new RedInvoiceDBResultSetProcessor is created for each call, because this class's
            // own ProcessResultSet expects invoice columns.
            return DBAccessor.QueryWithFormat<RedEInvoiceModel>(rawCountSql, rawQuerySql, new RedInvoiceDBResultSetProcessor(), queryFormat);
        }

        public List<EInvoiceModel> GetUnNoticeData()
        {
            #region Sql
            // Selects every invoice whose NoticeResult equals 2, with no area filter or paging,
            // and maps each row through ProcessResultSet, including its goods lookup.
            string sql = string.Format(@"{0} where a.NoticeResult = 2", SQL_GET);          
            #endregion

            return DBAccessor.Query<EInvoiceModel>(sql, this);           
        }

        public bool AddEInvoice(EInvoiceModel einvoice)
        {
            #region Insert Field Value
            // Builds the VALUES tuple in the column order of SQL_INSERT. Integer fields are
            // appended directly. Each string field becomes SQL null when null and otherwise a
            // quoted value passed through GetFieldValueSql. Adding, removing or reordering a field
            // here without the same change in SQL_INSERT shifts every later value into the wrong
            // column.
            StringBuilder strUserField = new StringBuilder("(");
            strUserField.Append(einvoice.UserID).Append(",");
            strUserField.Append(einvoice.AreaID).Append(",");
            strUserField.Append(einvoice.PlatformType).Append(",");
            if (einvoice.Account != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.Account)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            if (einvoice.Xfnsrsbh != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.Xfnsrsbh)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            if (einvoice.Xfmc != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.Xfmc)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            if (einvoice.Gfnsrsbh != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.Gfnsrsbh)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            if (einvoice.Gfmc != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.Gfmc)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            if (einvoice.Gfyhmczh != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.Gfyhmczh)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            if (einvoice.Gfdzdh != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.Gfdzdh)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            // Amount is formatted with the invariant culture so the decimal separator is always a
            // dot. Under a culture that uses a comma, 12.5 would print as 12,5 and split into two
            // values inside the tuple.
            strUserField.Append(Convert.ToString(einvoice.Amount, System.Globalization.CultureInfo.InvariantCulture)).Append(",");
            if (einvoice.Phone != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.Phone)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            if (einvoice.Email != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.Email)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            if (einvoice.Remark != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.Remark)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            if (einvoice.EInvoiceType != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.EInvoiceType)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            strUserField.Append(einvoice.TaxType).Append(",");
            strUserField.Append(einvoice.TaxDiskType).Append(",");
            strUserField.Append(einvoice.Status).Append(",");
            if (einvoice.OtherEInvoiceID != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.OtherEInvoiceID)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            if (einvoice.EInvoiceCode != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.EInvoiceCode)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            if (einvoice.EInvoiceNumber != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.EInvoiceNumber)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            if (einvoice.URL != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.URL)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            if (einvoice.TaxNoVersion != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.TaxNoVersion)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            if (einvoice.SoldAddress != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.SoldAddress)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            if (einvoice.SoldTel != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.SoldTel)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            if (einvoice.SoldBank != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.SoldBank)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            if (einvoice.SoldBankAccount != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.SoldBankAccount)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            if (einvoice.EInvoiceNo != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.EInvoiceNo)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            // A CreateTime that DateUtil reports as empty is replaced with the current time, and
            // an empty UpdateTime then copies CreateTime. Both assignments change the caller's
            // model, not just the SQL.
            if (DateUtil.IsEmpty(einvoice.CreateTime))
            {
                einvoice.CreateTime = DateTime.Now;
            }
            // Dates are appended exactly as GetFieldValueSql returns them, without the quotes the
            // string fields add.
            strUserField.Append(GetFieldValueSql(einvoice.CreateTime)).Append(",");
            if (DateUtil.IsEmpty(einvoice.UpdateTime))
            {
                einvoice.UpdateTime = einvoice.CreateTime;
            }
            strUserField.Append(GetFieldValueSql(einvoice.UpdateTime)).Append(",");
            strUserField.Append(einvoice.NoticeResult).Append(",");
            // NoticeTime is written without the empty check applied to the two timestamps above,
            // so whatever value the model holds is inserted.
            strUserField.Append(GetFieldValueSql(einvoice.NoticeTime)).Append(")");
            #endregion
            // ExecuteIdentity runs the insert, and its result is stored as the model's EInvoiceID.
            // The call succeeds only when that value is positive.
            einvoice.EInvoiceID = DBAccessor.ExecuteIdentity(string.Format("{0} {1}",SQL_INSERT ,strUserField.ToString()));
            return einvoice.EInvoiceID > 0;
        }

        public bool AddRedEInvoice(RedEInvoiceModel einvoice)
        {
            // If a red row already exists for this area and invoice, the call returns true without
            // inserting, so repeated calls add no duplicates and leave the model unchanged.
            if (ExesisRedEinvoiceId(einvoice.AreaId, einvoice.EInvoiceID))
            {
                return true;
            }
            #region Insert Field Value
            // Ten values matching SQL_INSERT_RED: the three integers first, then five nullable
            // strings, then the two timestamps. LicensePlate is not part of the insert.
            StringBuilder strUserField = new StringBuilder("(");
            strUserField.Append(einvoice.EInvoiceID).Append(",");
            strUserField.Append(einvoice.Status).Append(",");
            strUserField.Append(einvoice.AreaId).Append(",");
            if (einvoice.EInvoiceCode != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.EInvoiceCode)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            if (einvoice.EInvoiceNumber != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.EInvoiceNumber)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            if (einvoice.BillNo != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.BillNo)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            if (einvoice.BillUuid != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.BillUuid)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            if (einvoice.BillId != null)
            {
                strUserField.Append("'").Append(GetFieldValueSql(einvoice.BillId)).Append("',");
            }
            else
            {
                strUserField.Append("null,");
            }
            // Same timestamp defaulting as AddEInvoice, including the change to the passed model.
            if (DateUtil.IsEmpty(einvoice.CreateTime))
            {
                einvoice.CreateTime = DateTime.Now;
            }
            strUserField.Append(GetFieldValueSql(einvoice.CreateTime)).Append(",");
            if (DateUtil.IsEmpty(einvoice.UpdateTime))
            {
                einvoice.UpdateTime = einvoice.CreateTime;
            }
            strUserField.Append(GetFieldValueSql(einvoice.UpdateTime)).Append(")");
            #endregion
            // The value from ExecuteIdentity is stored in the model's EInvoiceID field, and the
            // result is true when it is positive.
            einvoice.EInvoiceID = DBAccessor.ExecuteIdentity(string.Format("{0} {1}", SQL_INSERT_RED, strUserField.ToString()));
            return einvoice.EInvoiceID > 0;
        }

        public bool UpdateRedEInvoice(long einvoiceId, int areaId, int status,string billNo,string billUuid)
        {
            // Placeholders map {0} to status, {1} to einvoiceId, {2} to areaId, and {3} and {4} to
            // the bill values, which pass through GetFieldValueSql and are quoted. Every row with
            // that invoice and area pair is updated, and the result is true when at least one
            // changed.
            string sql = string.Format("Update Pay_RedEInvoice set status = {0},BillNo = '{3}', BillUuid = '{4}' where einvoiceId = {1} and areaId = {2}", new object[]{status, einvoiceId, areaId, GetFieldValueSql(billNo), GetFieldValueSql(billUuid)});
            return DBAccessor.ExecuteNonQuery(sql) > 0;
        }

        public bool UpdateEInvoice(EInvoiceModel einvoice)
        {
            #region Update Field Value
            // Rewrites every column except NoticeResult and NoticeTime from the model. A partially
            // filled model therefore overwrites stored data with its defaults, and a model read
            // through ProcessResultSet turns stored NULL strings into empty strings.
            StringBuilder sbUpdateFieldValue = new StringBuilder("update Pay_EInvoice set ");
            sbUpdateFieldValue.Append("UserID=").Append(einvoice.UserID).Append(",");
            sbUpdateFieldValue.Append("AreaID=").Append(einvoice.AreaID).Append(",");
            sbUpdateFieldValue.Append("PlatformType=").Append(einvoice.PlatformType).Append(",");
            if (einvoice.Account != null)
            {
                sbUpdateFieldValue.Append("Account='").Append(GetFieldValueSql(einvoice.Account)).Append("',");
            }
            else
            {
                sbUpdateFieldValue.Append("Account=null,");
            }
            if (einvoice.Xfnsrsbh != null)
            {
                sbUpdateFieldValue.Append("Xfnsrsbh='").Append(GetFieldValueSql(einvoice.Xfnsrsbh)).Append("',");
            }
            else
            {
                sbUpdateFieldValue.Append("Xfnsrsbh=null,");
            }
            if (einvoice.Xfmc != null)
            {
                sbUpdateFieldValue.Append("Xfmc='").Append(GetFieldValueSql(einvoice.Xfmc)).Append("',");
            }
            else
            {
                sbUpdateFieldValue.Append("Xfmc=null,");
            }
            if (einvoice.Gfnsrsbh != null)
            {
                sbUpdateFieldValue.Append("Gfnsrsbh='").Append(GetFieldValueSql(einvoice.Gfnsrsbh)).Append("',");
            }
            else
            {
                sbUpdateFieldValue.Append("Gfnsrsbh=null,");
            }
            if (einvoice.Gfmc != null)
            {
                sbUpdateFieldValue.Append("Gfmc='").Append(GetFieldValueSql(einvoice.Gfmc)).Append("',");
            }
            else
            {
                sbUpdateFieldValue.Append("Gfmc=null,");
            }
            if (einvoice.Gfyhmczh != null)
            {
                sbUpdateFieldValue.Append("Gfyhmczh='").Append(GetFieldValueSql(einvoice.Gfyhmczh)).Append("',");
            }
            else
            {
                sbUpdateFieldValue.Append("Gfyhmczh=null,");
            }
            if (einvoice.Gfdzdh != null)
            {
                sbUpdateFieldValue.Append("Gfdzdh='").Append(GetFieldValueSql(einvoice.Gfdzdh)).Append("',");
            }
            else
            {
                sbUpdateFieldValue.Append("Gfdzdh=null,");
            }
            sbUpdateFieldValue.Append("Amount=").Append(Convert.ToString(einvoice.Amount, System.Globalization.CultureInfo.InvariantCulture)).Append(",");
            if (einvoice.Phone != null)
            {
                sbUpdateFieldValue.Append("Phone='").Append(GetFieldValueSql(einvoice.Phone)).Append("',");
            }
            else
            {
                sbUpdateFieldValue.Append("Phone=null,");
            }
            if (einvoice.Email != null)
            {
                sbUpdateFieldValue.Append("Email='").Append(GetFieldValueSql(einvoice.Email)).Append("',");
            }
            else
            {
                sbUpdateFieldValue.Append("Email=null,");
            }
            if (einvoice.Remark != null)
            {
                sbUpdateFieldValue.Append("Remark='").Append(GetFieldValueSql(einvoice.Remark)).Append("',");
            }
            else
            {
                sbUpdateFieldValue.Append("Remark=null,");
            }
            if (einvoice.EInvoiceType != null)
            {
                sbUpdateFieldValue.Append("EInvoiceType='").Append(GetFieldValueSql(einvoice.EInvoiceType)).Append("',");
            }
            else
            {
                sbUpdateFieldValue.Append("EInvoiceType=null,");
            }
            sbUpdateFieldValue.Append("TaxType=").Append(einvoice.TaxType).Append(",");
            sbUpdateFieldValue.Append("TaxDiskType=").Append(einvoice.TaxDiskType).Append(",");
            sbUpdateFieldValue.Append("Status=").Append(einvoice.Status).Append(",");
            if (einvoice.OtherEInvoiceID != null)
            {
                sbUpdateFieldValue.Append("OtherEInvoiceID='").Append(GetFieldValueSql(einvoice.OtherEInvoiceID)).Append("',");
            }
            else
            {
                sbUpdateFieldValue.Append("OtherEInvoiceID=null,");
            }
            if (einvoice.EInvoiceCode != null)
            {
                sbUpdateFieldValue.Append("EInvoiceCode='").Append(GetFieldValueSql(einvoice.EInvoiceCode)).Append("',");
            }
            else
            {
                sbUpdateFieldValue.Append("EInvoiceCode=null,");
            }
            if (einvoice.EInvoiceNumber != null)
            {
                sbUpdateFieldValue.Append("EInvoiceNumber='").Append(GetFieldValueSql(einvoice.EInvoiceNumber)).Append("',");
            }
            else
            {
                sbUpdateFieldValue.Append("EInvoiceNumber=null,");
            }
            if (einvoice.URL != null)
            {
                sbUpdateFieldValue.Append("URL='").Append(GetFieldValueSql(einvoice.URL)).Append("',");
            }
            else
            {
                sbUpdateFieldValue.Append("URL=null,");
            }
            if(einvoice.TaxNoVersion != null)
            {
                sbUpdateFieldValue.Append("TaxNoVersion='").Append(GetFieldValueSql(einvoice.TaxNoVersion)).Append("',");
            }
            else
            {
                // Unlike the other strings, a null TaxNoVersion is stored as an empty string
                // rather than SQL null.
                sbUpdateFieldValue.Append("TaxNoVersion='',");
            }

            if (einvoice.SoldAddress != null)
            {
                sbUpdateFieldValue.Append("SoldAddress='").Append(GetFieldValueSql(einvoice.SoldAddress)).Append("',");
            }
            else
            {
                sbUpdateFieldValue.Append("SoldAddress=null,");
            }

            if (einvoice.SoldTel != null)
            {
                sbUpdateFieldValue.Append("SoldTel='").Append(GetFieldValueSql(einvoice.SoldTel)).Append("',");
            }
            else
            {
                sbUpdateFieldValue.Append("SoldTel=null,");
            }
            if (einvoice.SoldBank != null)
            {
                sbUpdateFieldValue.Append("SoldBank='").Append(GetFieldValueSql(einvoice.SoldBank)).Append("',");
            }
            else
            {
                sbUpdateFieldValue.Append("SoldBank=null,");
            }
            if (einvoice.SoldBankAccount != null)
            {
                sbUpdateFieldValue.Append("SoldBankAccount='").Append(GetFieldValueSql(einvoice.SoldBankAccount)).Append("',");
            }
            else
            {
                sbUpdateFieldValue.Append("SoldBankAccount=null,");
            }

            if (einvoice.EInvoiceNo != null)
            {
                sbUpdateFieldValue.Append("EInvoiceNo='").Append(GetFieldValueSql(einvoice.EInvoiceNo)).Append("',");
            }
            else
            {
                sbUpdateFieldValue.Append("EInvoiceNo=null,");
            }

            // Timestamp defaulting works as in AddEInvoice. UpdateTime is not set to the current
            // time here, so a model carrying its old UpdateTime keeps it. This matters because
            // list ordering and the OpenTime filters in GetWhere use UpdateTime.
            if (DateUtil.IsEmpty(einvoice.CreateTime))
            {
                einvoice.CreateTime = DateTime.Now;
            }
            sbUpdateFieldValue.Append("CreateTime=").Append(GetFieldValueSql(einvoice.CreateTime)).Append(",");
            if (DateUtil.IsEmpty(einvoice.UpdateTime))
            {
                einvoice.UpdateTime = einvoice.CreateTime;
            }
            // A trailing space rather than a comma closes the SET list, so the WHERE clause
            // appended next follows directly.
            sbUpdateFieldValue.Append("UpdateTime=").Append(GetFieldValueSql(einvoice.UpdateTime)).Append(" ");
            #endregion
            sbUpdateFieldValue.AppendFormat("WHERE EInvoiceID={0}",einvoice.EInvoiceID);
            // True when a row with that EInvoiceID was changed; false when none matched.
            return DBAccessor.ExecuteNonQuery(sbUpdateFieldValue.ToString()) > 0;
        }

        public bool UpdateEInvoiceNumber(long einvoiceId, string einvoiceCode, string einvoiceNumber,int status)
        {
            // Changes only the code, number and status. Code and number pass through
            // GetFieldValueSql and are quoted, and {0} is the id used in the WHERE clause.
            int ret = DBAccessor.ExecuteNonQuery(string.Format("Update Pay_EInvoice SET EInvoiceCode='{1}',EInvoiceNumber='{2}',Status={3} WHERE EInvoiceID={0}", einvoiceId, GetFieldValueSql(einvoiceCode),GetFieldValueSql(einvoiceNumber),status));
            return ret > 0;
        }

        public bool DeleteEInvoice(long einvoiceId)
        {
            // Removes only the Pay_EInvoice row. This statement does not touch Pay_EInvoiceGoods,
            // Pay_RedEInvoice or the order tables. Returns false when no row had that id.
            int ret = DBAccessor.ExecuteNonQuery(string.Format("delete from Pay_EInvoice WHERE EInvoiceID={0}", einvoiceId));
            return ret > 0;
        }

        /// <summary>
        /// 获取查询条件Sql where
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        protected string GetWhere(EInvoiceModel condition)
        {
            // Starts from WHERE 1=1 so each active filter can be appended as AND ..., and a null
            // condition yields a clause that matches every row.
            string strWhere = " WHERE 1=1";
            if (condition == null)
            {
                return strWhere;
            }
            // Sentinel rules: EInvoiceID and UserID filter only when positive, AreaID when greater
            // than -1 (so area 0 is a real filter), and Status whenever it is not -1. A caller
            // wanting all areas or all statuses must set those fields to -1.
            if (condition.EInvoiceID > 0)
            {
                strWhere += string.Format(" AND a.EInvoiceID={0}", condition.EInvoiceID);
            }
            if (condition.UserID > 0)
            {
                strWhere += string.Format(" AND a.UserID={0}", condition.UserID);
            }
            if (condition.AreaID > -1)
            {
                strWhere += string.Format(" AND a.AreaID={0}", condition.AreaID);
            }
            if (!string.IsNullOrEmpty(condition.OtherEInvoiceID))
            {
                strWhere += string.Format(" AND a.OtherEInvoiceID = '{0}'", GetFieldValueSql(condition.OtherEInvoiceID));
            }
            if (!string.IsNullOrEmpty(condition.EInvoiceCode))
            {
                strWhere += string.Format(" AND a.EInvoiceCode = '{0}'",GetFieldValueSql(condition.EInvoiceCode));
            }
            if (!string.IsNullOrEmpty(condition.EInvoiceNumber))
            {
                strWhere += string.Format(" AND a.EInvoiceNumber = '{0}'", GetFieldValueSql(condition.EInvoiceNumber));
            }
            // OrderNos is matched as a substring of OrderNo in both Pay_Order and
            // Pay_OrderHistory, so 123 matches A1234 and 9123. The union covers invoices whose
            // orders sit in either table.
            if (!string.IsNullOrEmpty(condition.OrderNos))
            {
                strWhere += string.Format(" AND a.EInvoiceID in (select EInvoiceID from Pay_Order where OrderNo like '%{0}%' union all select EInvoiceID from Pay_OrderHistory where OrderNo like '%{0}%')", GetFieldValueSql(condition.OrderNos));
            }
            if (!string.IsNullOrEmpty(condition.LicensePlate))
            {
                // LicensePlate filters by substring against the Model column of the invoice's
                // goods rows, not a column of Pay_EInvoice.
                strWhere += string.Format(" AND a.EInvoiceID in (select EInvoiceID from Pay_EInvoiceGoods where Model like '%{0}%')", GetFieldValueSql(condition.LicensePlate));
            }
            // Create and open time filters are half-open ranges, with the start inclusive and the
            // end exclusive, and open time here means UpdateTime. A start at midnight of one day
            // and an end at midnight of the next select exactly that day.
            if (!DateUtil.IsEmpty(condition.CreateTimeStart))
            {
                strWhere += string.Format(" AND a.CreateTime>={0}", GetFieldValueSql(condition.CreateTimeStart));
            }
            if (!DateUtil.IsEmpty(condition.CreateTimeEnd))
            {
                strWhere += string.Format(" AND a.CreateTime<{0}", GetFieldValueSql(condition.CreateTimeEnd));
            }
            if (!DateUtil.IsEmpty(condition.OpenTimeStart))
            {
                strWhere += string.Format(" AND a.UpdateTime>={0}", GetFieldValueSql(condition.OpenTimeStart));
            }
            if (!DateUtil.IsEmpty(condition.OpenTimeEnd))
            {
                strWhere += string.Format(" AND a.UpdateTime<{0}", GetFieldValueSql(condition.OpenTimeEnd));
            }
            if (condition.Status != -1)
            {
                // ToString("D") writes the status as plain decimal digits.
                strWhere += string.Format(" AND a.Status = {0}", condition.Status.ToString("D"));
            }
            return strWhere;
        }

        /// <summary>
        /// Same shape as the invoice overload, with differences: LicensePlate is an exact match on
        /// the red table's own column, OpenTimeStart and OpenTimeEnd bound CreateTime, and there is
        /// no user or order filter.
        /// </summary>
        protected string GetWhere(RedEInvoiceModel condition)
        {
            string strWhere = " WHERE 1=1";
            if (condition == null)
            {
                return strWhere;
            }
            if (condition.EInvoiceID > 0)
            {
                strWhere += string.Format(" AND a.EInvoiceID={0}", condition.EInvoiceID);
            }
            if (condition.AreaId > -1)
            {
                strWhere += string.Format(" AND a.AreaId={0}", condition.AreaId);
            }
            if (!string.IsNullOrEmpty(condition.EInvoiceCode))
            {
                strWhere += string.Format(" AND a.EInvoiceCode = '{0}'", GetFieldValueSql(condition.EInvoiceCode));
            }
            if (!string.IsNullOrEmpty(condition.EInvoiceNumber))
            {
                strWhere += string.Format(" AND a.EInvoiceNumber = '{0}'", GetFieldValueSql(condition.EInvoiceNumber));
            }
            if (!string.IsNullOrEmpty(condition.LicensePlate))
            {
                strWhere += string.Format(" AND a.LicensePlate = '{0}'", GetFieldValueSql(condition.LicensePlate));
            }
            if (!DateUtil.IsEmpty(condition.OpenTimeStart))
            {
                strWhere += string.Format(" AND a.CreateTime>={0}", GetFieldValueSql(condition.OpenTimeStart));
            }
            if (!DateUtil.IsEmpty(condition.OpenTimeEnd))
            {
                strWhere += string.Format(" AND a.CreateTime<{0}", GetFieldValueSql(condition.OpenTimeEnd));
            }
            if (condition.Status != -1)
            {
                strWhere += string.Format(" AND a.Status = {0}", condition.Status.ToString("D"));
            }
            return strWhere;
        }

        /// <summary>
        /// Maps Pay_RedEInvoice rows. Every column is null-checked, so NULLs leave model defaults
        /// in place and string columns stay null instead of becoming empty.
        /// </summary>
        private class RedInvoiceDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                RedEInvoiceModel model = new RedEInvoiceModel();
                if (DBNull.Value != row["AutoId"])
                {
                    model.AutoID = Convert.ToInt64(row["AutoId"]);
                }
                if (DBNull.Value != row["AreaId"])
                {
                    model.AreaId = Convert.ToInt32(row["AreaId"]);
                }
                if (DBNull.Value != row["EInvoiceID"])
                {
                    model.EInvoiceID = Convert.ToInt64(row["EInvoiceID"]);
                }
                if (DBNull.Value != row["Status"])
                {
                    model.Status = Convert.ToInt32(row["Status"]);
                }
                if (DBNull.Value != row["BillNo"])
                {
                    model.BillNo = Convert.ToString(row["BillNo"]);
                }
                if (DBNull.Value != row["BillUuid"])
                {
                    model.BillUuid = Convert.ToString(row["BillUuid"]);
                }
                if (DBNull.Value != row["BillId"])
                {
                    model.BillId = Convert.ToString(row["BillId"]);
                }
                if (DBNull.Value != row["CreateTime"])
                {
                    model.CreateTime = Convert.ToDateTime(row["CreateTime"]);
                }
                if (DBNull.Value != row["UpdateTime"])
                {
                    model.UpdateTime = Convert.ToDateTime(row["UpdateTime"]);
                }
                if (DBNull.Value != row["EInvoiceCode"])
                {
                    model.EInvoiceCode = Convert.ToString(row["EInvoiceCode"]);
                }
                if (DBNull.Value != row["EInvoiceNumber"])
                {
                    model.EInvoiceNumber = Convert.ToString(row["EInvoiceNumber"]);
                }
                if (DBNull.Value != row["LicensePlate"])
                {
                    model.LicensePlate = Convert.ToString(row["LicensePlate"]);
                }
                // Both OpenTime fields are set to the current time on every mapped row, regardless
                // of the row's data.
                model.OpenTimeEnd = DateTime.Now;
                model.OpenTimeStart = DateTime.Now;
                return model;
            }
        }
    }
}
