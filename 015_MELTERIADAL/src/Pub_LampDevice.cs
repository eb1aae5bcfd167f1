/*
 * Maps rows of the Pub_LampDeviceInfo table to and from Pub_LampDeviceInfo entities, using
 * parameterized SQL run through DbHelperMSSQL. Add inserts a row and returns the identity value
 * selected in the same batch. Update and Delete match on LampDeviceID and report whether any row
 * was affected. GetModel and GetModelByDeviceValue build an entity from the first matching reader
 * row, and the two GetList overloads return either every row or one page from the
 * UP_GetRecordByPage stored procedure. The class keeps no state, so each call builds its own SQL
 * text and parameter array.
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
    /// Pub_LampDevice
    /// </summary> 
    public class Pub_LampDevice : IPub_LampDevice {
        #region IPub_LampDevice成员
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Pub_LampDeviceInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Pub_LampDeviceInfo(");
            strSql.Append("LampDeviceName,LampDeviceValue,LampDeviceTypeID,PDeviceID,Remark,CreateTime,LightStatus");
            strSql.Append(") values (");
            strSql.Append("@LampDeviceName,@LampDeviceValue,@LampDeviceTypeID,@PDeviceID,@Remark,@CreateTime,@LightStatus");
            strSql.Append(") ");
            // The select @@IDENTITY runs in the same batch as the insert, so GetSingle receives
            // the new key. @@IDENTITY is the last identity value created in the session, not just
            // the last one for this table.
            strSql.Append(";select @@IDENTITY");
            // The assignments below address these parameters by position, so adding or reordering
            // an entry needs the matching index changes. The SmallInt columns can only carry
            // values from -32768 to 32767.
            SqlParameter[] parameters = {
					new SqlParameter("@LampDeviceName", SqlDbType.VarChar,50) ,            
                        new SqlParameter("@LampDeviceValue", SqlDbType.VarChar,20) ,            
                        new SqlParameter("@LampDeviceTypeID", SqlDbType.SmallInt,32) ,            
                        new SqlParameter("@PDeviceID", SqlDbType.SmallInt,32) ,            
                        new SqlParameter("@Remark", SqlDbType.VarChar,200) ,            
                        new SqlParameter("@CreateTime", SqlDbType.DateTime,20) ,            
                        new SqlParameter("@LightStatus", SqlDbType.SmallInt,32),
            };
            parameters[0].Value = model.LampDeviceName;
            parameters[1].Value = model.LampDeviceValue;
            parameters[2].Value = model.LampDeviceTypeID;
            parameters[3].Value = model.PDeviceID;
            parameters[4].Value = model.Remark;
            parameters[5].Value = model.CreateTime;
            parameters[6].Value = model.LightStatus;
            
            // When the batch yields no value, Add returns 0. Otherwise @@IDENTITY arrives as a
            // decimal and Convert.ToInt32 narrows it, for example 15M becomes 15.
            object newId = DbHelperMSSQL.GetSingle(strSql.ToString(), parameters);
            if (newId == null) {
                return 0;
            } else {
                return Convert.ToInt32(newId);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public Boolean Update(Pub_LampDeviceInfo model) {
            // Every column except CreateTime is overwritten, so callers must pass a fully
            // populated model. Any field left unset is written as it stands, and the original
            // creation time is kept.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Pub_LampDeviceInfo set ");
            strSql.Append(" LampDeviceName = @LampDeviceName , ");
            strSql.Append(" LampDeviceValue = @LampDeviceValue , ");
            strSql.Append(" LampDeviceTypeID = @LampDeviceTypeID , ");
            strSql.Append(" PDeviceID = @PDeviceID, ");
            strSql.Append(" Remark = @Remark,");
            strSql.Append(" LightStatus = @LightStatus ");
            strSql.Append(" where LampDeviceID=@LampDeviceID");
            // LampDeviceID comes last here, at index 6, unlike in Add where there is no key
            // parameter. The indexes below must follow this array order.
            SqlParameter[] parameters = {
					new SqlParameter("@LampDeviceName", SqlDbType.VarChar,50) ,            
                        new SqlParameter("@LampDeviceValue", SqlDbType.VarChar,20) ,            
                        new SqlParameter("@LampDeviceTypeID", SqlDbType.SmallInt,32) ,            
                        new SqlParameter("@PDeviceID", SqlDbType.SmallInt,32) ,            
                        new SqlParameter("@Remark", SqlDbType.VarChar,200) ,            
                        new SqlParameter("@LightStatus", SqlDbType.SmallInt,32) ,            
                        new SqlParameter("@LampDeviceID", SqlDbType.SmallInt,32)             };
            parameters[0].Value = model.LampDeviceName;
            parameters[1].Value = model.LampDeviceValue;
            parameters[2].Value = model.LampDeviceTypeID;
            parameters[3].Value = model.PDeviceID;
            parameters[4].Value = model.Remark;
            parameters[5].Value = model.LightStatus;
            parameters[6].Value = model.LampDeviceID;

            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            // A return of false means no row had that LampDeviceID. It does not mean the values
            // were equal, because SQL Server counts a row as affected even when the new values
            // match the old ones.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public Boolean Delete(int lampDeviceID) {

            // Returns true only when a row with the given id existed and was removed. For an
            // unknown id, zero rows are affected and the result is false.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Pub_LampDeviceInfo ");
            strSql.Append(" where LampDeviceID=@LampDeviceID");
            SqlParameter[] parameters = {
					new SqlParameter("@LampDeviceID", SqlDbType.SmallInt)			};
            parameters[0].Value = lampDeviceID;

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
        public Pub_LampDeviceInfo GetModel(int lampDeviceID) {

            // The column list is explicit, so the entity constructor receives these eight columns
            // in this order whatever else the table holds.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select LampDeviceID,LampDeviceName,LampDeviceValue,LampDeviceTypeID,PDeviceID,Remark,CreateTime,LightStatus ");
            strSql.Append("  from Pub_LampDeviceInfo ");
            strSql.Append(" where LampDeviceID=@LampDeviceID");
            SqlParameter[] parameters = {
					new SqlParameter("@LampDeviceID", SqlDbType.SmallInt)			};
            parameters[0].Value = lampDeviceID;

            // The using block disposes the reader on both paths, including when the return happens
            // inside it. Only the first row is read, and a missing id gives null rather than an
            // exception.
            using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), parameters)) {
                if (dr.Read()) {
                    return new Pub_LampDeviceInfo(dr);
                } else return null;
            }
        }

        /// <summary>
        /// Looks up by the LampDeviceValue text instead of the key. The query has no ORDER BY, so
        /// if several rows share the value, which one is returned is not defined. The VarChar
        /// parameter has no size, so SqlClient takes the size from the string passed in.
        /// </summary>
        public Pub_LampDeviceInfo GetModelByDeviceValue(string deviceValue) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select LampDeviceID,LampDeviceName,LampDeviceValue,LampDeviceTypeID,PDeviceID,Remark,CreateTime,LightStatus");
            strSql.Append("  from Pub_LampDeviceInfo ");
            strSql.Append(" where LampDeviceValue=@LampDeviceValue");
            SqlParameter[] parameters = {
					new SqlParameter("@LampDeviceValue", SqlDbType.VarChar)			};
            parameters[0].Value = deviceValue;

            using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), parameters)) {
                if (dr.Read()) {
                    return new Pub_LampDeviceInfo(dr);
                } else return null;
            }
        }
        /// <summary>
        /// 获得全部数据列表
        /// </summary>
        public IList<Pub_LampDeviceInfo> GetList() {
            StringBuilder strSql = new StringBuilder();
            // select * hands the entity constructor every column the table currently has, in table
            // order.
            strSql.Append("select * from Pub_LampDeviceInfo");
            IList<Pub_LampDeviceInfo> listItem = new List<Pub_LampDeviceInfo>();
            // A null parameter array is passed because the statement has no placeholders.
            using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), null)) {
                while (dr.Read()) {
                    listItem.Add(new Pub_LampDeviceInfo(dr));
                }
            }
            return listItem;
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<Pub_LampDeviceInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount) {

            // UP_GetRecordByPage receives the table name and key column as plain strings. Paging
            // is done inside the procedure. IsReCount and OrderType are both sent as 0, and Where
            // goes in as raw filter text of up to 1000 characters.
            SqlParameter[] parameters = {
			        new SqlParameter("@tblName", SqlDbType.VarChar, 255),
			        new SqlParameter("@fldName", SqlDbType.VarChar, 255),
			        new SqlParameter("@PageSize", SqlDbType.Int),
			        new SqlParameter("@PageIndex", SqlDbType.Int),
			        new SqlParameter("@IsReCount", SqlDbType.Bit),
			        new SqlParameter("@OrderType", SqlDbType.Bit),
			        new SqlParameter("@strWhere", SqlDbType.VarChar,1000)};
            parameters[0].Value = "Pub_LampDeviceInfo";
            parameters[1].Value = "LampDeviceID";
            parameters[2].Value = PageSize;
            parameters[3].Value = PageIndex;
            parameters[4].Value = 0;
            parameters[5].Value = 0;
            parameters[6].Value = Where;

            DataSet ds = DbHelperMSSQL.RunProcedure("UP_GetRecordByPage", parameters, "ds");
            IList<Pub_LampDeviceInfo> listItem = new List<Pub_LampDeviceInfo>();
            // Rows are copied only when the first result table has at least one row. In that case
            // RecordCount becomes the number of rows on this page, for example 5 on a final page
            // of a 20-row page size. When the page is empty, RecordCount keeps the value the
            // caller passed in.
            if (ds != null && ds.Tables[0].Rows.Count > 0) {
                if (ds.Tables[0] != null) {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        listItem.Add(new Pub_LampDeviceInfo(ds.Tables[0].Rows[i]));
                }

                RecordCount = ds.Tables[0].Rows.Count;
            }
            return listItem;
        }
        #endregion
    }
}
