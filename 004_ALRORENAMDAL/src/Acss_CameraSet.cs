/*
 * Reads and writes camera settings rows in the Acss_CameraSet table for IAcss_CameraSet. Exists
 * runs an inline count query. Add, Update, Delete and both GetModel overloads each call one named
 * stored procedure through DbHelperMSSQL, using typed SqlParameter arrays. Single-row reads and
 * the full list build entity objects straight from an IDataReader. The paged list hands a filter
 * and sort to the shared Pageation procedure and converts its first result table. No state is kept
 * between calls, so the methods can be called in any order.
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
    /// 数据访问类:Acss_CameraSet
    /// </summary>
    public class Acss_CameraSet : IAcss_CameraSet
    {

        #region  BasicMethod

        /// <summary>
        /// 是否存在同名或同IP的摄像机
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="IP"></param>
        /// <param name="AutoID"></param>
        /// <returns></returns>
        public bool Exists(string Name, string IP, int AutoID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_CameraSet");
            strSql.Append(" where ");
            // A camera clashes when either its name or its IP is already in use; the parentheses
            // keep the AutoID exclusion below applying to both alternatives.
            strSql.Append(" (Name = @Name or  ");
            strSql.Append(" IP = @IP)  ");
            // A positive AutoID leaves out the row being edited, so a camera saved under its own
            // name or IP does not clash with itself; for example, AutoID 7 appends " and
            // AutoID<>7". Zero or a negative value checks every row, which is the case for a new
            // camera.
            if (AutoID > 0)
            {
                strSql.Append(" and AutoID<>" + AutoID);
            }
            // Name and IP travel as parameters in array order, so index 0 must stay @Name and
            // index 1 @IP.
            SqlParameter[] parameters = {
					new SqlParameter("@Name", SqlDbType.VarChar,20),new SqlParameter("@IP", SqlDbType.VarChar,20)};
            parameters[0].Value = Name;
            parameters[1].Value = IP;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(ALROREN.AM.Entity.Acss_CameraSet model)
        {
            int affectRowCount = 0;
            // Values below are assigned by position, so index 0 is @AutoID and index 11 is
            // @COperID; inserting a parameter means shifting every later index.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@No", SqlDbType.VarChar,20),
					new SqlParameter("@Name", SqlDbType.VarChar,50),
					new SqlParameter("@IP", SqlDbType.VarChar,20),
					new SqlParameter("@UserName", SqlDbType.VarChar,20),
					new SqlParameter("@Password", SqlDbType.VarChar,20),
					new SqlParameter("@Port", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2)};
            // @AutoID is output-only and gets no input value; the Acss_CameraSet_ADD procedure
            // writes the new key into it.
            parameters[0].Direction = ParameterDirection.Output;

            parameters[1].Value = model.CDateTime;
            parameters[2].Value = model.LMOperID;
            parameters[3].Value = model.LMDateTime;
            parameters[4].Value = model.No;
            parameters[5].Value = model.Name;
            parameters[6].Value = model.IP;
            parameters[7].Value = model.UserName;
            parameters[8].Value = model.Password;
            parameters[9].Value = model.Port;
            parameters[10].Value = model.Remark;
            parameters[11].Value = model.COperID;

            DbHelperMSSQL.RunProcedure("Acss_CameraSet_ADD", parameters, out affectRowCount);
            // The new key is read back only after the call; if the procedure leaves the output
            // unset, this conversion throws instead of returning a key.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ALROREN.AM.Entity.Acss_CameraSet model)
        {
            int affectRowCount = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@No", SqlDbType.VarChar,20),
					new SqlParameter("@Name", SqlDbType.VarChar,50),
					new SqlParameter("@IP", SqlDbType.VarChar,20),
					new SqlParameter("@UserName", SqlDbType.VarChar,20),
					new SqlParameter("@Password", SqlDbType.VarChar,20),
					new SqlParameter("@Port", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2)};
            // Unlike Add, @AutoID is an input here and selects the row the procedure overwrites
            // with every other model field.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.CDateTime;
            parameters[2].Value = model.LMOperID;
            parameters[3].Value = model.LMDateTime;
            parameters[4].Value = model.No;
            parameters[5].Value = model.Name;
            parameters[6].Value = model.IP;
            parameters[7].Value = model.UserName;
            parameters[8].Value = model.Password;
            parameters[9].Value = model.Port;
            parameters[10].Value = model.Remark;
            parameters[11].Value = model.COperID;

            DbHelperMSSQL.RunProcedure("Acss_CameraSet_Update", parameters, out affectRowCount);
            // Returns true only when the procedure reports at least one affected row, so an AutoID
            // that matches no row gives false rather than an exception.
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
            parameters[0].Value = AutoID;
            // A key with no row gives false, because the reported affected count is then zero.
            DbHelperMSSQL.RunProcedure("Acss_CameraSet_Delete", parameters, out affectRowCount);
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
        public ALROREN.AM.Entity.Acss_CameraSet GetModel(int AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // Only the first row is used, and null means no camera has this key; the using block
            // disposes the reader even on the early return.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Acss_CameraSet_GetModel", parameters))
            {
                if (dataReader.Read())
                {
                    return new ALROREN.AM.Entity.Acss_CameraSet(dataReader);
                }
            }
            return null;
        }

        /// <summary>
        /// Looks a camera up by its No code through a separate procedure instead of by key,
        /// returning null when no row matches.
        /// </summary>
        public ALROREN.AM.Entity.Acss_CameraSet GetModel(string No)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@No", SqlDbType.VarChar,20)			};
            parameters[0].Value = No;

            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Acss_CameraSet_GetModelByNo", parameters))
            {
                if (dataReader.Read())
                {
                    return new ALROREN.AM.Entity.Acss_CameraSet(dataReader);
                }
            }
            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_CameraSet> GetList()
        {
            // The list procedure takes no filter, so an empty parameter array is passed.
            SqlParameter[] parameter = { };

            IList<ALROREN.AM.Entity.Acss_CameraSet> dataList = new List<ALROREN.AM.Entity.Acss_CameraSet>();
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Acss_CameraSet_GetList", parameter))
            {
                // Each row becomes one entity, so an empty result yields an empty list, never
                // null.
                while (dataReader.Read())
                {
                    dataList.Add(new ALROREN.AM.Entity.Acss_CameraSet(dataReader));
                }
            }
            return dataList;
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_CameraSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank filter becomes the always-true " where 2>1 ", so Pageation always receives a
            // condition and every row matches; the default carries its own "where" keyword, so a
            // caller's filter is expected in the same form.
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
            // The values follow the declaration order above. The table name and the AutoID key
            // column are fixed, "*" selects every column, and only page size, page index, filter
            // and order come from the caller.
            parameter[0].Value = PageSize;
            parameter[1].Value = PageIndex;
            parameter[2].Value = Where;
            parameter[3].Value = "Acss_CameraSet";
            parameter[4].Value = "*";
            parameter[5].Value = OrderBy;
            parameter[6].Value = "AutoID";

            // Page rows are read from table 0, and the total row count from the first cell of
            // table 1.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameter, "ds");

            IList<ALROREN.AM.Entity.Acss_CameraSet> dataList = new List<ALROREN.AM.Entity.Acss_CameraSet>();

            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    dataList = ALROREN.AM.Entity.Acss_CameraSet.GetList(ds.Tables[0]);
                }
                // RecordCount is assigned only when a DataSet came back; otherwise the caller's
                // value stays as it was and the list is empty.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return dataList;
        }
        #endregion  BasicMethod
    }
}
