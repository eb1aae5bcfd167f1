/*
 * Reads and writes rows of Pub_ExamineCompany on SQL Server through the inherited DBAccessor. Read
 * queries build SQL text from SQL_GET plus a WHERE clause and pass this object as the row
 * processor, so ProcessResultSet turns each DataRow into an ExamineCompanyModel; the lookups
 * return the first model or null. Inserts and full updates go through stored procedures using
 * DBAccessor's shared parameter list, which is created, filled, run and then cleared in that order
 * within one call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Pub.Company
{
    public class ExamineCompanyDaoSqlServer : DaoBase, ExamineCompanyDao, DBResultSetProcessor
    {
        #region SQL语句

        /// <summary>
        /// UnitNumber is not among these columns, so models read here leave it unset even though
        /// the add and update procedures write it.
        /// </summary>
        private const string SQL_GET = @"
                SELECT a.AutoID,a.FullName,a.RoomID,a.AbbrCode,a.ContactPerson
                       ,a.PhoneNo,a.EcoType,a.RegisteredMoney,a.RegisteredCounty,a.LegalRepresentative
                       ,a.CompanyOwner,a.Insway,a.TradeType,a.CompanyLicence,a.OtherID
                  FROM Pub_ExamineCompany a";
        #endregion
        #region 数据结果集处理

        /// <summary>
        /// 结果集处理
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            // Called once for each DataRow returned by DBAccessor.Query, because the queries below
            // pass this object as the processor.
            ExamineCompanyModel model = new ExamineCompanyModel();
            model.AutoID = Convert.ToInt64(row["AutoID"]);
            // Convert.ToString turns a DBNull column into an empty string, so these string fields
            // come back as "" rather than null when the column is NULL.
            model.FullName = Convert.ToString(row["FullName"]);
            model.AbbrCode = Convert.ToString(row["AbbrCode"]);
            // RoomID is converted only when present; a NULL column leaves the model's default
            // value in place.
            if (row["RoomID"] != DBNull.Value)
            {
                model.RoomID = Convert.ToInt32(row["RoomID"]);
            }
            model.ContactPerson = Convert.ToString(row["ContactPerson"]);
            model.PhoneNo = Convert.ToString(row["PhoneNo"]);
            model.EcoType = Convert.ToString(row["EcoType"]);
            model.RegisteredMoney = Convert.ToString(row["RegisteredMoney"]);
            model.RegisteredCounty = Convert.ToString(row["RegisteredCounty"]);
            model.LegalRepresentative = Convert.ToString(row["LegalRepresentative"]);
            model.CompanyOwner = Convert.ToString(row["CompanyOwner"]);
            model.Insway = Convert.ToString(row["Insway"]);
            model.TradeType = Convert.ToString(row["TradeType"]);
            model.CompanyLicence = Convert.ToString(row["CompanyLicence"]);
            model.OtherID = Convert.ToString(row["OtherID"]);
            return model;
        }
        #endregion

        #region 获取场库信息
        /// <summary>
        /// 获取场库信息
        /// </summary>
        /// <param name="companyID">场库ID</param>
        /// <returns>场库详细信息</returns>
        public virtual ExamineCompanyModel GetExamineCompany(long companyID)
        {
            // companyID is a long, so it is formatted straight into the WHERE clause without
            // quotes.
            string sql = string.Format("{0} WHERE a.AutoID={1}", SQL_GET, companyID);
            List<ExamineCompanyModel> list = DBAccessor.Query<ExamineCompanyModel>(sql, this);
            // If several rows share the ID, only the first is returned; with none, the result is
            // null.
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            return null;

        }
        #endregion

        #region 获取场库信息
        /// <summary>
        /// 获取场库信息
        /// </summary>
        /// <param name="otherId">第三方系统【停车场】</param>
        /// <returns>场库详细信息</returns>
        public ExamineCompanyModel GetCompanyBy(string otherId)
        {
            // The value is passed through DBAccessor.GetFieldValueSql and then wrapped in single
            // quotes, since OtherID is compared as text.
            string sql = SQL_GET + string.Format(" WHERE otherId = '{0}' ",
                        DBAccessor.GetFieldValueSql(otherId)
                        );
            List<ExamineCompanyModel> list = DBAccessor.Query<ExamineCompanyModel>(sql, this);
            return (list == null || list.Count == 0) ? null : list[0];
        }
        #endregion
        #region 新增场库信息
        /// <summary>
        /// 新增场库信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns>返回新增场库的关键列ID</returns>
        public int AddCompany(ExamineCompanyModel model)
        {
            // Sixteen slots are created, and each AddParameters call fills one by index, 0 to 15.
            // The indexes and the names must match what Pub_ExamineCompany_ADD expects.
            DBAccessor.CreateParameters(16);
            // Slot 0 is an output parameter that receives the new row's key after the procedure
            // runs.
            DBAccessor.AddParameters(0, "@AutoID", DbType.Int32, ParameterDirection.Output);
            DBAccessor.AddParameters(1, "@FullName", model.FullName);
            DBAccessor.AddParameters(2, "@RoomID", model.RoomID);
            DBAccessor.AddParameters(3, "@AbbrCode", model.AbbrCode);
            DBAccessor.AddParameters(4, "@ContactPerson", model.ContactPerson);
            DBAccessor.AddParameters(5, "@PhoneNo", model.PhoneNo);
            DBAccessor.AddParameters(6, "@EcoType", model.EcoType);
            DBAccessor.AddParameters(7, "@RegisteredMoney", model.RegisteredMoney);
            DBAccessor.AddParameters(8, "@RegisteredCounty", model.RegisteredCounty);
            DBAccessor.AddParameters(9, "@LegalRepresentative", model.LegalRepresentative);
            DBAccessor.AddParameters(10, "@CompanyOwner", model.CompanyOwner);
            DBAccessor.AddParameters(11, "@Insway", model.Insway);
            DBAccessor.AddParameters(12, "@TradeType", model.TradeType);
            DBAccessor.AddParameters(13, "@UnitNumber", model.UnitNumber);
            DBAccessor.AddParameters(14, "@CompanyLicence", model.CompanyLicence);
            DBAccessor.AddParameters(15, "@OtherID", model.OtherID);

            DataSet dataset = DBAccessor.RunProcedure("Pub_ExamineCompany_ADD", DBAccessor.Parameters);
            int companyId = 0;
            // The key is read back from the same parameter collection, so this has to happen
            // before ClearParameters. A DBNull output becomes "" through ToString, TryParse fails,
            // and the method returns 0.
            if (!Int32.TryParse(DBAccessor.Parameters[0].Value.ToString(), out companyId))
            {
                companyId = 0;
            }
            // Clears the shared parameter list so that the next procedure call on DBAccessor
            // starts empty.
            DBAccessor.ClearParameters();
            return companyId;
        }
        #endregion

        #region 根据场库ID和其它第三方系统设备ID

        /// <summary>
        /// 根据场库ID和其它第三方系统设备ID
        /// </summary>
        /// <param name="companyID">场库ID</param>
        /// <param name="thirdCompanyID">其它第三方系统设备ID</param>
        /// <returns>被修改的记录数</returns>
        public virtual int UpdateExamineCompany(long companyID, string thirdCompanyID)
        {
            // Only the OtherID column is changed; the row is chosen by AutoID, and the method
            // returns the count that ExecuteNonQuery reports.
            string sql = string.Format("UPDATE Pub_ExamineCompany SET OtherID='{0}' WHERE AutoID={1}",
                    DBAccessor.GetFieldValueSql(thirdCompanyID), companyID);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        #endregion
        #region 更新
        /// <summary>
        /// 更新场库信息
        /// </summary>
        /// <param name="model">场库信息</param>
        /// <returns>更新记录数</returns>
        public int UpdateCompany(ExamineCompanyModel model)
        {
            DBAccessor.CreateParameters(16);
            // Uses the same slot layout as AddCompany, except that slot 0 now carries the existing
            // AutoID as an input to pick the row to update.
            DBAccessor.AddParameters(0, "@AutoID", model.AutoID);
            DBAccessor.AddParameters(1, "@FullName", model.FullName);
            DBAccessor.AddParameters(2, "@RoomID", model.RoomID);
            DBAccessor.AddParameters(3, "@AbbrCode", model.AbbrCode);
            DBAccessor.AddParameters(4, "@ContactPerson", model.ContactPerson);
            DBAccessor.AddParameters(5, "@PhoneNo", model.PhoneNo);
            DBAccessor.AddParameters(6, "@EcoType", model.EcoType);
            DBAccessor.AddParameters(7, "@RegisteredMoney", model.RegisteredMoney);
            DBAccessor.AddParameters(8, "@RegisteredCounty", model.RegisteredCounty);
            DBAccessor.AddParameters(9, "@LegalRepresentative", model.LegalRepresentative);
            DBAccessor.AddParameters(10, "@CompanyOwner", model.CompanyOwner);
            DBAccessor.AddParameters(11, "@Insway", model.Insway);
            DBAccessor.AddParameters(12, "@TradeType", model.TradeType);
            DBAccessor.AddParameters(13, "@UnitNumber", model.UnitNumber);
            DBAccessor.AddParameters(14, "@CompanyLicence", model.CompanyLicence);
            DBAccessor.AddParameters(15, "@OtherID", model.OtherID);

            DataSet dataset = DBAccessor.RunProcedure("Pub_ExamineCompany_Update", DBAccessor.Parameters);
            DBAccessor.ClearParameters();
            // The returned count is fixed at 1; it is not taken from the procedure or from the
            // DataSet.
            return 1;
        }
        #endregion
    }
}
