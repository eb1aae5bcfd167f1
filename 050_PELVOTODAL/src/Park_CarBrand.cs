/*
 * Reads and writes car brand records in the Park_CarBrand table, mostly by handing typed
 * SqlParameter arrays to stored procedures through DbHelperMSSQL and turning the rows that come
 * back into PELVOTO.Entity.Park_CarBrand objects. Exists builds its count query inline, while Add,
 * Update and Delete each call one procedure. The reads either wrap a data reader or page through
 * the shared Pageation procedure. The class holds no state, so its methods can be called in any
 * order, and a caller can call Exists before Add or Update to keep brand names unique.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using PELVOTO.Entity;
using PELVOTO.Interface;
using TordeNia.CardSystem.Function;

namespace PELVOTO.DAL
{
    /// <summary>
    /// 数据访问类:Park_CarBrand
    /// </summary>
    public class Park_CarBrand:IPark_CarBrand
    {
        #region  BasicMethod


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string BrandName,int BrandID)
        {
            // Counts rows whose BrandName matches. A positive BrandID also leaves that row out, so
            // Exists("X", 5) looks only at other brands and lets brand 5 keep its own name on
            // update. A BrandID of 0 or less checks every row, as for a new brand.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(1) from Park_CarBrand");
            strSql.Append(" where ");
            strSql.Append(" (BrandName = @BrandName )");
            if (BrandID > 0)
            {
                strSql.Append(" and BrandID<>" + BrandID.ToString());
            }
            // The name is sent as a VarChar of size 20, the same size Add and Update use for
            // @BrandName.
            SqlParameter[] parameters = {
					new SqlParameter("@BrandName", SqlDbType.VarChar,20)};
            parameters[0].Value =BrandName;

            return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
        }
       

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PELVOTO.Entity.Park_CarBrand model)
        {
            int result=0;
            SqlParameter[] parameters = {
					new SqlParameter("@BrandID", SqlDbType.SmallInt,2),
					new SqlParameter("@BrandName", SqlDbType.VarChar,20),
					new SqlParameter("@Description", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // @BrandID is an output parameter and gets no value here, because the procedure
            // supplies the new key.
            parameters[0].Direction = ParameterDirection.Output;

            parameters[1].Value = model.BrandName;
            parameters[2].Value = model.Description;
            parameters[3].Value = model.COperID;
            parameters[4].Value = model.CDateTime;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;


            // The ref result is filled by the helper but is not used by Add.
            DbHelperMSSQL.RunProcedure("Park_CarBrand_ADD", parameters, ref result);

            // The new BrandID is read back from parameter 0 and converted to int through its
            // string form.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Park_CarBrand model)
        {
            int result=0;
            // Sends the same seven parameters as Add, but here @BrandID is an input that names the
            // row to change.
            SqlParameter[] parameters = {
					new SqlParameter("@BrandID", SqlDbType.SmallInt,2),
					new SqlParameter("@BrandName", SqlDbType.VarChar,20),
					new SqlParameter("@Description", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.BrandID;
            parameters[1].Value = model.BrandName;
            parameters[2].Value = model.Description;
            parameters[3].Value = model.COperID;
            parameters[4].Value = model.CDateTime;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Park_CarBrand_Update", parameters, ref result);
            // Success is reported only when RunProcedure sets result above zero, so a missing
            // BrandID gives false.
            if (result > 0)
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
        public bool Delete(int BrandID)
        {

            int result=0;
            SqlParameter[] parameters = {
					new SqlParameter("@BrandID", SqlDbType.SmallInt)			};
            parameters[0].Value = BrandID;

            // As with Update, true comes back only when the helper reports a result above zero.
            DbHelperMSSQL.RunProcedure("Park_CarBrand_Delete", parameters, ref result);
            if (result > 0)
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
        public PELVOTO.Entity.Park_CarBrand GetModel(int BrandID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@BrandID", SqlDbType.SmallInt)			};
            parameters[0].Value = BrandID;

            // Only the first row the procedure returns is used, and the entity constructor reads
            // its fields from the reader. An empty result falls through to null.
            using (IDataReader reader = DbHelperMSSQL.RunProcedure("Park_CarBrand_GetModel", parameters))
            {
                if (reader.Read())
                {
                    return new PELVOTO.Entity.Park_CarBrand(reader);
                }
            }
            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_CarBrand> GetList()
        {
            // The list procedure takes no parameters. Every returned row becomes an entity, and no
            // rows gives an empty list, never null.
            SqlParameter[] parameters = { };
            IList<PELVOTO.Entity.Park_CarBrand> iList = new List<PELVOTO.Entity.Park_CarBrand>();
            using (IDataReader idr = DbHelperMSSQL.RunProcedure("Park_CarBrand_GetList", parameters))
            {
                while (idr.Read())
                {
                    iList.Add(new PELVOTO.Entity.Park_CarBrand(idr));
                }
            }
            return iList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_CarBrand> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank condition becomes an always-true where clause, so Pageation always receives
            // a condition. A caller's Where must therefore include its own where keyword.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters ={
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
                    new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)
                    };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Table, select list and key column are fixed, so the page covers every column of
            // Park_CarBrand, with BrandID as the key column.
            parameters[3].Value = "Park_CarBrand";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "BrandID";


            // The code expects two result tables: the requested page of rows first, then the total
            // matching count in the first cell of the second table.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Park_CarBrand> categoryList = new List<PELVOTO.Entity.Park_CarBrand>();

            // When no DataSet comes back, an empty list is returned and RecordCount keeps the
            // value the caller passed in.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    categoryList = PELVOTO.Entity.Park_CarBrand.GetList(ds.Tables[0]);
                }

                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return categoryList;
        }


        #endregion  BasicMethod
    }
}
