/*
 * Reads and writes Pub_MonDeviceStructInfo records, each linking an Alias of up to 20 characters
 * to a SiteID, a CID and a PID under an AutoID key. Exists runs an inline count that looks for
 * another record with the same combination, optionally leaving one record out. Add and Update do
 * not call Exists; they pass values straight to stored procedures named after the table. Reads
 * build entities with the entity's IDataReader constructor or its GetList helper, and the paged
 * list uses the shared Pageation procedure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using MELTERIA.Interface;


namespace MELTERIA.DAL
{
    /// <summary>
    /// 数据访问类:Pub_MonDeviceStructInfo
    /// </summary>
    public class Pub_MonDeviceStructInfo:IPub_MonDeviceStructInfo
    {
        #region  BasicMethod
       /// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string Alias,int CID,int AutoID,int SiteID,int PID)
		{
			// True when a row already has the same Alias, CID, SiteID and PID; all four must
			// match.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Pub_MonDeviceStructInfo");
			strSql.Append(" where Alias=@Alias and CID=@CID and SiteID=@SiteID and PID=@PID ");
            // A positive AutoID leaves that row out, so a record being edited is not counted as
            // its own duplicate, while 0 or less checks every row, as for a new record. For AutoID
            // 7 the text gains and AutoID<>7, with the integer written in as text rather than as a
            // parameter.
            if (AutoID > 0)
            {
                strSql.Append(" and AutoID<>"+AutoID.ToString());
            }
			SqlParameter[] parameters = {
					new SqlParameter("@Alias", SqlDbType.VarChar,20),
					new SqlParameter("@CID", SqlDbType.Int,4),
					new SqlParameter("@SiteID", SqlDbType.Int,4),
					new SqlParameter("@PID", SqlDbType.Int,4)			};
			parameters[0].Value = Alias;
			parameters[1].Value = CID;
			parameters[2].Value = SiteID;
			parameters[3].Value = PID;
			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_MonDeviceStructInfo model)
        {
            int iReturn = 0;
            
            SqlParameter[] parameters = {
                    new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@SiteID", SqlDbType.Int,4),
					new SqlParameter("@Alias", SqlDbType.VarChar,20),
					new SqlParameter("@CID", SqlDbType.Int,4),
					new SqlParameter("@PID", SqlDbType.Int,4)};
            // AutoID is an output parameter only, so the procedure supplies the new key and the
            // model's AutoID is not sent.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.SiteID;
            parameters[2].Value = model.Alias;
			parameters[3].Value = model.CID;
			parameters[4].Value = model.PID;

            DbHelperMSSQL.RunProcedure("Pub_MonDeviceStructInfo_ADD", parameters, out iReturn);
            // The new key is read back from the output parameter after the call; iReturn is not
            // used by Add.
            return  Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_MonDeviceStructInfo model)
        {
            int iReturn = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@SiteID", SqlDbType.Int,4),
					new SqlParameter("@Alias", SqlDbType.VarChar,20),
					new SqlParameter("@CID", SqlDbType.Int,4),
					new SqlParameter("@PID", SqlDbType.Int,4)};
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.SiteID;
			parameters[2].Value = model.Alias;
			parameters[3].Value = model.CID;
			parameters[4].Value = model.PID;

            DbHelperMSSQL.RunProcedure("Pub_MonDeviceStructInfo_Update", parameters, out iReturn);
            // True only when the integer returned through iReturn is above zero.
            if (iReturn > 0)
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
		public bool Delete(int AutoID )
		{
            int iReturn = 0;	

			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

            DbHelperMSSQL.RunProcedure("Pub_MonDeviceStructInfo_Delete", parameters, out iReturn);
            // A positive value through iReturn is reported as a successful delete, anything else
            // as false.
            if (iReturn > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
		}
		/// <summary>
		/// 获得数据实体
		/// </summary>
		public MELTERIA.Entity.Pub_MonDeviceStructInfo GetModel(int AutoID)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

            // Only the first row becomes an entity, and the reader is disposed on both paths; no
            // row gives null.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_MonDeviceStructInfo_GetModel", parameters))
            {
                if (dr.Read())
                {
                    return new MELTERIA.Entity.Pub_MonDeviceStructInfo(dr);
                }
            }
            return null;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList< MELTERIA.Entity.Pub_MonDeviceStructInfo> GetList()
		{
			SqlParameter[] parameters = { };

            IList<MELTERIA.Entity.Pub_MonDeviceStructInfo> models =new List<MELTERIA.Entity.Pub_MonDeviceStructInfo>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_MonDeviceStructInfo_GetList", parameters))
            {
                while (dr.Read())
                {
                    // Each row becomes one entity, so no rows gives an empty list rather than
                    // null.
                    models.Add( new MELTERIA.Entity.Pub_MonDeviceStructInfo(dr));
                }
            }
            return models;
		}

		/// <summary>
		/// 根据条件格式返回相应的列表(支持字段少的表,需要关联字段多的表怎关联一次,这样效率高)
		/// </summary>
		/// <param name="PageSize">每页显示行数</param>
		/// <param name="PageIndex">当前页</param>
		/// <param name="Where">条件</param>
		/// <param name="OrderBy">排序</param>
		/// <param name="RecordCount">返回总行数</param>
		/// <returns></returns>
		public IList<MELTERIA.Entity.Pub_MonDeviceStructInfo> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{
			// A blank filter becomes the always-true where 2>1, because Pageation receives the
			// Where text as given.
			if(string.IsNullOrWhiteSpace(Where))Where=" where 2>1 ";
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Pageation gets the table name, all columns and AutoID as the key column, and the
            // caller's OrderBy goes in unchanged.
            parameters[3].Value = "Pub_MonDeviceStructInfo";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation",parameters,"ds");
            IList<MELTERIA.Entity.Pub_MonDeviceStructInfo> models = new List<MELTERIA.Entity.Pub_MonDeviceStructInfo>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    models = MELTERIA.Entity.Pub_MonDeviceStructInfo.GetList(ds.Tables[0]);
                }
                // The total row count is read from the first cell of the second result table, only
                // when a DataSet came back; otherwise RecordCount keeps the caller's value.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return models;
		}

       #endregion  BasicMethod

    }
}
