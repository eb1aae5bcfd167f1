/*
 * Reads and updates rows of Pub_ExamineCompany for company records. GetCompanyInfoByCompanyId
 * appends a WHERE clause to the shared SELECT and passes this object to the accessor as the row
 * processor. Each returned DataRow therefore comes back through ProcessResultSet as a
 * CompanyInfoModel. UpdateCompanyInfo writes only the OtherID column of a single row, chosen by
 * AutoID. Any column that ProcessResultSet reads must also appear in SQL_GET's select list.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using System.Data;

namespace tordenia.os.Custom.ZenvoVan2
{
    /// <summary>
    /// Iris访问企业信息DAO
    /// </summary>
    public class ZenvoVanCompanyInfoDaoSqlServer : DaoBase, ZenvoVanCompanyInfoDao, DBResultSetProcessor
    {
        /// <summary>
        /// 查询语句
        /// </summary>
        private const string SQL_GET = @"
                  SELECT a.AutoID,a.FullName,a.RoomID,a.AbbrCode,a.ContactPerson
                       ,a.PhoneNo,a.EcoType,a.RegisteredMoney,a.RegisteredCounty,a.LegalRepresentative
                       ,a.CompanyOwner,a.Insway,a.TradeType,a.CompanyLicence,a.OtherID
                  FROM Pub_ExamineCompany a";

        /// <summary>
        /// 处理查询结果集
        /// </summary>
        /// <param name="row">结果集</param>
        /// <returns>返回企业信息实体对象</returns>
        public object ProcessResultSet(DataRow row)
        {
            // Maps one row to a model. Every column read here must be in SQL_GET's select list, or
            // the DataRow indexer throws.
            CompanyInfoModel company = new CompanyInfoModel();

            // 企业信息，id编号
            company.AutoID = Convert.ToInt32(row["AutoID"]);
            // 房间ID
            if (row["RoomID"] != DBNull.Value)
            {
                // RoomID is set only for non-null values; a NULL column leaves whatever value the
                // model already holds.
                company.RoomID = Convert.ToInt32(row["RoomID"]);
            }
            // 企业名称
            if (row["FullName"] != DBNull.Value)
            {
                company.FullName = Convert.ToString(row["FullName"]);
            }
            else
            {
                // Each nullable text column maps DBNull explicitly to null, not to an empty
                // string.
                company.FullName = null;
            }
            // 企业简称，简记代码
            if (row["AbbrCode"] != DBNull.Value)
            {
                company.AbbrCode = Convert.ToString(row["AbbrCode"]);
            }
            else
            {
                company.AbbrCode = null;
            }
            // 企业联系人
            if (row["ContactPerson"] != DBNull.Value)
            {
                company.ContactPerson = Convert.ToString(row["ContactPerson"]);
            }
            else
            {
                company.ContactPerson = null;
            }
            // 联系电话
            if (row["PhoneNo"] != DBNull.Value)
            {
                company.PhoneNo = Convert.ToString(row["PhoneNo"]);
            }
            else
            {
                company.PhoneNo = null;
            }
            // 企业性质类型
            if (row["EcoType"] != DBNull.Value)
            {
                company.EcoType = Convert.ToString(row["EcoType"]);
            }
            else
            {
                company.EcoType = null;
            }
            // 注册资金
            if (row["RegisteredMoney"] != DBNull.Value)
            {
                company.RegisteredMoney = Convert.ToString(row["RegisteredMoney"]);
            }
            else
            {
                company.RegisteredMoney = null;
            }
            // 注册地
            if (row["RegisteredCounty"] != DBNull.Value)
            {
                company.RegisteredCounty = Convert.ToString(row["RegisteredCounty"]);
            }
            else
            {
                company.RegisteredCounty = null;
            }
            // 法定代表人
            if (row["LegalRepresentative"] != DBNull.Value)
            {
                company.LegalRepresentative = Convert.ToString(row["LegalRepresentative"]);
            }
            else
            {
                company.LegalRepresentative = null;
            }
            // 企业负责人(即实际控制人)
            if (row["CompanyOwner"] != DBNull.Value)
            {
                company.CompanyOwner = Convert.ToString(row["CompanyOwner"]);
            }
            else
            {
                company.CompanyOwner = null;
            }
            // 招商方式
            if (row["Insway"] != DBNull.Value)
            {
                company.Insway = Convert.ToString(row["Insway"]);
            }
            else
            {
                company.Insway = null;
            }
            // 行业类别
            if (row["TradeType"] != DBNull.Value)
            {
                company.TradeType = Convert.ToString(row["TradeType"]);
            }
            else
            {
                company.TradeType = null;
            }
            // 营业执照
            if (row["CompanyLicence"] != DBNull.Value)
            {
                company.CompanyLicence = Convert.ToString(row["CompanyLicence"]);
            }
            else
            {
                company.CompanyLicence = null;
            }

            // 第三方编号
            if (!string.IsNullOrEmpty(row["OtherID"].ToString()))
            {
                // OtherID is tested through ToString, so a NULL column becomes null because DBNull
                // prints as an empty string. A stored empty string also becomes null.
                company.OtherID = Convert.ToString(row["OtherID"]);
            }
            else
            {
                company.OtherID = null;
            }

            return company;
        }


        /// <summary>
        /// 根据企业ID获取企业信息
        /// </summary>
        /// <param name="companyID">企业id</param>
        /// <returns>企业信息</returns>
        public virtual CompanyInfoModel GetCompanyInfoByCompanyId(string companyID)
        {
            long id;
            // A non-numeric ID returns null without touching the database. Only the parsed number
            // is placed into the SQL; for example, "42" gives ... WHERE a.AutoID=42.
            if (!long.TryParse(companyID, out id))
            {
                return null;
            }

            string sql = string.Format("{0} WHERE a.AutoID={1}", SQL_GET, id);

            List<CompanyInfoModel> list = this.DBAccessor.Query<CompanyInfoModel>(sql, this, 0);
            if (list != null && list.Count > 0)
            {
                // Only the first matching row is used; no match, or a null list, gives null.
                return list[0];
            }

            return null;
        }


        /// <summary>
        /// 修改企业信息
        /// </summary>
        /// <param name="companyID">企业ID</param>
        /// <param name="thirdCompanyID">第三方企业ID</param>
        /// <returns>修改成功返回影响行数，发生错误时返回-1</returns>
        public virtual int UpdateCompanyInfo(long companyID, string thirdCompanyID)
        {
            // Single quotes are doubled so the value stays inside the SQL string literal; for
            // example, A'B becomes A''B.
            string safeThirdCompanyID = thirdCompanyID == null ? null : thirdCompanyID.Replace("'", "''");
            // string.Format writes a null ID as an empty string, so the column is set to '', which
            // ProcessResultSet reads back as null.
            string sql = string.Format(@"UPDATE Pub_ExamineCompany SET OtherID='{0}' WHERE AutoID={1}", safeThirdCompanyID, companyID);
            // The accessor's ExecuteNonQuery result is returned unchanged to the caller.
            return this.DBAccessor.ExecuteNonQuery(sql);
        }
    }
}
