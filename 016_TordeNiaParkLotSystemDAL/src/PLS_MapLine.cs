/*
 * Stores and fetches PLS_MapLine rows, each a named line on a map with start and end coordinate
 * strings and a floating-point Distance, behind the IPLS_MapLine interface. All methods build
 * parameterised SQL and run it through the static DbHelperSQL helper, so nothing is kept between
 * calls. Update, Delete and GetModel key on LineName alone, while Exists checks the LineName and
 * MapNo pair. The paged list calls the Pageation stored procedure and lets the entity class turn
 * the result table into objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;
using System.Data.SqlClient;
namespace TordeNia.ParkLotSystem.DAL
{
	/// <summary>
	/// 数据访问类:PLS_MapLine
	/// </summary>
	public class PLS_MapLine:IPLS_MapLine
	{
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string LineName,string MapNo)
        {
            // A row counts only when both LineName and MapNo match, so the same LineName on
            // another map is not reported.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_MapLine");
            strSql.Append(" where ");
            strSql.Append(" LineName = @LineName   and MapNo=@MapNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@LineName", SqlDbType.VarChar,32),
					new SqlParameter("@MapNo", SqlDbType.VarChar,32)};
            parameters[0].Value = LineName;
            parameters[1].Value = MapNo;
            
            return DbHelperSQL.Exists(strSql.ToString(),parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(TordeNia.ParkLotSystem.Entity.PLS_MapLine model)
        {
            // Unlike the other Add methods shown, this insert returns nothing: it neither reads
            // back an identity nor reports affected rows, and it does not call Exists first.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into PLS_MapLine(");
            strSql.Append("LineName,MapNo,StartXY,EndXY,Distance");
            strSql.Append(") values (");
            strSql.Append("@LineName,@MapNo,@StartXY,@EndXY,@Distance");
            strSql.Append(") ");
            SqlParameter[] parameters = {
					new SqlParameter("@LineName", SqlDbType.VarChar,32),
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
					new SqlParameter("@StartXY", SqlDbType.VarChar,16),
					new SqlParameter("@EndXY", SqlDbType.VarChar,16),
					new SqlParameter("@Distance", SqlDbType.Float)};
            parameters[0].Value = model.LineName;
            parameters[1].Value = model.MapNo;
            parameters[2].Value = model.StartXY;
            parameters[3].Value = model.EndXY;
            parameters[4].Value = model.Distance;

            DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_MapLine model)
        {
            // LineName is both a set column and the where key, so this method cannot rename a
            // line; it rewrites MapNo, both coordinates and Distance on every row with that
            // LineName.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("update PLS_MapLine set ");
            strSql.Append(" LineName = @LineName , ");
            strSql.Append(" MapNo = @MapNo , ");
            strSql.Append(" StartXY = @StartXY , ");
            strSql.Append(" EndXY = @EndXY  , ");
            strSql.Append(" Distance = @Distance  ");
            strSql.Append(" where LineName=@LineName  ");
            SqlParameter[] parameters = {
					new SqlParameter("@LineName", SqlDbType.VarChar,32),
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
					new SqlParameter("@StartXY", SqlDbType.VarChar,16),
					new SqlParameter("@EndXY", SqlDbType.VarChar,16),
					new SqlParameter("@Distance", SqlDbType.Float)};
            parameters[0].Value = model.LineName;
            parameters[1].Value = model.MapNo;
            parameters[2].Value = model.StartXY;
            parameters[3].Value = model.EndXY;
            parameters[4].Value = model.Distance;

            int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
            // True when at least one row was changed, false when no row carries that LineName.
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
        public bool Delete(string LineName)
        {
            
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from PLS_MapLine ");
            // Deletes by LineName alone, so rows with that name on every map are removed together;
            // the result is true if any row went.
            strSql.Append(" where LineName=@LineName ");
            SqlParameter[] parameters = {
					new SqlParameter("@LineName", SqlDbType.VarChar,32)};
            parameters[0].Value = LineName;

            int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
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
        public TordeNia.ParkLotSystem.Entity.PLS_MapLine GetModel(string LineName)
        {
            
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select * ");
            strSql.Append("  from PLS_MapLine ");
            strSql.Append(" where LineName=@LineName ");
            SqlParameter[] parameters = {
					new SqlParameter("@LineName", SqlDbType.VarChar,32)};
            parameters[0].Value = LineName;

            TordeNia.ParkLotSystem.Entity.PLS_MapLine model=new TordeNia.ParkLotSystem.Entity.PLS_MapLine();
            // The query is read into a DataSet rather than a reader, so the fields are copied from
            // memory; with no match, null is returned instead of the empty model built above.
            DataSet ds=DbHelperSQL.Query(strSql.ToString(),parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                

                    // Only the first row is used; the string columns are copied with ToString, so
                    // a database null becomes an empty string.
                    model.LineName = ds.Tables[0].Rows[0]["LineName"].ToString();
                    model.MapNo = ds.Tables[0].Rows[0]["MapNo"].ToString();
                    model.StartXY = ds.Tables[0].Rows[0]["StartXY"].ToString();
                    model.EndXY = ds.Tables[0].Rows[0]["EndXY"].ToString();               
                    // Distance is not converted here but taken from the first entity that
                    // Entity.PLS_MapLine.GetList builds from the same table, so that method's
                    // conversion applies.
                    model.Distance = Entity.PLS_MapLine.GetList(ds.Tables[0])[0].Distance;

                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_MapLine> GetList()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * ");
            strSql.Append(" FROM PLS_MapLine ");
            IList<TordeNia.ParkLotSystem.Entity.PLS_MapLine> backList =
                new List<TordeNia.ParkLotSystem.Entity.PLS_MapLine>();
            // The null cast picks the parameter-array overload with no parameters; every row
            // becomes an entity through its IDataReader constructor, and an empty table gives an
            // empty list.
            using (IDataReader dataReader = DbHelperSQL.ExecuteReader(strSql.ToString(), (SqlParameter[])null))
            {
                while (dataReader.Read())
                {
                    backList.Add(new TordeNia.ParkLotSystem.Entity.PLS_MapLine(dataReader));
                }
            }
            return backList;
        }


        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_MapLine> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
                        SqlParameter[] parameters =
            {
                new SqlParameter("@PageSize",SqlDbType.Int,4),
                new SqlParameter("@PageIndex",SqlDbType.Int,4),
                new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
                new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
                new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
                new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
                new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
            };
            // An empty or whitespace Where becomes a condition that is always true; because this
            // default includes the where keyword, a caller's filter is passed in the same form,
            // for example " where MapNo='M1' ".
            if (String.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Pageation is asked for every column of PLS_MapLine, with LineName passed as @TableID
            // and the caller's OrderBy text passed through as given.
            parameters[3].Value = "PLS_MapLine";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "LineName";

            DataSet tempC = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
            IList<TordeNia.ParkLotSystem.Entity.PLS_MapLine> backList = new List<TordeNia .ParkLotSystem.Entity .PLS_MapLine>();
            if (tempC != null)
            {
                // The first result table is turned into entities in one call, which replaces the
                // empty list; the second table's first cell gives the total row count and is set
                // only when a DataSet came back.
                if (tempC.Tables[0] != null)
                {
                    backList = Entity.PLS_MapLine.GetList(tempC.Tables[0]);                  
                }
                RecordCount = Convert.ToInt32(tempC.Tables[1].Rows[0][0].ToString());
                
            }
            return backList;
        }

        #endregion  BasicMethod
        #region  ExtensionMethod

        #endregion  ExtensionMethod
	}
}
