/*
 * Stores and looks up workstation records, mixing inline parameterized SQL with stored procedures
 * called through DbHelperMSSQL. Exists and the PCNo-based GetModel and Delete build SQL text
 * directly, while Add, Update, key-based Delete, key-based GetModel and both GetList overloads go
 * through Pub_PCSet procedures or the shared paging procedure. Add and Update share one
 * fourteen-parameter layout filled by position, with the BigInt AutoID at index 0 as an output on
 * insert and an input on update. The paged GetList reads page rows and a total count from two
 * result tables.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using PELVOTO.Entity;

namespace PELVOTO.DAL
{

    /// <summary>
    /// 数据访问类:Pub_PCSet
    /// </summary>
    public partial class Pub_PCSet : IPub_PCSet
    {
        public Pub_PCSet()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string PCNo, string HostName, string IPAddress,int AutoID=0)
        {
            // Counts rows that clash on any one of PCNo, HostName or IPAddress, so a match on a
            // single field is enough to report that a record exists.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_PCSet");
            strSql.Append(" where ");
            strSql.Append("( PCNo = @PCNo or HostName=@HostName or  IPAddress=@IPAddress )");
            // A positive AutoID leaves that row out, so an edit checks for clashes with other rows
            // only; for AutoID 7 the text gains " and AutoID<>7", while the default 0 checks every
            // row.
            if (AutoID > 0)
            {
                strSql.Append(" and AutoID<>"+AutoID.ToString());

            }
            SqlParameter[] parameters = {
					new SqlParameter("@PCNo", SqlDbType.VarChar,20),
					new SqlParameter("@HostName", SqlDbType.VarChar,30),
					new SqlParameter("@IPAddress", SqlDbType.VarChar,16)
			};
            parameters[0].Value = PCNo;
            parameters[1].Value = HostName;
            parameters[2].Value = IPAddress;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        public Entity.Pub_PCSet GetModel(string PCNo)
        {
            // Looks up by workstation number with inline SQL; the first matching row becomes the
            // entity, later rows are ignored, and no match gives null, with the reader disposed by
            // the using block on both paths.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select *  ");
            strSql.Append("  from Pub_PCSet ");
            strSql.Append(" where PCNo=@PCNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@PCNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = PCNo;

            using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), parameters))
            {
            if (dr.Read())
            {
                return new Entity.Pub_PCSet(dr);
            }
            else
                return null;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(PELVOTO.Entity.Pub_PCSet model)
        {

            int iResult;
            // Values are set by index below, so this order must stay aligned with the assignments;
            // PortNo, Location and GPSCOM are SmallInt and HasGPS is a bit.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@UserID", SqlDbType.BigInt,8),
					new SqlParameter("@PCNo", SqlDbType.VarChar,20),
					new SqlParameter("@HostName", SqlDbType.VarChar,30),
					new SqlParameter("@IPAddress", SqlDbType.VarChar,16),
					new SqlParameter("@PortNo", SqlDbType.SmallInt,2),
					new SqlParameter("@Location", SqlDbType.SmallInt,2),
					new SqlParameter("@HasGPS", SqlDbType.Bit,1),
					new SqlParameter("@GPSCOM", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50)
			};
            // AutoID gets no value and is marked Output so the procedure can return the new key.
            parameters[0].Direction = ParameterDirection.Output;

            parameters[1].Value = model.COperID;
            parameters[2].Value = model.CDateTime;
            parameters[3].Value = model.LMOperID;
            parameters[4].Value = model.LMDateTime;
            parameters[5].Value = model.UserID;
            parameters[6].Value = model.PCNo;
            parameters[7].Value = model.HostName;
            parameters[8].Value = model.IPAddress;
            parameters[9].Value = model.PortNo;
            parameters[10].Value = model.Location;
            parameters[11].Value = model.HasGPS;
            parameters[12].Value = model.GPSCOM;
            parameters[13].Value = model.Remark;
            DbHelperMSSQL.RunProcedure("Pub_PCSet_ADD", parameters, out iResult);
            // The output key is read as text, parsed as Int32 and widened to the long return type;
            // an output of 40 returns 40, and iResult is not consulted.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Pub_PCSet model)
        {

            int iResult;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@UserID", SqlDbType.BigInt,8),
					new SqlParameter("@PCNo", SqlDbType.VarChar,20),
					new SqlParameter("@HostName", SqlDbType.VarChar,30),
					new SqlParameter("@IPAddress", SqlDbType.VarChar,16),
					new SqlParameter("@PortNo", SqlDbType.SmallInt,2),
					new SqlParameter("@Location", SqlDbType.SmallInt,2),
					new SqlParameter("@HasGPS", SqlDbType.Bit,1),
					new SqlParameter("@GPSCOM", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50)
			};
            // AutoID is an input here and identifies the row to update; every other field is sent
            // from the model.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.COperID;
            parameters[2].Value = model.CDateTime;
            parameters[3].Value = model.LMOperID;
            parameters[4].Value = model.LMDateTime;
            parameters[5].Value = model.UserID;
            parameters[6].Value = model.PCNo;
            parameters[7].Value = model.HostName;
            parameters[8].Value = model.IPAddress;
            parameters[9].Value = model.PortNo;
            parameters[10].Value = model.Location;
            parameters[11].Value = model.HasGPS;
            parameters[12].Value = model.GPSCOM;
            parameters[13].Value = model.Remark;

            DbHelperMSSQL.RunProcedure("Pub_PCSet_Update", parameters, out iResult);
            // True only when the count RunProcedure reports through iResult is above zero.
            if (iResult > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(long AutoID)
        {
            int iResult;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)
			};
            // Deletes by key through a procedure; the PCNo overload further down deletes by
            // workstation number with inline SQL instead.
            parameters[0].Value = AutoID;
            DbHelperMSSQL.RunProcedure("Pub_PCSet_Delete", parameters, out iResult);
            if (iResult > 0)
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
        public Entity.Pub_PCSet GetModel(long AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)
			};
            parameters[0].Value = AutoID;
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_PCSet_GetModel", parameters))
            {
                // Only the first row is used; null is returned after the reader is disposed when
                // the procedure yields nothing.
                if (dr.Read())
                    return new Entity.Pub_PCSet(dr);
            }
            return null;

        }



        /// <summary>
        /// 查询一系列对象实体
        /// </summary>
        public IList<PELVOTO.Entity.Pub_PCSet> GetList()
        {
            SqlParameter[] parameters = { };
            IList<Entity.Pub_PCSet> list = new List<Entity.Pub_PCSet>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_PCSet_GetList", parameters))
            {
                // One entity per reader row; an empty result gives an empty list rather than null.
                while (dr.Read())
                    list.Add(new Entity.Pub_PCSet(dr));
            }
            return list;
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="PageSize">页大小</param>
        /// <param name="PageIndex">当前页</param>
        /// <param name="Where">条件</param>
        /// <param name="OrderBy">排序</param>
        /// <param name="RecordCount">记录数</param>
        /// <returns>查询结果</returns>
        public IList<PELVOTO.Entity.Pub_PCSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
         
            // A blank condition becomes an always-true predicate so the paging procedure always
            // gets a condition, and the default carries its own where keyword.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = 
			{
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000),

			};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Pub_PCSet";
            parameters[4].Value = "*";//返回的字段
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            // Page rows are taken from the first table of the returned DataSet and the total count
            // from the second.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<Entity.Pub_PCSet> list = new List<Entity.Pub_PCSet>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = Entity.Pub_PCSet.GetList(ds.Tables[0]);
                }
                // RecordCount is written only when a DataSet came back; otherwise it keeps the
                // caller's value and the list stays empty.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string PCNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Pub_PCSet ");
            strSql.Append(" where PCNo=@PCNo");
            SqlParameter[] parameters = {
					new SqlParameter("@PCNo", SqlDbType.VarChar,20)
			};
            parameters[0].Value = PCNo;
            // ExecuteSql gives the affected-row count; any positive count, including several rows
            // that share one PCNo, returns true.
            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion  BasicMethod
    }
}
