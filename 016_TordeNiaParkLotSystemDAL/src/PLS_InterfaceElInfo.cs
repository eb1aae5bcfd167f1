/*
 * Reads and writes rows of the PLS_InterfaceElInfo table, each keyed by the string InterfaceElNo,
 * through the static DbHelperSQL helper with typed SqlParameters. Single-row reads and full-list
 * reads go through a data reader, and each row is turned into an entity by the entity's reader
 * constructor. The paged read instead calls the stored procedure UP_GetRecordByPage and builds
 * entities from the rows of the returned DataSet. The class holds no state, so its methods can be
 * called in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;
using System.Collections.Generic;


namespace TordeNia.ParkLotSystem.DAL
{
    /// <summary>
    /// 数据访问类:PLS_InterfaceElInfo
    /// </summary>
    public class PLS_InterfaceElInfo : IPLS_InterfaceElInfo
    {

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string InterfaceElNo)
        {
            // Counts the rows with the given InterfaceElNo; DbHelperSQL.Exists turns that count
            // into the boolean result.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_InterfaceElInfo");
            strSql.Append(" where ");
            strSql.Append(" InterfaceElNo = @InterfaceElNo  ");

            SqlParameter[] parameters = {
					new SqlParameter("@InterfaceElNo", SqlDbType.VarChar,20)};
            parameters[0].Value = InterfaceElNo;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(TordeNia.ParkLotSystem.Entity.PLS_InterfaceElInfo model)
        {
            // Inserts every column except AutoID and returns nothing, so the caller gets no new
            // key and no row count.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PLS_InterfaceElInfo(");
            strSql.Append("InterfaceElNo,InterfaceElType,Height,Width,X,Y,Angle,InterfaceElName");
            strSql.Append(") values (");
            strSql.Append("@InterfaceElNo,@InterfaceElType,@Height,@Width,@X,@Y,@Angle,@InterfaceElName");
            strSql.Append(") ");
            SqlParameter[] parameters = {
					new SqlParameter("@InterfaceElNo", SqlDbType.VarChar,20),
					new SqlParameter("@InterfaceElType", SqlDbType.VarChar,20),
					new SqlParameter("@Height", SqlDbType.Int,4),
					new SqlParameter("@Width", SqlDbType.Int,4),
					new SqlParameter("@X", SqlDbType.Int,4),
					new SqlParameter("@Y", SqlDbType.Int,4),
					new SqlParameter("@Angle", SqlDbType.Int,4),
					new SqlParameter("@InterfaceElName", SqlDbType.VarChar,50)};
            // Values are matched to parameters by array index, so this order must follow the
            // parameter array above.
            parameters[0].Value = model.InterfaceElNo;
            parameters[1].Value = model.InterfaceElType;
            parameters[2].Value = model.Height;
            parameters[3].Value = model.Width;
            parameters[4].Value = model.X;
            parameters[5].Value = model.Y;
            parameters[6].Value = model.Angle;
            parameters[7].Value = model.InterfaceElName;

            DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_InterfaceElInfo model)
        {
            // The row is found by the same InterfaceElNo that the SET clause writes, so this call
            // rewrites the other columns of an existing row and cannot change its number.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_InterfaceElInfo set ");
            strSql.Append(" InterfaceElNo = @InterfaceElNo , ");
            strSql.Append(" InterfaceElType = @InterfaceElType , ");
            strSql.Append(" Height = @Height , ");
            strSql.Append(" Width = @Width , ");
            strSql.Append(" X = @X , ");
            strSql.Append(" Y = @Y , ");
            strSql.Append(" Angle = @Angle , ");
            strSql.Append(" InterfaceElName = @InterfaceElName  ");
            strSql.Append(" where InterfaceElNo=@InterfaceElNo  ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@InterfaceElNo", SqlDbType.VarChar,20),
					new SqlParameter("@InterfaceElType", SqlDbType.VarChar,20),
					new SqlParameter("@Height", SqlDbType.Int,4),
					new SqlParameter("@Width", SqlDbType.Int,4),
					new SqlParameter("@X", SqlDbType.Int,4),
					new SqlParameter("@Y", SqlDbType.Int,4),
					new SqlParameter("@Angle", SqlDbType.Int,4),
					new SqlParameter("@InterfaceElName", SqlDbType.VarChar,50)};
            // Slot 0 holds AutoID, so every later index here is one higher than the matching index
            // in Add.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.InterfaceElNo;
            parameters[2].Value = model.InterfaceElType;
            parameters[3].Value = model.Height;
            parameters[4].Value = model.Width;
            parameters[5].Value = model.X;
            parameters[6].Value = model.Y;
            parameters[7].Value = model.Angle;
            parameters[8].Value = model.InterfaceElName;

            // Returns true only when at least one row matched the key; an unknown InterfaceElNo
            // returns false and changes nothing.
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
        public bool Delete(string InterfaceElNo)
        {

            // Removes every row with this InterfaceElNo and returns true if any row was deleted.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from PLS_InterfaceElInfo ");
            strSql.Append(" where InterfaceElNo=@InterfaceElNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@InterfaceElNo", SqlDbType.VarChar,20)          };
            parameters[0].Value = InterfaceElNo;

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
        public TordeNia.ParkLotSystem.Entity.PLS_InterfaceElInfo GetModel(string InterfaceElNo)
        {

            // The columns are listed by name so that the reader carries the fields the entity's
            // reader constructor reads.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select AutoID, InterfaceElNo, InterfaceElType, Height, Width, X, Y, Angle, InterfaceElName  ");
            strSql.Append("  from PLS_InterfaceElInfo ");
            strSql.Append(" where InterfaceElNo=@InterfaceElNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@InterfaceElNo", SqlDbType.VarChar,20)};
            parameters[0].Value = InterfaceElNo;

            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                // Only the first matching row is used; when nothing matches, the reader is
                // disposed and null is returned.
                if (dr.Read())
                {
                    return new TordeNia.ParkLotSystem.Entity.PLS_InterfaceElInfo(dr);
                }
            }

            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_InterfaceElInfo> GetList()
        {
            // Returns every row with no ORDER BY, so the order of the list is whatever the server
            // returns.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * from  PLS_InterfaceElInfo ");
            IList<TordeNia.ParkLotSystem.Entity.PLS_InterfaceElInfo> list = new List<TordeNia.ParkLotSystem.Entity.PLS_InterfaceElInfo>();
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {
                    list.Add(new TordeNia.ParkLotSystem.Entity.PLS_InterfaceElInfo(dr));

                }
            }

            return list;
        }

        #endregion  BasicMethod



        #region  ExtensionMethod

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_InterfaceElInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Pages through the table with the stored procedure UP_GetRecordByPage, which is given
            // AutoID as the key field; OrderBy is not passed to the procedure.
            SqlParameter[] parameters ={
					new SqlParameter("@tblName", SqlDbType.VarChar, 255),
                    new SqlParameter("@fldName", SqlDbType.VarChar, 255),
                    new SqlParameter("@PageSize", SqlDbType.Int),
                    new SqlParameter("@PageIndex", SqlDbType.Int),
                    new SqlParameter("@IsReCount", SqlDbType.Bit),
                    new SqlParameter("@OrderType", SqlDbType.Bit),
                    new SqlParameter("@strWhere", SqlDbType.VarChar, 1000)};
            parameters[0].Value = "PLS_InterfaceElInfo";
            parameters[1].Value = "AutoID";
            parameters[2].Value = PageSize;
            parameters[3].Value = PageIndex;
            parameters[4].Value = 0;
            parameters[5].Value = 0;
            // Where is passed as the raw text of the condition, up to 1000 characters.
            parameters[6].Value = Where;
            DataSet ds = DbHelperSQL.RunProcedure("UP_GetRecordByPage", parameters, "ds");
            IList<TordeNia.ParkLotSystem.Entity.PLS_InterfaceElInfo> list = new List<TordeNia.ParkLotSystem.Entity.PLS_InterfaceElInfo>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        list.Add(new TordeNia.ParkLotSystem.Entity.PLS_InterfaceElInfo(ds.Tables[0].Rows[i]));

                    }
                }

                // Expects a second result table whose first cell holds the total row count; when
                // the DataSet is null, the list stays empty and RecordCount keeps the caller's
                // value.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }

            return list;
        }

        #endregion  ExtensionMethod
    }
}
