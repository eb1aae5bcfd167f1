/*
 * Maps rows of the PLS_ParkLotGroupInfo table to and from the Entity.PLS_ParkLotGroupInfo model,
 * implementing IPLS_ParkLotGroupInfo by building SQL and handing it to DbHelperSQL. Single-row and
 * full-list reads build each entity from an IDataReader. The paged list builds entities from
 * DataRows returned by the UP_GetRecordByPage stored procedure, which must return the page first
 * and the total count second. Writes report success as an affected-row count above zero, and Add
 * returns the new identity or 0. The class keeps no state between calls, so each method stands on
 * its own.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using TordeNia.ParkLotSystem.Interface;

namespace TordeNia.ParkLotSystem.DAL
{
    /// <summary>
    /// 数据访问类:PLS_ParkLotGroupInfo
    /// </summary>
    public class PLS_ParkLotGroupInfo : IPLS_ParkLotGroupInfo
    {
        /// <summary>
        /// No fields are held; every method creates its own SQL text and parameter array.
        /// </summary>
        public PLS_ParkLotGroupInfo()
        { }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string groupName, string areaNo, int autoID = 0)
        {
            // GroupName and AreaNo together form the duplicate key, so the same name in a
            // different area does not count as a match.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_ParkLotGroupInfo");
            strSql.Append(" where (GroupName=@GroupName and AreaNo=@AreaNo) ");

            // A positive autoID means an existing row is being checked. For example, autoID 7 asks
            // whether any row other than row 7 already uses this name in this area. A value of 0
            // or a negative value checks every row.
            if (autoID > 0)
            {
                strSql.Append(" and AutoID<>@AutoID ");
                // The @AutoID parameter is built only in this branch because only this branch's
                // SQL contains that placeholder.
                SqlParameter[] parameters1 = {
					new SqlParameter("@GroupName", SqlDbType.VarChar,50),
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
                    new SqlParameter("@AutoID",SqlDbType.Int,4)};
                parameters1[0].Value = groupName;
                parameters1[1].Value = areaNo;
                parameters1[2].Value = autoID;
                return DbHelperSQL.Exists(strSql.ToString(), parameters1);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@GroupName", SqlDbType.VarChar,50),
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20)};
            parameters[0].Value = groupName;
            parameters[1].Value = areaNo;
            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PLS_ParkLotGroupInfo(");
            strSql.Append("GroupNo,GroupName,AreaNo,MapNo,X,Y,TotalCarNum,RelationParkLot)");
            strSql.Append("values (");
            strSql.Append("@GroupNo,@GroupName,@AreaNo,@MapNo,@X,@Y,@TotalCarNum,@RelationParkLot)");
            // Appending select @@IDENTITY to the same batch lets GetSingle return the AutoID
            // generated by this insert.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@GroupNo", SqlDbType.VarChar,20),
					new SqlParameter("@GroupName", SqlDbType.VarChar,50),
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
					new SqlParameter("@X", SqlDbType.Int,4),
					new SqlParameter("@Y", SqlDbType.Int,4),
					new SqlParameter("@TotalCarNum", SqlDbType.Int,4),
					new SqlParameter("@RelationParkLot", SqlDbType.Int,4)};
            parameters[0].Value = model.GroupNo;
            parameters[1].Value = model.GroupName;
            parameters[2].Value = model.AreaNo;
            parameters[3].Value = model.MapNo;
            parameters[4].Value = model.X;
            parameters[5].Value = model.Y;
            parameters[6].Value = model.TotalCarNum;
            parameters[7].Value = model.RelationParkLot;

            object newId = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar becomes 0, so callers can treat 0 as meaning no id came back.
            if (newId == null)
            {
                return 0;
            }
            else
            {
                // @@IDENTITY is returned as a numeric value (decimal in ADO.NET), hence the
                // conversion to int.
                return Convert.ToInt32(newId);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            // The row is located by AutoID, so the model must carry the row's AutoID. GroupNo is
            // not in the SET list, so it stays as stored.
            strSql.Append("update PLS_ParkLotGroupInfo set");
            strSql.Append(" GroupName=@GroupName,AreaNo=@AreaNo,");
            strSql.Append(" MapNo=@MapNo,X=@X,Y=@Y,");
            strSql.Append(" TotalCarNum=@TotalCarNum,RelationParkLot=@RelationParkLot");
            strSql.Append(" where AutoID=@AutoID");
            // SqlClient binds parameters by name, so their order in this array does not have to
            // follow the order in the SQL.
            SqlParameter[] parameters = {
					new SqlParameter("@GroupName", SqlDbType.VarChar,50),
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@GroupNo", SqlDbType.VarChar,20),
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
					new SqlParameter("@X", SqlDbType.Int,4),
					new SqlParameter("@Y", SqlDbType.Int,4),
					new SqlParameter("@TotalCarNum", SqlDbType.Int,4),
					new SqlParameter("@RelationParkLot", SqlDbType.VarChar,20)};
            parameters[0].Value = model.GroupName;
            parameters[1].Value = model.AutoID;
            parameters[2].Value = model.GroupNo;
            parameters[3].Value = model.AreaNo;
            parameters[4].Value = model.MapNo;
            parameters[5].Value = model.X;
            parameters[6].Value = model.Y;
            parameters[7].Value = model.TotalCarNum;
            parameters[8].Value = model.RelationParkLot;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // True means a row with that AutoID existed. An AutoID with no row gives 0 rows and
            // false.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool Delete(int autoID)
        {

            // Two statements are handed to ExecuteSqlTran together. The first blanks AreaNo on
            // every row sharing the target row's GroupNo, and the second deletes the target row.
            List<string> sqllist = new List<string>();
            // This update must come first, because once the row is deleted the subquery can no
            // longer find its GroupNo.
            sqllist.Add("update  PLS_ParkLotGroupInfo set AreaNo=''  where GroupNo in(select GroupNo from PLS_ParkLotGroupInfo where  AutoID=" + autoID + " )");
            sqllist.Add("delete from PLS_ParkLotGroupInfo  where   AutoID=" + autoID);
            
           // The result depends only on the count ExecuteSqlTran returns; a count of 0 gives
           // false.
           int rows= DbHelperSQL.ExecuteSqlTran(sqllist);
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
        public bool Delete(string groupNo)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@GroupNo", SqlDbType.VarChar,20)			};
            // A null groupNo is sent as DBNull. With standard SQL null comparison, GroupNo = NULL
            // matches no row, so nothing is deleted and false is returned.
            parameters[0].Value = (object)groupNo ?? DBNull.Value;
            // Every row with this GroupNo is removed, so one call can delete several rows.
            int rows = DbHelperSQL.ExecuteSql("delete from PLS_ParkLotGroupInfo where GroupNo =@GroupNo", parameters);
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
        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo GetModel(int autoID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * from PLS_ParkLotGroupInfo ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = autoID;

            // An autoID of 0 is a special case. Instead of a lookup, it returns the row with the
            // highest GroupNo, compared as text. For example, 'G9' sorts above 'G10'.
            if (autoID == 0)
            {
                // This query has no placeholders, so null is passed instead of the parameter
                // array.
                using (IDataReader dr = DbHelperSQL.ExecuteReader("select top 1  * from PLS_ParkLotGroupInfo order by GroupNo desc ", null))
                {
                    // Only the first row is read, and the using block disposes the reader even on
                    // the early return.
                    if (dr.Read())
                    {
                        return new TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo(dr);
                    }
                }
            }
            else
            {
                using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
                {
                    if (dr.Read())
                    {
                        return new TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo(dr);
                    }

                }
            }

            // Returns null when no row matches, or when the table is empty in the autoID 0 case.
            return null;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo GetModel(string groupNo)
        {
             StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * from PLS_ParkLotGroupInfo ");
            // The one value is compared against both GroupNo and GroupName, so callers may pass
            // either. If several rows qualify, the first row the reader yields is returned.
            strSql.Append(" where GroupNo=@GroupNo or GroupName=@GroupNo");
            SqlParameter[] parameters = {
					new SqlParameter("@GroupNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = groupNo;

            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                // No row gives null at the end of the method.
                if (dr.Read())
                {
                    return new TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo(dr);
                }
            }
            return null;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo> GetList()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * from PLS_ParkLotGroupInfo ");
            // Every row is read without a filter. An empty table gives an empty list, not null.
            IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo> list = new List<TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo>();
            using (IDataReader idr = DbHelperSQL.ExecuteReader(strSql.ToString(), null))
            {
                while (idr.Read())
                {
                    list.Add(new TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo(idr));
                }
            }
            return list;
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            // Paging is delegated to the UP_GetRecordByPage stored procedure, which receives the
            // table name and the key field name as parameters.
            SqlParameter[] parameters = {
				    new SqlParameter("@tblName", SqlDbType.VarChar, 255),
				    new SqlParameter("@fldName", SqlDbType.VarChar, 255),
				    new SqlParameter("@PageSize", SqlDbType.Int),
				    new SqlParameter("@PageIndex", SqlDbType.Int),
				    new SqlParameter("@IsReCount", SqlDbType.Bit),
				    new SqlParameter("@OrderType", SqlDbType.Bit),
				    new SqlParameter("@strWhere", SqlDbType.VarChar,1000)};
            parameters[0].Value = "PLS_ParkLotGroupInfo";
            // AutoID is the field name handed to the procedure for this table.
            parameters[1].Value = "AutoID";
            parameters[2].Value = pageSize;
            parameters[3].Value = pageIndex;
            parameters[4].Value = 0;
            parameters[5].Value = 0;
            // The where text is sent as-is to the procedure as the filter, within a 1000-character
            // parameter.
            parameters[6].Value = where;

            DataSet ds = DbHelperSQL.RunProcedure("UP_GetRecordByPage", parameters, "ds");
            IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo> list = new List<TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo>();

            // If the DataSet is null, an empty list is returned and recordCount keeps the value
            // the caller passed in.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        list.Add(new TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupInfo(ds.Tables[0].Rows[i]));
                    }
                    // The second result table holds the total match count in its first cell, which
                    // is written back through the ref parameter. For example, 45 records with
                    // pageSize 10 lets a caller show 5 pages.
                    recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
                }
            }

            return list;
        }
    }
}
