/*
 * Reads and writes site rows in SQL Server behind the IPub_Site contract through DbHelperMSSQL,
 * almost wholly by stored procedures. Each method fills a new SqlParameter array, runs one
 * procedure and maps the reply to a bool, a new ID, an entity or a list. Rows become
 * PELVOTO.Entity.Pub_Site objects through its data reader constructor or its static GetList over a
 * DataTable. Nothing is stored between calls. Exists sends inline SQL that counts rows sharing a
 * site name.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PELVOTO.Interface;
using TordeNia.CardSystem.Function;
using System.Collections.Generic;
namespace PELVOTO.DAL
{
	/// <summary>
	/// 数据访问类:Pub_Site
	/// </summary>
	public class Pub_Site:IPub_Site
	{
        /// <summary>
        /// SiteID defaults to 0, so a call with only a name checks every row.
        /// </summary>
        public bool Exists(string SiteName,int SiteID=0)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_Site");
            strSql.Append(" where ");
            strSql.Append(" SiteName = @SiteName  ");
            // A positive ID leaves that site out of the count: with "North" stored only on ID 3,
            // Exists("North", 3) is false and Exists("North") is true.
            if (SiteID > 0)
            {
                strSql.Append(" and SiteID<>" + SiteID.ToString());
            }
            SqlParameter[] parameters = {
					new SqlParameter("@SiteName", SqlDbType.VarChar,20)			};
            parameters[0].Value = SiteName;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PELVOTO.Entity.Pub_Site model)
        {
            int reslut = 0;
            // Add and Update declare the same list in the same order, and the assignments below
            // rely on these index positions.
            SqlParameter[] parameters = {
					new SqlParameter("@SiteID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@SiteName", SqlDbType.VarChar,20),
					new SqlParameter("@SiteTypeID", SqlDbType.SmallInt,2),
					new SqlParameter("@Background", SqlDbType.Image),
					new SqlParameter("@PSiteID", SqlDbType.SmallInt,2),
					new SqlParameter("@Address", SqlDbType.VarChar,50),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime)};
            // @SiteID has no value set and is marked Output; the procedure writes the new site's
            // ID into it, and the remaining ten parameters come from the model.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.LMOperID;
            parameters[2].Value = model.LMDateTime;
            parameters[3].Value = model.SiteName;
            parameters[4].Value = model.SiteTypeID;
            parameters[5].Value = model.Background;
            parameters[6].Value = model.PSiteID;
            parameters[7].Value = model.Address;
            parameters[8].Value = model.Remark;
            parameters[9].Value = model.COperID;
            parameters[10].Value = model.CDateTime;

            DbHelperMSSQL.RunProcedure("Pub_Site_ADD", parameters, out reslut);
            // Returns the ID read from the output parameter after the call; reslut is not used.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Pub_Site model)
        {
            int reslut = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@SiteID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@SiteName", SqlDbType.VarChar,20),
					new SqlParameter("@SiteTypeID", SqlDbType.SmallInt,2),
					new SqlParameter("@Background", SqlDbType.Image),
					new SqlParameter("@PSiteID", SqlDbType.SmallInt,2),
					new SqlParameter("@Address", SqlDbType.VarChar,50),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime)};
            // Unlike Add, the ID is an input here, so it picks which row Pub_Site_Update changes.
            parameters[0].Value = model.SiteID;
            parameters[1].Value = model.LMOperID;
            parameters[2].Value = model.LMDateTime;
            parameters[3].Value = model.SiteName;
            parameters[4].Value = model.SiteTypeID;
            parameters[5].Value = model.Background;
            parameters[6].Value = model.PSiteID;
            parameters[7].Value = model.Address;
            parameters[8].Value = model.Remark;
            parameters[9].Value = model.COperID;
            parameters[10].Value = model.CDateTime;

            DbHelperMSSQL.RunProcedure("Pub_Site_Update", parameters, out reslut);
            // True only when the out value from RunProcedure is above zero; zero gives false.
            if (reslut > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int SiteID)
        {
            int reslut = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@SiteID", SqlDbType.SmallInt)			};
            parameters[0].Value = SiteID;
            // Delete reports success on the same rule as Update: an out value above zero.
            DbHelperMSSQL.RunProcedure("Pub_Site_Delete", parameters, out reslut);
            if (reslut > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Pub_Site GetModel(int SiteID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@SiteID", SqlDbType.SmallInt)			};
            parameters[0].Value = SiteID;

            // The first row is turned into an entity and returned from inside the using block,
            // which still disposes the reader; no row gives null.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Pub_Site_GetModel", parameters))
            {
                if (dataReader.Read())
                {
                    return new PELVOTO.Entity.Pub_Site(dataReader);
                }
            }
            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Pub_Site> GetList()
        {
            SqlParameter[] parameters = new SqlParameter[] {
            };
            IList<PELVOTO.Entity.Pub_Site> list = new List<PELVOTO.Entity.Pub_Site>();

            // Every row the procedure returns becomes one entity; no rows gives an empty list.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Pub_Site_GetList", parameters))
            {
                while (dataReader.Read())
                {
                    list.Add(new PELVOTO.Entity.Pub_Site(dataReader));
                }
            }
            return list;
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public IList<PELVOTO.Entity.Pub_Site> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // An empty or whitespace filter becomes an always-true clause, so a supplied filter
            // must also start with "where".
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = new SqlParameter[] {
				  new SqlParameter("@PageSize", SqlDbType.Int,4),
                new SqlParameter("@PageIndex", SqlDbType.Int,4),
                new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
                  new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
                new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
                new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
                new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
            };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Table name, "*" and key column SiteID are fixed here and passed to the shared
            // Pageation procedure.
            parameters[3].Value = "Pub_Site";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "SiteID";
            // The first returned table holds the page of rows; the second holds the total count in
            // its first cell.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Pub_Site> list = new List<PELVOTO.Entity.Pub_Site>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = PELVOTO.Entity.Pub_Site.GetList(ds.Tables[0]);
                }
                // RecordCount changes only when a DataSet comes back, and it is read even when the
                // first table is null.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        #endregion  BasicMethod
    }
}
