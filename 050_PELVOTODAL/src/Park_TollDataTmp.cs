/*
 * Reads and writes toll records in the Park_TollDataTmp table by sending ordered SqlParameter
 * arrays to stored procedures through DbHelperMSSQL. Add and Update fill the same six parameters
 * from an entity, but Add leaves the key for the procedure to supply. Delete and GetModel send the
 * key alone. Rows come back either through a data reader, one entity per row, or through the
 * shared Pageation procedure, whose tables the entity's table-based GetList converts. No state is
 * kept between calls.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using TordeNia.CardSystem.Function;
using PELVOTO.Entity;
using PELVOTO.Interface;
using PELVOTO.Common;

namespace PELVOTO.DAL
{
    /// <summary>
    /// 收费卡数据表。
    /// </summary>
    public class Park_TollDataTmp : IPark_TollDataTmp
    {
        /// <summary>
        /// Returns false unconditionally, without reaching the database.
        /// </summary>
        public bool Exists()
        {
            return false;
        }

        #region  BasicMethod


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long  Add(PELVOTO.Entity.Park_TollDataTmp model)
        {
            int result = 0;
            // Values are assigned by index below, so index 0 must stay the key, and inserting a
            // parameter means shifting every later index.
            SqlParameter[] parameters = {
					new SqlParameter("@TollID", SqlDbType.BigInt,8),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@CardID", SqlDbType.VarChar,20),
					new SqlParameter("@DiscountID", SqlDbType.SmallInt,2),
					new SqlParameter("@TollDateTime", SqlDbType.DateTime),
					new SqlParameter("@TollDevID", SqlDbType.SmallInt,2)
					};
            // The key is not sent; marking it Output lets the procedure write the new TollID into
            // parameters[0], which is what Add returns.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.WorkStationNo;
            parameters[2].Value = model.CardID;
            parameters[3].Value = model.DiscountID;
            parameters[4].Value = model.TollDateTime;
            parameters[5].Value = model.TollDevID;

            DbHelperMSSQL.RunProcedure("Park_TollDataTmp_ADD", parameters, out result);
            // The output value is turned into text and parsed back, e.g. an output of 1024 yields
            // 1024L; the helper's result count is not consulted.
            return Convert.ToInt64(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Park_TollDataTmp model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@TollID", SqlDbType.BigInt,8),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@CardID", SqlDbType.VarChar,20),
					new SqlParameter("@DiscountID", SqlDbType.SmallInt,2),
					new SqlParameter("@TollDateTime", SqlDbType.DateTime),
					new SqlParameter("@TollDevID", SqlDbType.SmallInt,2)};
            // Unlike in Add, the key here is an input that selects the row the procedure changes.
            parameters[0].Value = model.TollID;
            parameters[1].Value = model.WorkStationNo;
            parameters[2].Value = model.CardID;
            parameters[3].Value = model.DiscountID;
            parameters[4].Value = model.TollDateTime;
            parameters[5].Value = model.TollDevID;


            DbHelperMSSQL.RunProcedure("Park_TollDataTmp_Update", parameters, out result);
            // Only a positive count reported by the helper through result means success; zero or a
            // negative value gives false.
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
        public bool Delete(long TollID)
        {
            int result = 0;
            SqlParameter[] parameters ={
					new SqlParameter("@TollID", SqlDbType.BigInt)			};
            parameters[0].Value = TollID;

            DbHelperMSSQL.RunProcedure("Park_TollDataTmp_Delete", parameters, out result);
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
        public PELVOTO.Entity.Park_TollDataTmp  GetModel(long TollID)
        {
            SqlParameter[] parameters ={
					new SqlParameter("@TollID", SqlDbType.BigInt)			};
            parameters[0].Value = TollID;

            using (IDataReader reader = DbHelperMSSQL.RunProcedure("Park_TollDataTmp_GetModel", parameters))
            {
                // Only the first row is read; with no row the method yields null, and the using
                // block disposes the reader on either return.
                if (reader.Read())
                {
                    return new PELVOTO.Entity.Park_TollDataTmp(reader);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_TollDataTmp > GetList()
        {
		    SqlParameter[] parameters = new SqlParameter[]{};
            IList<PELVOTO.Entity.Park_TollDataTmp > list = new List<PELVOTO.Entity.Park_TollDataTmp>();
            using (IDataReader reader = DbHelperMSSQL.RunProcedure("Park_TollDataTmp_GetList", parameters))
            {
                while (reader.Read())
                {
                    list.Add(new PELVOTO.Entity.Park_TollDataTmp (reader));
                }
            }
            return list;
        }

        /// <summary>
        /// 获得数据列表（分页）
        /// </summary>
        public IList<PELVOTO.Entity.Park_TollDataTmp> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // An empty or whitespace condition becomes an always-true clause that carries its own
            // where keyword, so a caller's condition is passed through in the same raw form.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }

            SqlParameter[] parameters ={
new SqlParameter("@PageSize", SqlDbType.Int ,4),
new SqlParameter("@PageIndex", SqlDbType.Int ,4),
new SqlParameter("@Condition", SqlDbType.VarChar ,8000),
new SqlParameter("@TheTable", SqlDbType.VarChar ,8000),
new SqlParameter("@SelectField", SqlDbType.VarChar ,8000),
new SqlParameter("@OrderBy", SqlDbType.VarChar ,8000),
new SqlParameter("@TableID",SqlDbType.VarChar,8000)
				};

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The generic Pageation procedure learns the table, the columns and the key column
            // from these values.
            parameters[3].Value = "Park_TollDataTmp";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "TollID";


            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<PELVOTO.Entity.Park_TollDataTmp> list = new List<PELVOTO.Entity.Park_TollDataTmp>();


            // A null DataSet leaves the list empty and RecordCount unchanged. Otherwise table 0
            // holds the page rows and the first cell of table 1 holds the total match count: e.g.
            // 57 matches with PageSize 20 give three pages, and RecordCount is 57.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = PELVOTO.Entity.Park_TollDataTmp.GetList(ds.Tables[0]);
                }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        #endregion  BasicMethod
    }
}
