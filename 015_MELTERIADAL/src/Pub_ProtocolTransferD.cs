/*
 * Reads and writes rows of Pub_ProtocolTransferD, each holding a TransferNo, a PortNo and a
 * DeviceID, as MELTERIA.Entity.Pub_ProtocolTransferD objects through DbHelperMSSQL. Exists and the
 * non-paged GetList work on the whole table with no filter, and Add inserts one row without
 * returning a key. The paged GetList calls UP_GetRecordByPage with this table's name. The class
 * holds no state, so the methods can be called in any order.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using TordeNia.CardSystem.Function;
using System.Data.SqlClient;
using MELTERIA.Entity;
using MELTERIA.Interface;
namespace MELTERIA.DAL {

    /// <summary>
    /// Pub_ProtocolTransferD
    /// </summary> 
    public class Pub_ProtocolTransferD : IPub_ProtocolTransferD {
        #region IPub_ProtocolTransferD成员
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public Boolean Exists() {
            // The where 1=1 clause filters nothing, so Exists is true whenever the table holds at
            // least one row, whatever its values. The empty parameter array matches the absence of
            // placeholders.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_ProtocolTransferD");
            strSql.Append(" where 1=1 ");
            SqlParameter[] parameters = { };
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(MELTERIA.Entity.Pub_ProtocolTransferD model) {
            // Add returns nothing: there is no identity select, and the affected-row count from
            // ExecuteSql is discarded. Callers learn of failure only through an exception raised
            // by the helper.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Pub_ProtocolTransferD(");
            strSql.Append("TransferNo,PortNo,DeviceID");
            strSql.Append(") values (");
            strSql.Append("@TransferNo,@PortNo,@DeviceID");
            strSql.Append(") ");
            // The three parameters line up by index with the assignments below. PortNo and
            // DeviceID are SmallInt, so they only hold -32768 to 32767.
            SqlParameter[] parameters = {
					new SqlParameter("@TransferNo", SqlDbType.VarChar,20) ,            
                        new SqlParameter("@PortNo", SqlDbType.SmallInt,2) ,            
                        new SqlParameter("@DeviceID", SqlDbType.SmallInt,2)             
               
            };
            parameters[0].Value = model.TransferNo;
            parameters[1].Value = model.PortNo;
            parameters[2].Value = model.DeviceID;
            DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);

        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public Boolean Update(MELTERIA.Entity.Pub_ProtocolTransferD model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Pub_ProtocolTransferD set ");
            strSql.Append(" TransferNo = @TransferNo , ");
            strSql.Append(" PortNo = @PortNo , ");
            strSql.Append(" DeviceID = @DeviceID  ");
            strSql.Append(" where  ");
            SqlParameter[] parameters = {
					new SqlParameter("@TransferNo", SqlDbType.VarChar,20) ,            
                        new SqlParameter("@PortNo", SqlDbType.SmallInt,2) ,            
                        new SqlParameter("@DeviceID", SqlDbType.SmallInt,2)             
              
            };
            // Values are assigned in the same index order as the array above.
            parameters[0].Value = model.TransferNo;
            parameters[1].Value = model.PortNo;
            parameters[2].Value = model.DeviceID;

            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public Boolean Delete() {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Pub_ProtocolTransferD ");
            strSql.Append(" where ");
            SqlParameter[] parameters = {
                   
            };

            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_ProtocolTransferD GetModel() {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TransferNo, PortNo, DeviceID  ");
            strSql.Append("  from Pub_ProtocolTransferD ");
            strSql.Append(" where ");
            SqlParameter[] parameters = {
			
					};

            IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), parameters);
            if (dr.Read()) {
                return new MELTERIA.Entity.Pub_ProtocolTransferD(dr);
            } else return null;
        }
        /// <summary>
        /// 获得全部数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_ProtocolTransferD> GetList() {
            StringBuilder strSql = new StringBuilder();
            // select * reads every row and column of the table, so the result grows with the table
            // and has no defined order.
            strSql.Append("select  * from  Pub_ProtocolTransferD ");
            IList<MELTERIA.Entity.Pub_ProtocolTransferD> listItem = new List<MELTERIA.Entity.Pub_ProtocolTransferD>();
            // No parameters are needed, so null is passed. The using block closes the reader after
            // the last row is copied.
            using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), null)) {
                while (dr.Read()) {
                    listItem.Add(new MELTERIA.Entity.Pub_ProtocolTransferD(dr));
                }
            }
            return listItem;
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_ProtocolTransferD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount) {

            // The same seven UP_GetRecordByPage parameters as the other data classes use, assigned
            // by index below.
            SqlParameter[] parameters = {
			        new SqlParameter("@tblName", SqlDbType.VarChar, 255),
			        new SqlParameter("@fldName", SqlDbType.VarChar, 255),
			        new SqlParameter("@PageSize", SqlDbType.Int),
			        new SqlParameter("@PageIndex", SqlDbType.Int),
			        new SqlParameter("@IsReCount", SqlDbType.Bit),
			        new SqlParameter("@OrderType", SqlDbType.Bit),
			        new SqlParameter("@strWhere", SqlDbType.VarChar,1000)};
            parameters[0].Value = "Pub_ProtocolTransferD";
            // @fldName is sent as a single space rather than a column name. This value is what the
            // procedure receives as its field argument.
            parameters[1].Value = " ";
            parameters[2].Value = PageSize;
            parameters[3].Value = PageIndex;
            parameters[4].Value = 0;
            parameters[5].Value = 0;
            // Where reaches the procedure as raw filter text of up to 1000 characters.
            parameters[6].Value = Where;

            DataSet ds = DbHelperMSSQL.RunProcedure("UP_GetRecordByPage", parameters, "ds");
            IList<MELTERIA.Entity.Pub_ProtocolTransferD> listItem = new List<MELTERIA.Entity.Pub_ProtocolTransferD>();
            // Each row of the first result table becomes an entity, and an empty table leaves the
            // list empty.
            if (ds != null) {
                if (ds.Tables[0] != null) {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        listItem.Add(new MELTERIA.Entity.Pub_ProtocolTransferD(ds.Tables[0].Rows[i]));
                }

                // RecordCount comes from the first column of the first row, parsed through its
                // string form, so a result with no rows in Tables[0] cannot supply it.
                RecordCount = Convert.ToInt32(ds.Tables[0].Rows[0][0].ToString());
            }
            return listItem;
        }

        #endregion
    }
}
