/*
 * Reads and writes rows of the Acss_IORecord table, mostly through stored procedures named
 * Acss_IORecord_* that DbHelperMSSQL runs with a SqlParameter array built fresh in each method.
 * Add and the door check read their answer back from an output parameter at index 0. Update and
 * Delete judge success from the out value iResult that RunProcedure fills. Single and full-list
 * reads turn each data reader row into an entity through the entity's reader constructor. The
 * paged read hands table name, key column and filter to a shared Pageation procedure and reads two
 * result tables; no state lives in the class, so every call stands alone.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using MELTERIA.Entity;
using MELTERIA.Interface;
namespace MELTERIA.DAL
{
    /// <summary>
    /// 数据访问类:Acss_IORecord
    /// </summary>
    public class Acss_IORecord :IAcss_IORecord
    {
        #region BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            // Builds a parameterised count query on AutoID; the method takes no arguments, so the
            // value bound below is the fixed number 0, and DbHelperMSSQL.Exists turns the result
            // into a bool.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_IORecord");
            strSql.Append(" where AutoID=@AutoID ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = 0;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 根据 ControllerNo,DoorNo 判断是否重复
        /// </summary>
        public bool CheckSameDoor(string ControllerNo,int DoorNo)
        {
            int iResult=0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt),
                    new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
                    new SqlParameter("@DoorNo", SqlDbType.SmallInt,2) };
            // @AutoID is output-only here: nothing is sent in it, and after the call the method
            // reads whatever the procedure wrote into it as its answer.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = ControllerNo; 
            parameters[2].Value = DoorNo;

            DbHelperMSSQL.RunProcedure("Acss_IORecord_CheckSameDoor", parameters, out iResult);
            try
            {
                // Any positive output means a row with the same ControllerNo and DoorNo was found.
                // A DBNull output prints as an empty string, and a null one has no ToString, so
                // both make this line throw; the catch turns either case into false.
                return Convert.ToInt32(parameters[0].Value.ToString()) > 0 ? true : false;
            }
            catch (Exception)
            { }
            return false;
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(MELTERIA.Entity.Acss_IORecord model)
        {
            int iResult = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8)
					,new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)
					,new SqlParameter("@DoorNo", SqlDbType.SmallInt,2)
					,new SqlParameter("@CardID", SqlDbType.VarChar,16)
					,new SqlParameter("@CardMaterial", SqlDbType.SmallInt,2)
					,new SqlParameter("@IODateTime", SqlDbType.DateTime)
					,new SqlParameter("@OpenMode", SqlDbType.SmallInt,2)
					,new SqlParameter("@CollectDateTime", SqlDbType.DateTime)
					,new SqlParameter("@OperID", SqlDbType.SmallInt,2)};

            // The new key comes back through this output slot, so its value is never set; values
            // are assigned by index, so the array order must stay aligned with the parameter names
            // above.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.ControllerNo;
            parameters[2].Value = model.DoorNo;
            parameters[3].Value = model.CardID;
            parameters[4].Value = model.CardMaterial;
            parameters[5].Value = model.IODateTime;
            parameters[6].Value = model.OpenMode;
            parameters[7].Value = model.CollectDateTime;
            parameters[8].Value = model.OperID;
            DbHelperMSSQL.RunProcedure("Acss_IORecord_ADD", parameters, out iResult);
            // Reads the key that Acss_IORecord_ADD wrote into the output slot, which is only
            // available once the call has returned.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Acss_IORecord model)
        {
            int iResult = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8)
					,new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)
					,new SqlParameter("@DoorNo", SqlDbType.SmallInt,2)
					,new SqlParameter("@CardID", SqlDbType.VarChar,16)
					,new SqlParameter("@CardMaterial", SqlDbType.SmallInt,2)
					,new SqlParameter("@IODateTime", SqlDbType.DateTime)
					,new SqlParameter("@OpenMode", SqlDbType.SmallInt,2)
					,new SqlParameter("@CollectDateTime", SqlDbType.DateTime)
					,new SqlParameter("@OperID", SqlDbType.SmallInt,2)};

            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.ControllerNo;
            parameters[2].Value = model.DoorNo;
            parameters[3].Value = model.CardID;
            parameters[4].Value = model.CardMaterial;
            parameters[5].Value = model.IODateTime;
            parameters[6].Value = model.OpenMode;
            parameters[7].Value = model.CollectDateTime;
            parameters[8].Value = model.OperID;

            DbHelperMSSQL.RunProcedure("Acss_IORecord_Update", parameters, out iResult);
            // Success rests only on the out count from RunProcedure: greater than zero gives true,
            // zero or less gives false.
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
        /// 删除一条数据
        /// </summary>
        public bool Delete(long AutoID)
        {

            int iResult = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = AutoID;

            // As in Update, only a positive iResult counts as a deletion.
            DbHelperMSSQL.RunProcedure("Acss_IORecord_Delete", parameters, out iResult);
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
        public MELTERIA.Entity.Acss_IORecord GetModel(long AutoID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = AutoID;
            // The using block disposes the reader even on the early return inside it. Only the
            // first row becomes an entity, and an empty result falls through to null.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_IORecord_GetModel", parameters))
            {
                if (dr.Read())
                {
                    return new MELTERIA.Entity.Acss_IORecord(dr);
                }
            }
            return null;
        }
         
        /// <summary>
        /// 得到对象实体列表
        /// </summary>
        /// <returns>IList</returns>
        public IList<MELTERIA.Entity.Acss_IORecord> GetList()
        {
            // An empty array still fits RunProcedure's signature, so the procedure is called with
            // no filter and every row it returns is added.
            SqlParameter[] parameters = { };

            IList<MELTERIA.Entity.Acss_IORecord> ls = new List<MELTERIA.Entity.Acss_IORecord>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_IORecord_GetList", parameters))
            {
                while (dr.Read())
                {
                    ls.Add(new MELTERIA.Entity.Acss_IORecord(dr));
                }
            }
            return ls;
        }
        
        /// <summary>
        /// 得到一个对象实体列表
        /// </summary>
        /// <returns>IList</returns>
        public IList<MELTERIA.Entity.Acss_IORecord> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank or whitespace filter becomes " where 2>1 ", a condition true for every row,
            // so Pageation always receives a where clause. A non-blank Where is passed on as raw
            // SQL text and must carry its own "where".
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
					new SqlParameter("@TableID", SqlDbType.VarChar, 8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // TheTable, SelectField and TableID tell the shared Pageation procedure to page
            // through all columns of Acss_IORecord, keyed on AutoID.
            parameters[3].Value = "Acss_IORecord";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;//排序
            parameters[6].Value = "AutoID";
             
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<MELTERIA.Entity.Acss_IORecord> items = new List<MELTERIA.Entity.Acss_IORecord>();
            if (ds != null)
            {
                if (ds.Tables[0]!=null)
                {
                    items = MELTERIA.Entity.Acss_IORecord.GetList(ds.Tables[0]);
                }
                // The second result table holds the total match count in its first cell, written
                // back through ref. When ds is null, RecordCount keeps the caller's value and an
                // empty list is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return items;

        }

        #endregion  BasicMethod
    }
}
