/*
 * Reads and writes tariff rows in the Park_TariffMSeg table through the DbHelperMSSQL helper,
 * keyed by the integer TariffID. Inserts, updates and deletes use parameterised commands. Reads
 * join Park_CarType so that each row also carries CarTypeName. Every fetched row becomes an entity
 * through DataRowToModel, which both GetModel and DataTableToList share. The two Exists overloads
 * answer lookup and duplicate questions before a caller adds or updates a tariff, and Delete
 * removes the tariff's Park_ChargePeriod rows in the same batch.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using PELVOTO.Entity;

namespace PELVOTO.DAL
{
    /// <summary>
    /// 数据访问类:Park_TariffMSeg
    /// </summary>
    public class Park_TariffMSeg : IPark_TariffMSeg
    {
        #region  ExtensionMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int id)
        {

            // The int id is formatted straight into the text, so the query holds only a numeric
            // literal; the result is true when at least one row has that TariffID.
            string sql = string.Format("select COUNT(1) from Park_TariffMSeg where TariffID={0}", id);


            return DbHelperMSSQL.Exists(sql);
        }

        /// <summary>
        /// Checks whether another tariff already uses the same AreaNo and CarType pair. A positive
        /// tariffID means an existing row is being edited, so that row is left out of the count;
        /// zero or less means a new row. Example: editing tariff 7 with AreaNo A1 and CarType 2
        /// counts only rows with A1 and 2 whose TariffID is not 7.
        /// </summary>
        public bool Exists(int tariffID, int CarType, string AreaNo)
        {
            string sql = string.Empty;
            // A null AreaNo becomes an empty string, and each single quote is doubled so it stays
            // inside the quoted literal; for example, O'K is sent as O''K.
            string safeAreaNo = (AreaNo ?? string.Empty).Replace("'", "''");
            if (tariffID > 0)
                sql = string.Format("select COUNT(1) from Park_TariffMSeg where AreaNo='{0}' and CarType={1} and tariffID <> {2}", safeAreaNo, CarType, tariffID);
            else
                sql = string.Format("select COUNT(1) from Park_TariffMSeg where AreaNo='{0}' and CarType={1} ", safeAreaNo, CarType);

            return DbHelperMSSQL.Exists(sql);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(PELVOTO.Entity.Park_TariffMSeg model)
        {
            StringBuilder strSql = new StringBuilder();
            // TariffID is not in the column list and nothing is read back, so the caller's model
            // does not learn the id of the new row.
            strSql.Append(" insert into Park_TariffMSeg(");
            strSql.Append("AreaNo,CarType,COperID,CDateTime,LMOperID,LMDateTime,Remark");
            strSql.Append(") values (");
            strSql.Append("@AreaNo,@CarType,@COperID,@CDateTime,@LMOperID,@LMDateTime,@Remark");
            strSql.Append(") ");
            // Values are assigned below by array index, so the order of this array must match
            // those assignments.
            SqlParameter[] parameters = {
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@CarType", SqlDbType.Int),
                    new SqlParameter("@COperID", SqlDbType.Int),
                    new SqlParameter("@CDateTime", SqlDbType.DateTime),
                    new SqlParameter("@LMOperID", SqlDbType.Int),
                    new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                    new SqlParameter("@Remark", SqlDbType.VarChar,50)};

            parameters[0].Value = model.AreaNo;
            parameters[1].Value = model.CarType;            
            parameters[2].Value = model.COperID;
            parameters[3].Value = model.CDateTime;
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;
            parameters[6].Value = model.Remark;
            DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Park_TariffMSeg model)
        {
            StringBuilder strSql = new StringBuilder();
            // Every column except TariffID is overwritten from the model, so the caller must pass
            // a fully populated model, not only the changed fields.
            strSql.Append("update Park_TariffMSeg set ");
            strSql.Append(" AreaNo = @AreaNo , ");
            strSql.Append(" CarType = @CarType , ");
            
            strSql.Append(" COperID = @COperID , ");
            strSql.Append(" CDateTime = @CDateTime , ");
            strSql.Append(" LMOperID = @LMOperID , ");
            strSql.Append(" LMDateTime = @LMDateTime, ");
            strSql.Append(" Remark = @Remark  ");
            strSql.Append(" where TariffID=@TariffID  ");
            SqlParameter[] parameters = {					
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@CarType", SqlDbType.Int),
					new SqlParameter("@COperID", SqlDbType.Int),
                    new SqlParameter("@CDateTime", SqlDbType.DateTime),
                    new SqlParameter("@LMOperID", SqlDbType.Int),
                    new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                    new SqlParameter("@Remark", SqlDbType.VarChar,50),
                    new SqlParameter("@TariffID", SqlDbType.Int)};

            parameters[0].Value = model.AreaNo;
            parameters[1].Value = model.CarType;
            parameters[2].Value = model.COperID;
            parameters[3].Value = model.CDateTime;
            parameters[4].Value = model.LMOperID;
            parameters[5].Value = model.LMDateTime;
            parameters[6].Value = model.Remark;
            parameters[7].Value = model.TariffID;


            // The result is true only when the helper reports at least one affected row, so an
            // unknown TariffID gives false rather than an error.
            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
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
        public bool Delete(int id)
        {

            StringBuilder strSql = new StringBuilder();
            // Both deletes run in one command with the same @TariffID, charge periods first, so no
            // Park_ChargePeriod row is left referring to the removed tariff.
            strSql.Append(" delete from Park_ChargePeriod  where TariffID=@TariffID ");
            strSql.Append(" delete from Park_TariffMSeg  where TariffID=@TariffID  ");
            SqlParameter[] parameters = {
					new SqlParameter("@TariffID", SqlDbType.Int)
			};
            parameters[0].Value = id;

            // The result is true when the helper reports any affected row, which can come from
            // either statement.
            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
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
        /// 根据TariffID得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Park_TariffMSeg GetModel(int id)
        {

            StringBuilder strSql = new StringBuilder();
            // The left join keeps tariffs whose CarType has no Park_CarType match; their
            // CarTypeName comes back as DBNull.
            strSql.Append("select tf.*,c.CarTypeName from Park_TariffMSeg tf left join Park_CarType c on tf.CarType=c.CarTypeID   ");
            strSql.Append(" where TariffID=@TariffID ");
            SqlParameter[] parameters = {
					new SqlParameter("@TariffID", SqlDbType.Int)			};
            parameters[0].Value = id;

            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            // Only the first row is used; no match returns null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 根据SQL语句获取list
        /// </summary>
        public IList<PELVOTO.Entity.Park_TariffMSeg> GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select tf.*,c.CarTypeName from Park_TariffMSeg tf left join Park_CarType c on tf.CarType=c.CarTypeID  ");
            // strWhere is appended after the where keyword as SQL text, so it must be a complete
            // condition; blank text lists every tariff.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString());
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 根据DataRow获取Model
        /// </summary>
        public PELVOTO.Entity.Park_TariffMSeg DataRowToModel(DataRow row)
        {
            // A null row yields an empty model rather than null.
            PELVOTO.Entity.Park_TariffMSeg model = new PELVOTO.Entity.Park_TariffMSeg();
            if (row != null)
            {
                // The DataRow indexer returns DBNull.Value for a database NULL, not null, and its
                // ToString is empty, so the empty-string test is what skips NULL columns; the null
                // test alone does not catch them.
                if (row["TariffID"] != null && row["TariffID"].ToString() != "")
                {
                    model.TariffID = int.Parse(row["TariffID"].ToString());
                }
                if (row["AreaNo"] != null)
                {
                    model.AreaNo = row["AreaNo"].ToString();
                }

                if (row["CarType"] != null)
                {
                    model.CarType = int.Parse(row["CarType"].ToString());
                }

                // CarTypeName comes from the join, so a tariff with no matching car type gets an
                // empty string here.
                if (row["CarTypeName"] != null)
                {
                    model.CarTypeName = row["CarTypeName"].ToString();
                }
                if (row["COperID"] != null && row["COperID"].ToString() != "")
                {
                    model.COperID = int.Parse(row["COperID"].ToString());
                }
                if (row["CDateTime"] != null && row["CDateTime"].ToString() != "")
                {
                    model.CDateTime = DateTime.Parse(row["CDateTime"].ToString());
                }
                if (row["LMOperID"] != null && row["LMOperID"].ToString() != "")
                {
                    model.LMOperID = int.Parse(row["LMOperID"].ToString());
                }
                if (row["LMDateTime"] != null && row["LMDateTime"].ToString() != "")
                {
                    model.LMDateTime = DateTime.Parse(row["LMDateTime"].ToString());
                }
                if (row["Remark"] != null)
                {
                    model.Remark = row["Remark"].ToString();
                }
            }
            return model;
        }



        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<PELVOTO.Entity.Park_TariffMSeg> DataTableToList(DataTable dt)
        {
            // DataRowToModel never returns null, so every table row produces one list entry, in
            // table order; an empty table gives an empty list.
            List<PELVOTO.Entity.Park_TariffMSeg> modelList = new List<PELVOTO.Entity.Park_TariffMSeg>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                PELVOTO.Entity.Park_TariffMSeg model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = DataRowToModel(dt.Rows[n]);
                    if (model != null)
                    {
                        modelList.Add(model);
                    }
                }
            }
            return modelList;
        }

        #endregion  ExtensionMethod
    }
}
