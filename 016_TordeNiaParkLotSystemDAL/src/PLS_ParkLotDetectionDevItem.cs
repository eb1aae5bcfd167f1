/*
 * Stores and reads rows of PLS_ParkLotDetectionDevItem, each linking a device item number to a
 * device, a lane and a parking lot number, through parameterized SQL run by DbHelperSQL. DevItemNo
 * is the key for Update, the single lookup and paging. Delete and UpdateParkLotNoNull can also
 * remove rows by ParkLotNo. Single rows are mapped by the entity's static GetInfo and paged tables
 * by its static GetList, while GetListAll maps columns by hand. Paging goes through the Pageation
 * stored procedure, with a default where clause, and the count is read from the second result
 * table.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Interface;

namespace TordeNia.ParkLotSystem.DAL
{
    /// <summary>
    /// 数据访问类:PLS_ParkLotDetectionDevItem
    /// </summary>
    public class PLS_ParkLotDetectionDevItem : IPLS_ParkLotDetectionDevItem, IBase<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem>
    {

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem model)
        {
            // Inserts all four columns and returns true when the insert reports at least one row.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PLS_ParkLotDetectionDevItem(");
            strSql.Append("DevItemNo,DevNo,Lane,ParkLotNo)");
            strSql.Append(" values (");
            strSql.Append("@DevItemNo,@DevNo,@Lane,@ParkLotNo)");
            SqlParameter[] parameters = {
					new SqlParameter("@DevItemNo", SqlDbType.VarChar,20),
					new SqlParameter("@DevNo", SqlDbType.VarChar,20),
					new SqlParameter("@Lane", SqlDbType.Int,4),
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20)};
            // Parameter indexes follow the column order of the insert.
            parameters[0].Value = model.DevItemNo;
            parameters[1].Value = model.DevNo;
            parameters[2].Value = model.Lane;
            parameters[3].Value = model.ParkLotNo;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem model)
        {
            // DevItemNo is both a set value and the match key, so it cannot be changed here; the
            // other three columns are overwritten from the model. An unknown DevItemNo gives
            // false.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_ParkLotDetectionDevItem set ");
            strSql.Append("DevItemNo=@DevItemNo , ");
            strSql.Append("DevNo=@DevNo , ");
            strSql.Append("Lane=@Lane , ");
            strSql.Append("ParkLotNo=@ParkLotNo  ");
            strSql.Append(" where DevItemNo=@DevItemNo  ");
            SqlParameter[] parameters = {
					new SqlParameter("@DevItemNo", SqlDbType.VarChar,20),
					new SqlParameter("@DevNo", SqlDbType.VarChar,20),
					new SqlParameter("@Lane", SqlDbType.Int,4),
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20)};
            parameters[0].Value = model.DevItemNo;
            parameters[1].Value = model.DevNo;
            parameters[2].Value = model.Lane;
            parameters[3].Value = model.ParkLotNo;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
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
        public bool Delete(TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem model)
        {

            // Each side of the or applies only when its value is non-empty, since isnull first
            // maps NULL to ''. DevItemNo 'A1' with an empty ParkLotNo deletes just A1. An empty
            // DevItemNo with ParkLotNo 'P1' deletes every item bound to P1. If both are empty,
            // nothing is deleted and the result is false.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from PLS_ParkLotDetectionDevItem ");
            strSql.Append(" where (DevItemNo=@DevItemNo and isnull(@DevItemNo,'')<>'') or (ParkLotNo=@ParkLotNo and isnull(@ParkLotNo,'')<>'') ");
            SqlParameter[] parameters = {
					new SqlParameter("@DevItemNo", SqlDbType.VarChar,20),
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = model.DevItemNo;
            parameters[1].Value = model.ParkLotNo;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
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
        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem GetModel(TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem model)
        {
            IDataReader oIDataReader;
            // A blank DevItemNo returns the row with the greatest DevItemNo instead of doing a
            // lookup. The order is string order on varchar, so 'D9' sorts above 'D10'.
            if (string.IsNullOrWhiteSpace(model.DevItemNo))
            {
                using (oIDataReader = DbHelperSQL.ExecuteReader("select top 1 *    from PLS_ParkLotDetectionDevItem order by DevItemNo desc", null))
                    if (oIDataReader.Read())
                        return TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem.GetInfo(oIDataReader);
            }
            else
            {
                // Exact match on DevItemNo, mapped through GetInfo.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select *  ");
                strSql.Append("  from PLS_ParkLotDetectionDevItem ");
                strSql.Append(" where DevItemNo=@DevItemNo ");
                SqlParameter[] parameters = {
					new SqlParameter("@DevItemNo", SqlDbType.VarChar,20)			};
                parameters[0].Value = model.DevItemNo;

                using (oIDataReader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
                if (oIDataReader.Read())
                {
                    return TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem.GetInfo(oIDataReader);
                }
            }
            // Reached when the chosen query returned no row.
            return null;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem> GetListAll()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * from  PLS_ParkLotDetectionDevItem ");
            IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem> oPLS_ParkLotDetectionDevItemList = new List<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem>();
            // Each column is read as text, so a NULL column becomes an empty string. For Lane,
            // Convert.ToInt32 then rejects that string with a FormatException.
            using (IDataReader oIDataReader = DbHelperSQL.ExecuteReader(strSql.ToString(), null))
            while (oIDataReader.Read())
            {
                // A new entity is built for each row; the reader is disposed once the loop ends.
                TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem model = new TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem();
                model.DevItemNo = oIDataReader["DevItemNo"].ToString();
                model.DevNo = oIDataReader["DevNo"].ToString();
                model.Lane = Convert.ToInt32(oIDataReader["Lane"].ToString());
                model.ParkLotNo = oIDataReader["ParkLotNo"].ToString();
                oPLS_ParkLotDetectionDevItemList.Add(model);
            }
            return oPLS_ParkLotDetectionDevItemList;

        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Same always-true default as in the park class, so Pageation always receives a where
            // clause; Where and OrderBy go to the procedure as text.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
                    new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition",SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField",SqlDbType.VarChar,8000),					
					new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
					new SqlParameter("@TableID",SqlDbType.VarChar,8000)      };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "PLS_ParkLotDetectionDevItem";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // DevItemNo is passed as the key column for the procedure.
            parameters[6].Value = "DevItemNo";
            DataSet ds = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
            IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem> model = new List<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem>();

            // RecordCount is set only when both the DataSet and its first table exist. Otherwise
            // the caller's value stays and an empty list is returned.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    model = TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem.GetList(ds.Tables[0]);
                    RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
                }
            }
            return model;
        }
        #region 自定义扩展
        #region 1.2设备绑定车位
        /// <summary>
        /// 根据车位编号，清除参数对应所有项
        /// </summary>
        public bool UpdateParkLotNoNull(string ParkLotNo)
        {
            // Deletes, rather than updates, every row bound to the given ParkLotNo. Returns false
            // when no row had that ParkLotNo.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete   PLS_ParkLotDetectionDevItem  ");
            strSql.Append(" where ParkLotNo=@ParkLotNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = ParkLotNo;
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        #endregion  
        #endregion
    }
}
