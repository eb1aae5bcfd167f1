/*
 * Reads and writes two SQL Server tables through the static DbHelperSQL helper: PLS_Terminal,
 * which holds each terminal's name, map, position, in-use flag and serial settings (channel,
 * reader type, baud), and PLS_MapTerminal, which places a terminal at an X/Y position on a map.
 * Every method builds a parameterized statement and runs it through one DbHelperSQL call. It turns
 * the outcome into a bool, one entity or a list of entities built from reader rows. The class
 * keeps no state between calls, so methods can be called in any order. The two tables are linked
 * only by TerminalNo, and no method here updates both at once.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using System.Collections.Generic;
namespace TordeNia.ParkLotSystem.DAL
{
	/// <summary>
	/// 数据访问类:PLS_Terminal
	/// </summary>
	public class PLS_Terminal : IPLS_Terminal
	{
        
        #region  ExtensionMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string TerminalNo,string FullName,string MapNo)
        {
            // Checks whether FullName is already used on the given map. When TerminalNo is
            // supplied, that terminal's own row is left out, so one check serves both adding
            // (empty TerminalNo, every row counts) and editing (the edited row does not clash with
            // itself). Example: Exists("T01", "Gate A", "M1") is true only if a terminal other
            // than T01 on map M1 is named "Gate A".
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(1) from PLS_Terminal");
            strSql.Append(" where ");
            strSql.Append(" MapNo=@MapNo and FullName = @FullName  ");
            // A null, empty or whitespace-only TerminalNo counts as absent, so no row is excluded.
            if (!string.IsNullOrWhiteSpace(TerminalNo))
            {
                strSql.Append(" and TerminalNo!=@TerminalNo ");
            }
            SqlParameter[] parameters = {
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
					new SqlParameter("@FullName", SqlDbType.VarChar,32),
					new SqlParameter("@TerminalNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = MapNo;
            parameters[1].Value = FullName;
            // @TerminalNo is always sent, even when the query text does not use it, and null is
            // replaced by an empty string so the parameter still carries a value.
            parameters[2].Value = TerminalNo ?? string.Empty;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(TordeNia.ParkLotSystem.Entity.PLS_Terminal model)
        {
            // Inserts every column of a terminal row. X and Y here are the terminal's own
            // position, kept apart from the per-map positions in PLS_MapTerminal. Returns true
            // when at least one row was written.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into PLS_Terminal(");
            strSql.Append("TerminalNo,FullName,MapNo,X,Y,IsUsed,Channel, ReaderType ,Baud  ");
            strSql.Append(") values (");
            strSql.Append("@TerminalNo,@FullName,@MapNo,@X,@Y,@IsUsed,@Channel, @ReaderType,@Baud  ");
            strSql.Append(") ");
            SqlParameter[] parameters = {
					new SqlParameter("@TerminalNo", SqlDbType.VarChar,20),
					new SqlParameter("@FullName", SqlDbType.VarChar,32),
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
					new SqlParameter("@X", SqlDbType.Int,4),
					new SqlParameter("@Y", SqlDbType.Int,4),
					new SqlParameter("@IsUsed", SqlDbType.Bit,1),
                    new SqlParameter("@Channel", SqlDbType.SmallInt,2),
                    new SqlParameter("@ReaderType", SqlDbType.SmallInt,2),
                    new SqlParameter("@Baud", SqlDbType.Int,4)};
            // The index of each value must match the order of the array above; the SQL binds by
            // parameter name, but these assignments bind only by position in the array.
            parameters[0].Value = model.TerminalNo;
            parameters[1].Value = model.FullName;
            parameters[2].Value = model.MapNo;
            parameters[3].Value = model.X;
            parameters[4].Value = model.Y;
            parameters[5].Value = model.IsUsed;
            parameters[6].Value = model.Channel;
            parameters[7].Value = model.ReaderType;
            parameters[8].Value = model.Baud;
            int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
            return rows > 0;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_Terminal model)
		{
			// Rewrites every column of the row that matches TerminalNo. The same @TerminalNo both
			// sets the column and selects the row, so a terminal number is never changed by this
			// method. An unknown number updates nothing and gives false.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PLS_Terminal set ");
			strSql.Append(" TerminalNo = @TerminalNo , ");
			strSql.Append(" FullName = @FullName , ");
			strSql.Append(" MapNo = @MapNo , ");
			strSql.Append(" X = @X , ");
			strSql.Append(" Y = @Y , ");
			strSql.Append(" IsUsed = @IsUsed  , ");
            strSql.Append(" Channel = @Channel , ");
            strSql.Append(" ReaderType = @ReaderType , ");
            strSql.Append(" Baud = @Baud  ");
			strSql.Append(" where TerminalNo=@TerminalNo  ");
			SqlParameter[] parameters = {
					new SqlParameter("@TerminalNo", SqlDbType.VarChar,20),
					new SqlParameter("@FullName", SqlDbType.VarChar,32),
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
					new SqlParameter("@X", SqlDbType.Int,4),
					new SqlParameter("@Y", SqlDbType.Int,4),
					new SqlParameter("@IsUsed", SqlDbType.Bit,1),
                    new SqlParameter("@Channel", SqlDbType.SmallInt,2),
                    new SqlParameter("@ReaderType", SqlDbType.SmallInt,2),
                    new SqlParameter("@Baud", SqlDbType.Int,4)};
			parameters[0].Value = model.TerminalNo;
			parameters[1].Value = model.FullName;
			parameters[2].Value = model.MapNo;
			parameters[3].Value = model.X;
			parameters[4].Value = model.Y;
			parameters[5].Value = model.IsUsed;
            parameters[6].Value = model.Channel;
            parameters[7].Value = model.ReaderType;
            parameters[8].Value = model.Baud;
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			return rows > 0;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string TerminalNo)
		{
			
			// Removes only the PLS_Terminal row. Any placements of that terminal in
			// PLS_MapTerminal remain until DeleteMapTerminal is called for it.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from PLS_Terminal ");
			strSql.Append(" where TerminalNo=@TerminalNo ");
			SqlParameter[] parameters = {
					new SqlParameter("@TerminalNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = TerminalNo;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			return rows > 0;
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_Terminal GetModel(string TerminalNo)
        {
            // With a TerminalNo, loads that terminal. With null, empty or whitespace, it loads
            // instead the terminal with the highest TerminalNo. Values compare as text, so "T9"
            // sorts above "T10". Returns null when nothing matches or the table is empty.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TerminalNo, FullName, MapNo, X, Y, IsUsed, Channel, ReaderType, Baud  ");
            strSql.Append("  from PLS_Terminal ");
            strSql.Append(" where TerminalNo=@TerminalNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@TerminalNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = TerminalNo;
            {
                if (string.IsNullOrWhiteSpace(TerminalNo))
                {
                    // This fallback query selects all columns while the keyed query lists them by
                    // name; the entity is built from whichever reader is open.
                    using (IDataReader dr = DbHelperSQL.ExecuteReader("select top 1 *    from PLS_Terminal order by TerminalNo desc", null))
                    {
                        if (dr.Read())
                        {
                            // Returning inside the using block still disposes the reader before
                            // the method exits.
                            return new TordeNia.ParkLotSystem.Entity.PLS_Terminal(dr);
                        }
                    }
                }
                else
                {
                    using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
                    {
                        if (dr.Read())
                        {
                            return new TordeNia.ParkLotSystem.Entity.PLS_Terminal(dr);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_Terminal> GetList()
        {
            // Returns every terminal with all columns, in the order the server delivers them. An
            // empty table gives an empty list, not null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * from  PLS_Terminal ");
            IList<TordeNia.ParkLotSystem.Entity.PLS_Terminal> mList = new List<TordeNia.ParkLotSystem.Entity.PLS_Terminal>();
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), null))
            {
                while (dr.Read())
                {
                    mList.Add(new TordeNia.ParkLotSystem.Entity.PLS_Terminal(dr));
                }
            }
            return mList;
        }

        /// <summary>
        ///  获取所有在地图以外的终端
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_Terminal> GetListOutMap(string mapNo)
        {
            // Lists terminals that have no placement on the given map, whether or not they are
            // placed on other maps. MapNo, X and Y in these rows come from PLS_Terminal itself,
            // not from any placement. A null map number is sent as an empty string.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select [TerminalNo],[FullName],[MapNo],[X],[Y],[IsUsed],[Channel],[ReaderType],[Baud] from PLS_Terminal where TerminalNo not in (select TerminalNo from PLS_MapTerminal where MapNo=@MapNo)");
            SqlParameter[] parameters = {
					new SqlParameter("@MapNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = mapNo ?? string.Empty;
            IList<TordeNia.ParkLotSystem.Entity.PLS_Terminal> mList = new List<TordeNia.ParkLotSystem.Entity.PLS_Terminal>();
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                while (dr.Read())
                {
                    mList.Add(new TordeNia.ParkLotSystem.Entity.PLS_Terminal(dr));
                }
            }
            return mList;
        }

        /// <summary>
        ///  获取所有在地图以内的终端
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_Terminal> GetListInMap(string mapNo)
        {
            // Lists the placements on the given map. TerminalNo, MapNo, X and Y come from
            // PLS_MapTerminal, so the position is the per-map one, while name, in-use flag and
            // serial settings come from PLS_Terminal. Because of the left join, a placement whose
            // terminal row has been deleted still appears, with those PLS_Terminal columns null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select a.[TerminalNo],b.[FullName],a.[MapNo],a.[X],a.[Y],b.[IsUsed],b.[Channel],b.[ReaderType],b.[Baud] from PLS_MapTerminal a left join PLS_Terminal b on a.TerminalNo=b.TerminalNo where a.MapNo=@MapNo");
            SqlParameter[] parameters = {
					new SqlParameter("@MapNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = mapNo ?? string.Empty;
            IList<TordeNia.ParkLotSystem.Entity.PLS_Terminal> mList = new List<TordeNia.ParkLotSystem.Entity.PLS_Terminal>();
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                while (dr.Read())
                {
                    mList.Add(new TordeNia.ParkLotSystem.Entity.PLS_Terminal(dr));
                }
            }
            return mList;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_Terminal> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {


            // An empty filter becomes an always-true condition, so the procedure always receives a
            // where clause. A caller's filter must likewise be a full clause starting with
            // "where", for example " where IsUsed=1 ".
            if (string.IsNullOrWhiteSpace(where))
            {
                where = " where 2>1 ";
            }
            // The Pageation stored procedure receives table name, column list, key column, filter
            // and sort order as text values rather than as typed query parts. orderBy is passed
            // through unchanged, including null.
            SqlParameter[] parameters = {
                    new SqlParameter("@PageSize", SqlDbType.Int,4),
                    new SqlParameter("@PageIndex", SqlDbType.Int,4),
                    new SqlParameter("@Condition", SqlDbType.VarChar,8000),
                    new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
                    new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)
                    };
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = where;
            parameters[3].Value = "PLS_Terminal";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            parameters[6].Value = "TerminalNo";
            // The result is read as two tables: table 0 holds the rows of the requested page, and
            // table 1 holds a single cell with the total number of matching records.
            DataSet ds = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
            IList<TordeNia.ParkLotSystem.Entity.PLS_Terminal> listItems = new List<TordeNia.ParkLotSystem.Entity.PLS_Terminal>();
            // If the procedure yields no DataSet, an empty list is returned and recordCount keeps
            // whatever value the caller passed in.
            if (ds != null)
            {

                if (ds.Tables[0] != null)
                {
                    listItems = TordeNia.ParkLotSystem.Entity.PLS_Terminal.GetList(ds.Tables[0]);
                }
                // The total is read from the first cell of table 1 through its string form, so it
                // counts all matching records, not just those on this page.
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());


            }
            return listItems;
        }
        #endregion  ExtensionMethod

        #region  MapTerminal基本方法

        /// <summary>
        /// 判断是否已存在
        /// </summary>
        public bool ExistsMapTerminal(string terminalNo)
        {
            // True when the terminal is placed on any map at all. A null terminal number is sent
            // as an empty string.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_MapTerminal");
            strSql.Append(" where");
            strSql.Append(" TerminalNo=@TerminalNo");
            SqlParameter[] parameters = {
					new SqlParameter("@TerminalNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = terminalNo ?? string.Empty;
            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 判断是否存在该记录
        /// </summary>
        public bool ExistsMapTerminal(string terminalNo,string mapNo)
        {
            // Checks one specific placement, a terminal on one map. AddMapTerminal does not make
            // this check itself, so calling this first is how a second identical placement is
            // avoided.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_MapTerminal");
            strSql.Append(" where");
            strSql.Append(" MapNo=@MapNo and TerminalNo = @TerminalNo");
            SqlParameter[] parameters = {
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
					new SqlParameter("@TerminalNo", SqlDbType.VarChar,20)
                };
            parameters[0].Value = mapNo;
            parameters[1].Value = terminalNo;
            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool AddMapTerminal(TordeNia.ParkLotSystem.Entity.PLS_Terminal model)
        {
            // Inserts a placement from the model's TerminalNo, MapNo, X and Y; its other fields
            // are ignored.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PLS_MapTerminal(");
            strSql.Append("TerminalNo,MapNo,X,Y");
            strSql.Append(") values (");
            strSql.Append("@TerminalNo,@MapNo,@X,@Y");
            strSql.Append(") ");
            SqlParameter[] parameters = {
					new SqlParameter("@TerminalNo", SqlDbType.VarChar,20),
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
					new SqlParameter("@X", SqlDbType.Int,4),
					new SqlParameter("@Y", SqlDbType.Int,4)};
            parameters[0].Value = model.TerminalNo;
            parameters[1].Value = model.MapNo;
            parameters[2].Value = model.X;
            parameters[3].Value = model.Y;
            // The identity value of the new row is written back into model.AutoID, so the caller's
            // object carries the new key, and success means that value is positive.
            model.AutoID =  DbHelperSQL.ExecuteSqlWithIndentity(strSql.ToString(), parameters);
            return model.AutoID > 0;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool UpdateMapTerminal(TordeNia.ParkLotSystem.Entity.PLS_Terminal model)
        {
            // Moves an existing placement by changing only X and Y. The row is matched by both
            // TerminalNo and MapNo. If no such placement exists, nothing is inserted and the
            // result is false.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_MapTerminal set ");
            strSql.Append("X = @X, ");
            strSql.Append("Y = @Y ");
            strSql.Append("where TerminalNo=@TerminalNo and MapNo = @MapNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@TerminalNo", SqlDbType.VarChar,20),
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
					new SqlParameter("@X", SqlDbType.Int,4),
					new SqlParameter("@Y", SqlDbType.Int,4)};
            parameters[0].Value = model.TerminalNo;
            parameters[1].Value = model.MapNo;
            parameters[2].Value = model.X;
            parameters[3].Value = model.Y;
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows > 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteMapTerminal(string terminalNo)
        {

            // Removes the terminal from every map at once. Returns false when it had no
            // placements.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from PLS_MapTerminal ");
            strSql.Append("where TerminalNo=@TerminalNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@TerminalNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = terminalNo;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows > 0;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteMapTerminal(string terminalNo, string mapNo)
        {
            // Removes the single placement of one terminal on one map; parameters bind by name, so
            // listing MapNo first in the array does not matter.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from PLS_MapTerminal ");
            strSql.Append("where TerminalNo=@TerminalNo and MapNo = @MapNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
					new SqlParameter("@TerminalNo", SqlDbType.VarChar,20)};
            parameters[0].Value = mapNo;
            parameters[1].Value = terminalNo;
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows > 0;
        }
        #endregion  BaseMethod
    }
}
