/*
 * Stores and reads grant groups in the Acss_CounsGrantM table for IAcss_CounsGrantM. An inline
 * count query detects name clashes, and each add, update, delete or single read calls one stored
 * procedure. The shared Pageation procedure serves paged lists. CopyAcssGrantM runs the
 * Accs_GrantM_Copy procedure for a given AutoID and operator. Each method builds its own
 * parameters, so no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using ALROREN.AM.Interface;
using ALROREN.AM.Entity;
namespace ALROREN.AM.DAL
{
	/// <summary>
	/// 数据访问类:Acss_CounsGrantM
	/// </summary>
	public class Acss_CounsGrantM:IAcss_CounsGrantM
	{
		#region  BasicMethod

		/// <summary>
		/// 是否存在该权限
		/// </summary>
        /// <param name="grantName"></param>
        /// <returns></returns>
        public bool Exists(string grantName, int autoID)
		{
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_CounsGrantM");
            strSql.Append(" where ");
            // Only GrantName is compared, so two grants clash solely on their name.
            strSql.Append(" GrantName = @GrantName  ");
            // A positive autoID leaves out that row, letting an existing grant be saved under its
            // own name; for example, autoID 3 appends " and AutoID<>3". Pass 0 when checking a new
            // grant.
            if (autoID > 0)
            {
                strSql.Append(" and AutoID<>" + autoID);
            }
			// The 20-character width matches @GrantName in Add and Update.
			SqlParameter[] parameters = {
					new SqlParameter("@GrantName", SqlDbType.VarChar,20)			};
			parameters[0].Value = grantName;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ALROREN.AM.Entity.Acss_CounsGrantM model)
		{
            int affectRowCount = 0;
			// Values below are assigned by position, so index 0 is @AutoID and index 8 is
			// @CtrlSerial; adding a parameter means shifting every later index.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@GrantName", SqlDbType.VarChar,20),
					new SqlParameter("@IsDeleted", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@CtrlSerial", SqlDbType.SmallInt,2)};
            // @AutoID receives the new key from Acss_CounsGrantM_ADD and gets no input value.
            parameters[0].Direction = ParameterDirection.Output;
			
			parameters[1].Value = model.GrantName;
			parameters[2].Value = model.IsDeleted;
			parameters[3].Value = model.Remark;
			parameters[4].Value = model.COperID;
			parameters[5].Value = model.CDateTime;
			parameters[6].Value = model.LMOperID;
			parameters[7].Value = model.LMDateTime;
			parameters[8].Value = model.CtrlSerial;

            DbHelperMSSQL.RunProcedure(  "Acss_CounsGrantM_ADD", parameters,out affectRowCount);
            // If the procedure leaves the output unset, this conversion throws rather than
            // returning a key.
            return Convert.ToInt32(  parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AM.Entity.Acss_CounsGrantM model)
		{
            int affectRowCount = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@GrantName", SqlDbType.VarChar,20),
					new SqlParameter("@IsDeleted", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@CtrlSerial", SqlDbType.SmallInt,2)};
			// @AutoID is an input here and picks the row to overwrite; every other column,
			// IsDeleted included, is written from the model.
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.GrantName;
			parameters[2].Value = model.IsDeleted;
			parameters[3].Value = model.Remark;
			parameters[4].Value = model.COperID;
			parameters[5].Value = model.CDateTime;
			parameters[6].Value = model.LMOperID;
			parameters[7].Value = model.LMDateTime;
			parameters[8].Value = model.CtrlSerial;

            DbHelperMSSQL.RunProcedure("Acss_CounsGrantM_Update", parameters, out affectRowCount);
            // Success means the procedure reported a positive affected count; a key with no row
            // gives false.
            if (affectRowCount > 0)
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
		public bool Delete(int AutoID)
		{
            int affectRowCount = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			// A key with no matching row gives false, not an exception.
			parameters[0].Value = AutoID;
            DbHelperMSSQL.RunProcedure("Acss_CounsGrantM_Delete", parameters, out affectRowCount);
            if (affectRowCount > 0)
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
		public ALROREN.AM.Entity.Acss_CounsGrantM GetModel(int AutoID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

            // Only the first row is read, and null means no grant has this key; the reader is
            // disposed even on the early return.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Acss_CounsGrantM_GetModel", parameters))
            {
                if (dataReader.Read())
                {
                    return new ALROREN.AM.Entity.Acss_CounsGrantM(dataReader);
                }
            }
            return null;
		}

        /// <summary>
        /// 批量复制权限
        /// </summary>
        /// <param name="AutoID"></param>
        /// <returns></returns>
        public bool CopyAcssGrantM(int AutoID, int COperID)
        {
            // resultCode holds the count the copy procedure reports through the out argument. Any
            // positive value counts as success, so a copy that touches no rows returns false.
            int resultCode = 0;
            SqlParameter[] parameter = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
                    new SqlParameter("@COperID", SqlDbType.SmallInt,2)
                                       };
            parameter[0].Value = AutoID;
            // COperID travels as SmallInt, so it must fit in -32768 to 32767.
            parameter[1].Value = COperID;

            DbHelperMSSQL.RunProcedure("Accs_GrantM_Copy", parameter, out resultCode);

            if (resultCode > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_CounsGrantM> GetList()
        {
            // The list procedure takes no parameters, and an empty result gives an empty list.
            SqlParameter[] parameter=  {};

            IList<ALROREN.AM.Entity.Acss_CounsGrantM> dataList = new List<ALROREN.AM.Entity.Acss_CounsGrantM>();
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Acss_CounsGrantM_GetList",parameter))
            {
                while (dataReader.Read())
                {
                    dataList.Add(new ALROREN.AM.Entity.Acss_CounsGrantM(dataReader));
                }
            }
            return dataList;
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_CounsGrantM> GetList(int PageSize, int PageIndex, string Where,string OrderBy, ref int RecordCount)
        {
            // A blank filter becomes the always-true " where 2>1 ", so Pageation always gets a
            // condition that includes its own "where".
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameter = { 
                                   new SqlParameter("@PageSize", SqlDbType.Int,4),
                                   new SqlParameter("@PageIndex", SqlDbType.Int,4),
					               new SqlParameter("@Condition", SqlDbType.VarChar,8000),
                                   new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                                   new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
                                   new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                                   new SqlParameter("@TableID", SqlDbType.VarChar,8000)
                                   };
            // The table name and the AutoID key column are fixed here; only page size, index,
            // filter and order come from the caller.
            parameter[0].Value = PageSize;
            parameter[1].Value = PageIndex;
            parameter[2].Value = Where;
            parameter[3].Value = "Acss_CounsGrantM";
            parameter[4].Value = "*";
            parameter[5].Value = OrderBy;
            parameter[6].Value = "AutoID";

            // Page rows are read from table 0, and the total count from the first cell of table 1.
            DataSet ds=DbHelperMSSQL.RunProcedure("Pageation",parameter,"ds");

            IList<ALROREN.AM.Entity.Acss_CounsGrantM> dataList = new List<ALROREN.AM.Entity.Acss_CounsGrantM>();

            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                   dataList = ALROREN.AM.Entity.Acss_CounsGrantM.GetList(ds.Tables[0]);
                }
                // RecordCount stays unchanged when no DataSet came back.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return dataList;
        }
        #endregion  BasicMethod
	}
}
