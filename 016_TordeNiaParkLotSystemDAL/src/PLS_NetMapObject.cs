/*
 * Reads and writes network-map object rows through the static DbHelperSQL helper, keeping no state
 * of its own between calls. Exists checks for duplicate names on a map. Add, Update and Delete
 * call stored procedures and read an integer result through an out argument. GetModel and the
 * unpaged GetList build entities straight from a data reader. The paged GetList hands table,
 * column and filter text to a generic paging procedure and reads back both the page rows and a
 * total count.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using System.Data;
using System.Text;
using TordeNia.ParkLotSystem.Entity;
namespace TordeNia.ParkLotSystem.DAL
{
    /// <summary>
    /// 数据访问类:PLS_NetMapObject
    /// </summary>
    public class PLS_NetMapObject : IPLS_NetMapObject
    {


        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string NetMapObjectNo,string FullName, string MapNo)
        {
            // A row counts as a duplicate when it shares both MapNo and FullName; passing a
            // non-blank NetMapObjectNo excludes that row, so a record being edited is not counted
            // against itself. For example, renaming object A1 on map M1 to Gate only matches other
            // objects named Gate on M1.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_NetMapObject");
            strSql.Append(" where ");
            strSql.Append(" MapNo=@MapNo and FullName = @FullName  ");
            if (!string.IsNullOrWhiteSpace(NetMapObjectNo))
            {
                strSql.Append(" and NetMapObjectNo!=@NetMapObjectNo ");
            }
            SqlParameter[] parameters = {
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
                    new SqlParameter("@FullName", SqlDbType.VarChar,32),
                    new SqlParameter("@NetMapObjectNo", SqlDbType.VarChar,20)
			};
            parameters[0].Value = MapNo;
            parameters[1].Value = FullName;
            // The parameter is always sent even when the exclusion clause is left out, so null is
            // mapped to DBNull to supply a value either way.
            parameters[2].Value = (object)NetMapObjectNo ?? DBNull.Value;


            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(TordeNia.ParkLotSystem.Entity.PLS_NetMapObject model)
        {
            // RunProcedure writes its result through out; only a value above zero is treated as
            // success, so zero or a negative value returns false.
            int result;
            SqlParameter[] parameters = {
					new SqlParameter("@NetMapObjectNo", SqlDbType.VarChar,20),
					new SqlParameter("@FullName", SqlDbType.VarChar,32),
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
					new SqlParameter("@X", SqlDbType.Int,4),
					new SqlParameter("@Y", SqlDbType.Int,4),
					new SqlParameter("@NetMapObjectType", SqlDbType.SmallInt,2),
                    new SqlParameter("@HasPIC", SqlDbType.Bit,1),
		            new SqlParameter("@ImgData", SqlDbType.Image)

			};
            // Index positions must match the parameter array above, and Update repeats the same
            // eight-parameter layout, so any field change must be made in both methods.
            parameters[0].Value = model.NetMapObjectNo;
            parameters[1].Value = model.FullName;
            parameters[2].Value = model.MapNo;
            parameters[3].Value = model.X;
            parameters[4].Value = model.Y;
            parameters[5].Value = model.NetMapObjectType;
            parameters[6].Value = model.HasPIC;
            parameters[7].Value = model.ImgData;

            DbHelperSQL.RunProcedure("PLS_NetMapObject_ADD", parameters, out result);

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
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_NetMapObject model)
        {
            // Starts at zero for the same success test as Add, where only a positive procedure
            // result returns true.
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@NetMapObjectNo", SqlDbType.VarChar,20),
					new SqlParameter("@FullName", SqlDbType.VarChar,32),
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
					new SqlParameter("@X", SqlDbType.Int,4),
					new SqlParameter("@Y", SqlDbType.Int,4),
					new SqlParameter("@NetMapObjectType", SqlDbType.SmallInt,2),
                    new SqlParameter("@HasPIC", SqlDbType.Bit,1),
		            new SqlParameter("@ImgData", SqlDbType.Image)

			};
            parameters[0].Value = model.NetMapObjectNo;
            parameters[1].Value = model.FullName;
            parameters[2].Value = model.MapNo;
            parameters[3].Value = model.X;
            parameters[4].Value = model.Y;
            parameters[5].Value = model.NetMapObjectType;
            parameters[6].Value = model.HasPIC;
            parameters[7].Value = model.ImgData;


            DbHelperSQL.RunProcedure("PLS_NetMapObject_Update", parameters, out result);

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
        public bool Delete(string NetMapObjectNo)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@NetMapObjectNo", SqlDbType.VarChar,20)
			};
            parameters[0].Value = NetMapObjectNo;


            // Only the key is sent; a result of zero or less, for example when no matching row
            // existed, returns false.
            DbHelperSQL.RunProcedure("PLS_NetMapObject_Delete", parameters, out result);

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
        public TordeNia.ParkLotSystem.Entity.PLS_NetMapObject GetModel(string NetMapObjectNo)
        {

            StringBuilder strSql = new StringBuilder();
            // This query omits HasPIC and ImgData, while the blank-key branch below uses select *,
            // so the entity's reader constructor receives different column sets depending on the
            // branch.
            strSql.Append("select NetMapObjectNo, FullName, MapNo, X, Y, NetMapObjectType  ");
            strSql.Append("  from PLS_NetMapObject ");
            strSql.Append(" where NetMapObjectNo=@NetMapObjectNo ");

            SqlParameter[] parameters = {
					new SqlParameter("@NetMapObjectNo", SqlDbType.VarChar,20)			};

            parameters[0].Value = NetMapObjectNo;
            // A blank or whitespace key returns the row with the greatest NetMapObjectNo instead
            // of a specific record; because the key is varchar, ordering is by text, so "9" sorts
            // after "10".
            if (string.IsNullOrWhiteSpace(NetMapObjectNo))
            {
                using (IDataReader dr = DbHelperSQL.ExecuteReader("select top 1 *    from PLS_NetMapObject order by NetMapObjectNo desc", null))
                {
                    if (dr.Read())
                    {
                        return new TordeNia.ParkLotSystem.Entity.PLS_NetMapObject(dr);
                    }
                }
            }
            else
            {
                using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
                {
                    if (dr.Read())
                    {
                        return new TordeNia.ParkLotSystem.Entity.PLS_NetMapObject(dr);
                    }
                }
            }
            // Reached when the chosen query returns no row.
            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_NetMapObject> GetList()
        {
            StringBuilder strSql = new StringBuilder();
            // No filter and no ordering, so every row is loaded in whatever order the server
            // returns.
            strSql.Append("select  * from  PLS_NetMapObject ");
            IList<TordeNia.ParkLotSystem.Entity.PLS_NetMapObject> list = new List<TordeNia.ParkLotSystem.Entity.PLS_NetMapObject>();
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), null))
            {
                while (dr.Read())
                {
                    list.Add(new TordeNia.ParkLotSystem.Entity.PLS_NetMapObject(dr));
                }
            }
            return list;
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_NetMapObject> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
          
            // An empty filter becomes an always-true predicate so the paging procedure still
            // receives a complete where clause; a caller's own Where must therefore include the
            // where keyword itself.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            // Condition and OrderBy are passed as raw SQL text, and TableID names the key column
            // NetMapObjectNo for the paging procedure.
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
                    new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000) };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "PLS_NetMapObject";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "NetMapObjectNo";
 
            // The result is expected to hold the page rows in the first table and the total row
            // count in the second.
            DataSet ds = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
            IList<TordeNia.ParkLotSystem.Entity.PLS_NetMapObject> list = new List<ParkLotSystem.Entity.PLS_NetMapObject>();
          
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = TordeNia.ParkLotSystem.Entity.PLS_NetMapObject.GetList(ds.Tables[0]);
                }
                // The total comes from the first cell of the second table; when no DataSet comes
                // back, RecordCount keeps the caller's value and an empty list is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        #endregion  BasicMethod

    } // end class
} // end namepace
