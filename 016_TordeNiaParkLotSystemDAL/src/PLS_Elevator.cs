/*
 * Reads and writes elevators and their placements on maps. One group of methods works on
 * PLS_Elevator rows, which hold an elevator's number, name, open times and floors. The other group
 * works on PLS_MapElevator rows, which tie an elevator to a map with an X/Y position and a button
 * name. Every query goes through DbHelperSQL, and reads turn each row into an Entity.PLS_Elevator.
 * The two SQL constants are shared starting queries that methods extend with a where clause; the
 * map query left joins the elevator's details so one entity carries both the placement and the
 * elevator fields.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.DAL
{
	/// <summary>
	/// 数据访问类:PLS_Elevator
	/// </summary>
	public class PLS_Elevator : IPLS_Elevator
	{
		/// <summary>
		/// 电梯 SQL
		/// </summary>
		private const string SQL_PLS_ELEVATOR = "select ElevatorNo,FullName,StartOpenTime,EndOpenTime,ValidFloors from PLS_Elevator";
		/// <summary>
		/// 电梯 地图 SQL
		/// </summary>
		private const string SQL_PLS_MAPELEVATOR = @"select a.AutoID,a.ElevatorNo,a.MapNo,a.X,a.Y,a.ButtonName,b.FullName,b.StartOpenTime,b.EndOpenTime,b.ValidFloors 
                    from PLS_MapElevator a 
               left join PLS_Elevator b 
                      on a.ElevatorNo=b.ElevatorNo";

        #region PLS_Elevator

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string elevatorNo)
		{
			// True when at least one elevator row has this number; the count query's result is
			// judged by DbHelperSQL.Exists.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from PLS_Elevator");
			strSql.Append(" where");
			strSql.Append(" ElevatorNo=@ElevatorNo");
			SqlParameter[] parameters = {
					new SqlParameter("@ElevatorNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = elevatorNo;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string elevatorNo, string fullName)
		{
			// Name-uniqueness check that ignores the elevator itself: it counts rows with the same
			// FullName but a different ElevatorNo. For example, if elevator E1 already has this
			// name, checking E1 returns false, while checking E2 returns true.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from PLS_Elevator");
			strSql.Append(" where");
			strSql.Append(" FullName = @FullName");
			strSql.Append(" and ElevatorNo!=@ElevatorNo");
			SqlParameter[] parameters = {
					new SqlParameter("@FullName", SqlDbType.VarChar,32),
					new SqlParameter("@ElevatorNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = fullName;
			parameters[1].Value = elevatorNo;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool ExistsName(string fullName)
        {
            // Counts any row with this FullName and excludes no number, so it suits a new elevator
            // that has no row yet.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_Elevator");
            strSql.Append(" where");
            strSql.Append(" FullName = @FullName");
            SqlParameter[] parameters = {
					new SqlParameter("@FullName", SqlDbType.VarChar,32)			};
            parameters[0].Value = fullName;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Entity.PLS_Elevator model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into PLS_Elevator(");
			strSql.Append("ElevatorNo,FullName,StartOpenTime,EndOpenTime,ValidFloors");
			strSql.Append(") values (");
			strSql.Append("@ElevatorNo,@FullName,@StartOpenTime,@EndOpenTime,@ValidFloors");
			strSql.Append(") ");
			SqlParameter[] parameters = {
					new SqlParameter("@ElevatorNo", SqlDbType.VarChar,20) ,//电梯编号
					new SqlParameter("@FullName", SqlDbType.VarChar,32),//电梯名称
					new SqlParameter("@StartOpenTime", SqlDbType.VarChar,5),//开始时间
					new SqlParameter("@EndOpenTime", SqlDbType.VarChar,5),//结束时间
					new SqlParameter("@ValidFloors", SqlDbType.VarChar,100)//开放楼层
            };
			// The entity's NetMapObjectNo supplies the ElevatorNo column here and in every other
			// write in this class.
			parameters[0].Value = model.NetMapObjectNo;
			parameters[1].Value = model.FullName;
			parameters[2].Value = model.StartOpenTime;
			parameters[3].Value = model.EndOpenTime;
			parameters[4].Value = model.ValidFloors;

			// Success means the insert affected at least one row.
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
		/// 更新一条数据
		/// </summary>
		public bool Update(Entity.PLS_Elevator model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PLS_Elevator set");
			strSql.Append(" ElevatorNo = @ElevatorNo,");
			strSql.Append(" FullName = @FullName,");
			strSql.Append(" StartOpenTime = @StartOpenTime,");
			strSql.Append(" EndOpenTime = @EndOpenTime,");
			strSql.Append(" ValidFloors = @ValidFloors");
			// ElevatorNo is both set and matched from the same parameter, so an elevator's number
			// never changes through Update. A model whose number has no row updates nothing and
			// returns false.
			strSql.Append(" where ElevatorNo=@ElevatorNo");
			SqlParameter[] parameters = {
					new SqlParameter("@ElevatorNo", SqlDbType.VarChar,20),//电梯编号
					new SqlParameter("@FullName", SqlDbType.VarChar,32),//电梯名称
					new SqlParameter("@StartOpenTime", SqlDbType.VarChar,5),//开始时间
					new SqlParameter("@EndOpenTime", SqlDbType.VarChar,5),//结束时间
					new SqlParameter("@ValidFloors", SqlDbType.VarChar,100)//开放楼层
            };
			parameters[0].Value = model.NetMapObjectNo;
			parameters[1].Value = model.FullName;
			parameters[2].Value = model.StartOpenTime;
			parameters[3].Value = model.EndOpenTime;
			parameters[4].Value = model.ValidFloors;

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
		/// 删除一条数据
		/// </summary>
		public bool Delete(string elevatorNo)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from PLS_Elevator");
			strSql.Append(" where ElevatorNo=@ElevatorNo");
			SqlParameter[] parameters = {
					new SqlParameter("@ElevatorNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = elevatorNo;

			// Only the PLS_Elevator row is deleted; any PLS_MapElevator placements for the same
			// number stay until DeleteMapElevator removes them.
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
		public Entity.PLS_Elevator GetModel(string elevatorNo)
		{
			StringBuilder strSql = new StringBuilder(SQL_PLS_ELEVATOR);
            strSql.Append(" where ElevatorNo=@ElevatorNo");
			SqlParameter[] parameters = {
					new SqlParameter("@ElevatorNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = elevatorNo;

			// A null, empty or whitespace number does not mean "no match". Instead it returns the
			// row that sorts last by ElevatorNo; for example, with E01 and E02 stored it returns
			// E02. The parameter built above is not used on this branch.
			if (String.IsNullOrWhiteSpace(elevatorNo))
			{
                using (IDataReader reader = DbHelperSQL.ExecuteReader("select top 1 ElevatorNo,FullName,StartOpenTime,EndOpenTime,ValidFloors from PLS_Elevator order by ElevatorNo desc", null)) {
                    if (reader.Read()) {
                        return new Entity.PLS_Elevator(reader);
                    }            
                }
			}
			else {
                using (IDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
				if (reader.Read())
				{
                    return new Entity.PLS_Elevator(reader);
				}
			}
			// Reached when the number matches no row, or when the table is empty on the
			// blank-number branch.
			return null;
		}

        /// <summary>
        /// 根据地图和电梯编号查找电梯信息
        /// </summary>
        /// <param name="elevatorNo">电梯编号</param>
        /// <param name="mapNo">地图编号</param>
        /// <returns>电梯信息</returns>
        public Entity.PLS_Elevator GetMapElevator(string elevatorNo, string mapNo)
        {
            // Filters the joined placement query by both map and elevator. Because of the left
            // join, a placement whose elevator row is missing still comes back, with the elevator
            // columns empty. Only the first matching row is returned, since the loop returns on
            // its first pass.
            StringBuilder strSql = new StringBuilder(SQL_PLS_MAPELEVATOR);
            strSql.Append(" where a.MapNo=@MapNo");
            strSql.Append(" and a.ElevatorNo=@ElevatorNo");
            SqlParameter[] parameters = {
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),//地图编号
					new SqlParameter("@ElevatorNo", SqlDbType.VarChar,20)//电梯编号
			};
            parameters[0].Value = mapNo;
            parameters[1].Value = elevatorNo;
            using (IDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            while (reader.Read())
            {
                return new Entity.PLS_Elevator(reader);
            }
            return null;
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<Entity.PLS_Elevator> GetList()
		{
			// Returns every elevator with no filter or ordering; an empty table gives an empty
			// list, not null.
			IList<Entity.PLS_Elevator> list = new List<Entity.PLS_Elevator>();
			//查询数据库中相应的数据区将数据添至ToboList中
			using (IDataReader reader = DbHelperSQL.ExecuteReader(SQL_PLS_ELEVATOR))
			while (reader.Read())
			{
                list.Add(new Entity.PLS_Elevator(reader));
			}
			return list;
		}

        /// <summary>
        /// 获取当前不在地图中的电梯
        /// </summary>
        /// <param name="mapNo"></param>
        /// <returns></returns>
        public IList<Entity.PLS_Elevator> GetListOutMap(string mapNo)
        {
            // Returns elevators that have no placement row on this map through a NOT IN subquery.
            // An elevator placed only on other maps is still included, so each map offers its own
            // choice of elevators.
            StringBuilder strSql = new StringBuilder(SQL_PLS_ELEVATOR);
            strSql.Append(@" where ElevatorNo not in (select ElevatorNo from PLS_MapElevator where MapNo=@MapNo)");
            SqlParameter[] parameters = {
					new SqlParameter("@MapNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = mapNo;
            IList<Entity.PLS_Elevator> list = new List<Entity.PLS_Elevator>();
            //查询数据库中相应的数据区将数据添至ToboList中
            using (IDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            while (reader.Read())
            {
                list.Add(new Entity.PLS_Elevator(reader));
            }
            return list;
        }

        /// <summary>
        /// Returns one entity per placement on the map, each carrying the joined elevator details.
        /// An elevator placed more than once on the same map appears once for each placement.
        /// </summary>
        public IList<Entity.PLS_Elevator> GetListInMap(string mapNo)
        {

            StringBuilder strSql = new StringBuilder(SQL_PLS_MAPELEVATOR);
            strSql.Append(" where a.MapNo=@MapNo");
            SqlParameter[] parameters = {
					new SqlParameter("@MapNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = mapNo;
            IList<Entity.PLS_Elevator> list = new List<Entity.PLS_Elevator>();
            //查询数据库中相应的数据区将数据添至ToboList中
            using (IDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            while (reader.Read())
            {
                list.Add(new Entity.PLS_Elevator(reader));
            }
            return list;
        }


		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<Entity.PLS_Elevator> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
		{
			
			// A blank condition becomes an always-true one, so the procedure never receives an
			// empty condition. The default carries the where keyword itself, and a caller's own
			// condition is passed on unchanged in the same form.
			if ( string.IsNullOrWhiteSpace( where ) )
			{
				where = " where 2>1 ";
			}

			// Inputs for the stored procedure Pageation: the page size and index, the condition,
			// the table name, the selected fields ("*"), the order and the key column ElevatorNo.
			SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
			parameters[0].Value = pageSize;
			parameters[1].Value = pageIndex;
			parameters[2].Value = where;
			parameters[3].Value = "PLS_Elevator";
			parameters[4].Value = "*";
			parameters[5].Value = orderBy;
			parameters[6].Value = "ElevatorNo";

			// The result is read as two tables. The first holds the page's rows and is turned into
			// entities by the entity's static GetList. recordCount takes the first cell of the
			// second table; if that cell holds 23, recordCount becomes 23 whatever page was asked
			// for.
			DataSet result = DbHelperSQL.RunProcedure( "Pageation", parameters, "ds" );
			IList<Entity.PLS_Elevator> list = new List<Entity.PLS_Elevator>();
			if ( result != null )
			{
				if ( result.Tables[ 0 ] != null )
				{
					list = Entity.PLS_Elevator.GetList( result.Tables[ 0 ] );
				}

				//总记录数
				recordCount = Convert.ToInt32( result.Tables[ 1 ].Rows[ 0 ][ 0 ].ToString() );
			}
			// When the procedure returns no DataSet, the list is empty and recordCount keeps the
			// value the caller passed in.
			return list;
		}

		#endregion  PLS_Elevator

        #region PLS_MapElevator

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool ExistsMapElevator(string elevatorNo)
        {
            // True when the elevator is placed on any map at all.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_MapElevator");
            strSql.Append(" where");
            strSql.Append(" ElevatorNo=@ElevatorNo");
            SqlParameter[] parameters = {
					new SqlParameter("@ElevatorNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = elevatorNo;
            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool ExistsMapElevator(string elevatorNo, string mapNo)
        {
            // True only when the elevator has a placement on this one map.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_MapElevator");
            strSql.Append(" where");
            strSql.Append(" MapNo=@MapNo and ElevatorNo = @ElevatorNo");
            SqlParameter[] parameters = {
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),//停车区域编号
					new SqlParameter("@ElevatorNo", SqlDbType.VarChar,20) //电梯编号
			};
            parameters[0].Value = mapNo;
            parameters[1].Value = elevatorNo;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool ExistsMapElevatorButtonName(string elevatorNo, string buttonName, string mapNo)
        {
            // Counts placements of this elevator that use the same button name on maps other than
            // mapNo. A placement with that name on mapNo itself does not count, so keeping the
            // current name on the current map passes the check.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_MapElevator");
            strSql.Append(" where");
            strSql.Append(" ElevatorNo=@ElevatorNo and ButtonName=@ButtonName and MapNo!=@MapNo");
            SqlParameter[] parameters = {
					new SqlParameter("@ElevatorNo", SqlDbType.VarChar,20),
                    new SqlParameter("@ButtonName", SqlDbType.VarChar,20),
					new SqlParameter("@MapNo", SqlDbType.VarChar,20) //地图编号
			};
            parameters[0].Value = elevatorNo;
            parameters[1].Value = buttonName;
            parameters[2].Value = mapNo;
            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool AddMapElevator(Entity.PLS_Elevator model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PLS_MapElevator(");
            strSql.Append("ElevatorNo,MapNo,X,Y,ButtonName");
            strSql.Append(") values (");
            strSql.Append("@ElevatorNo,@MapNo,@X,@Y,@ButtonName");
            strSql.Append(") ");
            SqlParameter[] parameters = {
					new SqlParameter("@ElevatorNo", SqlDbType.VarChar,20) ,//电梯ID
						new SqlParameter("@MapNo", SqlDbType.VarChar,20) ,//地图编号
						new SqlParameter("@X", SqlDbType.Int,4),//X轴
						new SqlParameter("@Y", SqlDbType.Int,4),//Y轴
                        new SqlParameter("@ButtonName", SqlDbType.VarChar,20)//按键名称
			};
            parameters[0].Value = model.NetMapObjectNo;
            parameters[1].Value = model.MapNo;
            parameters[2].Value = model.X;
            parameters[3].Value = model.Y;
            parameters[4].Value = model.ButtonName;
            // Inserts the placement and writes the new identity value back into model.AutoID.
            // Success is judged by that identity being above zero rather than by a row count.
            model.AutoID = DbHelperSQL.ExecuteSqlWithIndentity(strSql.ToString(), parameters);
            return model.AutoID > 0;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool UpdateMapElevator(Entity.PLS_Elevator model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_MapElevator set ");
            strSql.Append("X = @X, ");
            strSql.Append("Y = @Y, ");
            strSql.Append("ButtonName = @ButtonName ");
            // Matches by elevator and map rather than by AutoID. If one elevator has several
            // placements on the same map, all of them receive the same X, Y and ButtonName, and
            // rows reports how many changed.
            strSql.Append("where ElevatorNo=@ElevatorNo and MapNo = @MapNo ");
            SqlParameter[] parameters = {
                    new SqlParameter("@ElevatorNo", SqlDbType.VarChar,20),//电梯编号
					new SqlParameter("@MapNo", SqlDbType.VarChar,20) ,//地图编号
					new SqlParameter("@X", SqlDbType.Int,4),//X轴
					new SqlParameter("@Y", SqlDbType.Int,4),//Y轴
                    new SqlParameter("@ButtonName", SqlDbType.VarChar,20)//按键名称
			};
            parameters[0].Value = model.NetMapObjectNo;
            parameters[1].Value = model.MapNo;
            parameters[2].Value = model.X;
            parameters[3].Value = model.Y;
            parameters[4].Value = model.ButtonName;


            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows > 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteMapElevator(string elevatorNo)
        {
            // Removes this elevator's placements on every map; it returns false when the elevator
            // was not placed anywhere.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from PLS_MapElevator ");
            strSql.Append("where ElevatorNo=@ElevatorNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@ElevatorNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = elevatorNo;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows > 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteMapElevator(string elevatorNo, string mapNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from PLS_MapElevator ");
            strSql.Append("where ElevatorNo=@ElevatorNo and MapNo = @MapNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),//地图编号
					new SqlParameter("@ElevatorNo", SqlDbType.VarChar,20)//电梯编号
			};
            
            // Parameters are bound by name, so the array listing MapNo before ElevatorNo does not
            // affect the query. Only the placement on this one map is removed.
            parameters[0].Value = mapNo;
            parameters[1].Value = elevatorNo;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows > 0;
        }
        #endregion
    }
}
