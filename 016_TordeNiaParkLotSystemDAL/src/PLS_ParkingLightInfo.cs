/*
 * Reads and writes parking light rows in the PLS_ParkingLightInfo table through the static
 * DbHelperSQL helper. Every read starts from one shared SELECT that left-joins the light's probe,
 * that probe's node and that node's switch, and turns each result row into an
 * Entity.PLS_ParkingLightInfo through the entity's reader or DataRow constructor. Single-object
 * lookups return null when nothing matches, and list lookups return an empty list. Writes go
 * through a stored procedure for Add, parameterized UPDATE text for Update and the two
 * UpdateLightStatus overloads, and three related DELETE statements for Delete. The class keeps no
 * mutable state, so each call builds its own SQL and parameters.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.DAL
{
    /// <summary>
    /// 车位灯信息数据访问层
    /// </summary>
    public class PLS_ParkingLightInfo : IPLS_ParkingLightInfo
    {
        #region SQL脚本

        /// <summary>
        /// Base query shared by the list and lookup methods, which append their own WHERE and ORDER
        /// BY text, so it must end without a clause. The LEFT JOIN chain runs from light to probe
        /// to node to switch, so a light with no probe is still returned and its NodePlace, node
        /// and switch columns come back null.
        /// </summary>
        private const string SQL_SELECT = @"
	        SELECT a.AutoID,a.ParkingLightNo,a.ParkingLightName,a.ParkingLightHeight,a.ParkingLightWidth
		          ,a.ParkingLightX,a.ParkingLightY,a.MapNo,a.AreaNo,a.ProbeNo,a.ControlBySystem
		          ,a.MaxParkLotNum,a.LightStatus,a.LightStatusUpdateTime
		          ,b.NodePlace
		          ,c.NodeName,c.NodeIP
		          ,d.SwitchName,d.SwitchIP
	          FROM PLS_ParkingLightInfo a
         LEFT JOIN PLS_ProbeInfo b
		        on a.ProbeNo=b.ProbeNo
         LEFT JOIN PLS_NodeInfo c
		        on b.NodeNo=c.NodeNo
         LEFT JOIN PLS_SwitchInfo d
		        on c.SwitchNo=d.SwitchNo";

        /// <summary>
        /// Same columns and joins as SQL_SELECT with TOP 1, for lookups that want a single row; the
        /// two texts must list the same columns, because both feed the same entity constructor.
        /// </summary>
        private const string SQL_SELECT_TOP1 = @"
	        SELECT TOP 1 a.AutoID,a.ParkingLightNo,a.ParkingLightName,a.ParkingLightHeight,a.ParkingLightWidth
		          ,a.ParkingLightX,a.ParkingLightY,a.MapNo,a.AreaNo,a.ProbeNo,a.ControlBySystem
		          ,a.MaxParkLotNum,a.LightStatus,a.LightStatusUpdateTime
		          ,b.NodePlace
		          ,c.NodeName,c.NodeIP
		          ,d.SwitchName,d.SwitchIP
	          FROM PLS_ParkingLightInfo a
         LEFT JOIN PLS_ProbeInfo b
		        on a.ProbeNo=b.ProbeNo
         LEFT JOIN PLS_NodeInfo c
		        on b.NodeNo=c.NodeNo
         LEFT JOIN PLS_SwitchInfo d
		        on c.SwitchNo=d.SwitchNo";
        #endregion

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string mapNo, string parkingLightName, int AutoID = 0)
		{
			// Counts lights on the same map with the same name, so callers can reject a duplicate
			// name within one map.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select count(1) from PLS_ParkingLightInfo ");
			strSql.Append("where ");
			strSql.Append("MapNo=@MapNo and ParkingLightName = @ParkingLightName ");
			// A positive AutoID means an existing record is being edited, so that record is left
			// out of the count and does not collide with itself. For example, renaming light 7 to
			// "A1" on map M only counts other rows on M that are named "A1".
			if (AutoID>0)
			{
				strSql.Append(" and AutoID<>@AutoID ");
				// SqlParameter values bind by name, so the order of this array does not need to
				// match the order of the placeholders in the SQL.
				SqlParameter[] parameters1 = {
		                new SqlParameter("@ParkingLightName", SqlDbType.VarChar,50),
						new SqlParameter("@AutoID", SqlDbType.Int,4),
                        new SqlParameter("@MapNo", SqlDbType.VarChar,20)			};
				parameters1[0].Value = parkingLightName;
				parameters1[1].Value = AutoID;
                parameters1[2].Value = mapNo;
				return DbHelperSQL.Exists(strSql.ToString(),parameters1);
			}
			else
			{
				SqlParameter[] parameters = {
		                new SqlParameter("@ParkingLightName", SqlDbType.VarChar,50),
			            new SqlParameter("@MapNo", SqlDbType.VarChar,20)			};
				parameters[0].Value = parkingLightName;
                parameters[1].Value = mapNo;
				return DbHelperSQL.Exists(strSql.ToString(),parameters);
			}
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Entity.PLS_ParkingLightInfo model)
		{
			// The stored procedure receives the layout, probe, area and map fields only; AutoID
			// and the LightStatus columns are not sent.
			SqlParameter[] parameters = {
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@ProbeNo", SqlDbType.VarChar,20),
                    new SqlParameter("@ControlBySystem", SqlDbType.Bit),
                    new SqlParameter("@ParkingLightNo", SqlDbType.VarChar,20),
					new SqlParameter("@ParkingLightHeight", SqlDbType.Int,4),
					new SqlParameter("@ParkingLightWidth", SqlDbType.Int,4),
					new SqlParameter("@ParkingLightX", SqlDbType.Int,4),
					new SqlParameter("@ParkingLightY", SqlDbType.Int,4),
					new SqlParameter("@MaxParkLotNum", SqlDbType.Int,4),
					new SqlParameter("@ParkingLightName", SqlDbType.VarChar,50),
					new SqlParameter("@MapNo", SqlDbType.VarChar,20)};
			parameters[0].Value = model.AreaNo;
			parameters[1].Value = model.ProbeNo;
			parameters[2].Value = model.ControlBySystem;
            parameters[3].Value = model.ParkingLightNo;
			parameters[4].Value = model.ParkingLightHeight;
			parameters[5].Value = model.ParkingLightWidth;
			parameters[6].Value = model.ParkingLightX;
			parameters[7].Value = model.ParkingLightY;
			parameters[8].Value = model.MaxParkLotNum;
			parameters[9].Value = model.ParkingLightName;
            parameters[10].Value = model.MapNo;
            int i = 0;
            // The result is the integer that RunProcedure hands back through its out argument,
            // starting from 0.
            DbHelperSQL.RunProcedure("PLS_ParkingLightInfo_Add", parameters, out i);
            return i;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Entity.PLS_ParkingLightInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PLS_ParkingLightInfo set ");
			strSql.Append(" AreaNo = @AreaNo , ");
			strSql.Append(" ProbeNo = @ProbeNo , ");
			strSql.Append(" ControlBySystem = @ControlBySystem , ");
			strSql.Append(" ParkingLightNo = @ParkingLightNo , ");
			strSql.Append(" ParkingLightHeight = @ParkingLightHeight , ");
			strSql.Append(" ParkingLightWidth = @ParkingLightWidth , ");
			strSql.Append(" ParkingLightX = @ParkingLightX , ");
			strSql.Append(" ParkingLightY = @ParkingLightY , ");
			strSql.Append(" MaxParkLotNum = @MaxParkLotNum , ");
			strSql.Append(" ParkingLightName = @ParkingLightName , ");
            strSql.Append(" MapNo = @MapNo  ");
			// The row is located by ParkingLightNo and that same value is written back, so this
			// method cannot change a light's number. LightStatus and LightStatusUpdateTime are
			// left untouched.
			strSql.Append(" where ParkingLightNo=@ParkingLightNo  ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@ProbeNo", SqlDbType.VarChar,20),
					new SqlParameter("@ControlBySystem", SqlDbType.Bit),
					new SqlParameter("@ParkingLightNo", SqlDbType.VarChar,20),
					new SqlParameter("@ParkingLightHeight", SqlDbType.Int,4),
					new SqlParameter("@ParkingLightWidth", SqlDbType.Int,4),
					new SqlParameter("@ParkingLightX", SqlDbType.Int,4),
					new SqlParameter("@ParkingLightY", SqlDbType.Int,4),
					new SqlParameter("@MaxParkLotNum", SqlDbType.Int,4),
					new SqlParameter("@ParkingLightName", SqlDbType.VarChar,50),
                    new SqlParameter("@MapNo", SqlDbType.VarChar,20)};
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.AreaNo;
			parameters[2].Value = model.ProbeNo;
			parameters[3].Value = model.ControlBySystem;
			parameters[4].Value = model.ParkingLightNo;
			parameters[5].Value = model.ParkingLightHeight;
			parameters[6].Value = model.ParkingLightWidth;
			parameters[7].Value = model.ParkingLightX;
			parameters[8].Value = model.ParkingLightY;
			parameters[9].Value = model.MaxParkLotNum;
			parameters[10].Value = model.ParkingLightName;
            parameters[11].Value = model.MapNo;
            

			// Returns true when at least one row was changed; an unknown ParkingLightNo gives
			// false.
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
        /// 更新灯状态
        /// </summary>
        public bool UpdateLightStatus(int autoID, int status, DateTime updateTime)
        {
            // Changes only the status columns, leaving the layout and link fields alone. Status is
            // sent as SmallInt and the time as DateTime.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_ParkingLightInfo set ");
            strSql.Append("LightStatus = @LightStatus, ");
            strSql.Append("LightStatusUpdateTime = @LightStatusUpdateTime ");
            strSql.Append("where AutoID=@AutoID ");

            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
                    new SqlParameter("@LightStatus", SqlDbType.SmallInt),
                    new SqlParameter("@LightStatusUpdateTime", SqlDbType.DateTime)
            };
            parameters[0].Value = autoID;
            parameters[1].Value = status;
            parameters[2].Value = updateTime;

            // False means no row had this AutoID.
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
        /// 更新灯状态
        /// </summary>
        public bool UpdateLightStatus(string parkingLightNo, int status, DateTime updateTime)
        {
            // Same status update as the AutoID overload, but it matches on ParkingLightNo, so
            // every row sharing that number is updated. It returns true if any row changed.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_ParkingLightInfo set ");
            strSql.Append("LightStatus = @LightStatus, ");
            strSql.Append("LightStatusUpdateTime = @LightStatusUpdateTime ");
            strSql.Append("where ParkingLightNo=@ParkingLightNo ");

            SqlParameter[] parameters = {
					new SqlParameter("@ParkingLightNo", SqlDbType.VarChar,20),
                    new SqlParameter("@LightStatus", SqlDbType.SmallInt),
                    new SqlParameter("@LightStatusUpdateTime", SqlDbType.DateTime)
            };
            parameters[0].Value = parkingLightNo;
            parameters[1].Value = status;
            parameters[2].Value = updateTime;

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
		public bool Delete(string  parkingLightNo)
		{
		    #region sql

            // The number is pasted into literal SQL text, so null becomes an empty string and each
            // single quote is doubled to keep the value inside its quotes. For example, O'1
            // becomes O''1.
            string safeLightNo = (parkingLightNo ?? string.Empty).Replace("'", "''");
            List<string> sqlList = new List<string>();
            // Probes are deleted first, because this subquery finds them through the light row; if
            // the light were deleted first, the subquery would match nothing and the probes would
            // remain.
            sqlList.Add(@"delete PLS_ProbeInfo where ProbeNo in (select ProbeNo from PLS_ParkingLightInfo where ParkingLightNo='" + safeLightNo + "') ");
            // Removes the parking-lot-to-light links that point at this light before the light row
            // itself goes.
            sqlList.Add(@"delete PLS_ParkLotLight where ParkingLightNo='" + safeLightNo + "' ");
            sqlList.Add(@"delete from PLS_ParkingLightInfo where ParkingLightNo='" + safeLightNo + "' ");
            // All three statements go to ExecuteSqlTran in one call, and the method reports
            // success when the count it returns is positive.
            int rows = DbHelperSQL.ExecuteSqlTran(sqlList);
		    #endregion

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
		public Entity.PLS_ParkingLightInfo GetModel(string parkingLightNo)
		{
            #region sql
            // The reader is assigned in either branch and disposed by the using blocks there.
            IDataReader reader = null;

            // With no number given, the light with the greatest ParkingLightNo is returned instead
            // of null. Because the sort runs on the column value, a text column orders "9" after
            // "10".
            if (string.IsNullOrEmpty(parkingLightNo))
            {
                reader = DbHelperSQL.ExecuteReader(@"
	        SELECT TOP 1 a.AutoID,a.ParkingLightNo,a.ParkingLightName,a.ParkingLightHeight,a.ParkingLightWidth
		          ,a.ParkingLightX,a.ParkingLightY,a.MapNo,a.AreaNo,a.ProbeNo,a.ControlBySystem
		          ,a.MaxParkLotNum,a.LightStatus,a.LightStatusUpdateTime
		          ,b.NodePlace
		          ,c.NodeName,c.NodeIP
		          ,d.SwitchName,d.SwitchIP
	          FROM PLS_ParkingLightInfo a
         LEFT JOIN PLS_ProbeInfo b
		        on a.ProbeNo=b.ProbeNo
         LEFT JOIN PLS_NodeInfo c
		        on b.NodeNo=c.NodeNo
         LEFT JOIN PLS_SwitchInfo d
		        on c.SwitchNo=d.SwitchNo order by a.ParkingLightNo desc");
                using (reader)
                {
                    if (reader.Read())
                    {
                        return new Entity.PLS_ParkingLightInfo(reader);
                    }
                }
            }
            else
            {
                StringBuilder strSql = new StringBuilder();
                // The explicit number branch uses the shared TOP 1 query filtered by number, and
                // it returns null when no row matches.
                strSql.Append(SQL_SELECT_TOP1);
                strSql.Append(" where a.ParkingLightNo=@ParkingLightNo ");
                SqlParameter[] parameters = {
					        new SqlParameter("@ParkingLightNo", SqlDbType.VarChar,20)			};
                parameters[0].Value = parkingLightNo;
                reader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters);
                using (reader)
                {
                    if (reader.Read())
                    {
                        return new Entity.PLS_ParkingLightInfo(reader);
                    }
                }
            } 
            #endregion
			
			return null;
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.PLS_ParkingLightInfo GetLastModel(string mapNo)
        {
            #region sql

            SqlParameter[] parameters = {
					        new SqlParameter("@MapNo", SqlDbType.VarChar,20)			};
            // A null map becomes an empty string, so only lights whose MapNo is empty can match.
            // The result is the light on that map with the greatest ParkingLightNo, or null.
            parameters[0].Value = mapNo ?? string.Empty;
            using (IDataReader reader = DbHelperSQL.ExecuteReader(
                string.Format("{0} where a.MapNo=@MapNo order by a.ParkingLightNo desc",
                SQL_SELECT_TOP1), parameters))
            {
                if (reader.Read())
                {
                    return new Entity.PLS_ParkingLightInfo(reader);
                }
            }
            #endregion

            return null;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.PLS_ParkingLightInfo GetModelByProbeNo(string probeNo)
        {
            #region sql

            StringBuilder strSql = new StringBuilder();
            // The full query is used rather than TOP 1, but only the first row read is returned.
            // If several lights share the probe, which one comes back depends on the database's
            // row order.
            strSql.Append(SQL_SELECT).Append(" where a.ProbeNo=@ProbeNo");
            SqlParameter[] parameters = {
					        new SqlParameter("@ProbeNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = probeNo;

            using (IDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (reader.Read())
                {
                    return new Entity.PLS_ParkingLightInfo(reader);
                }
            }
            #endregion

            return null;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.PLS_ParkingLightInfo GetModelByParkLotNo(string parkLotNo)
        {
            #region sql
            StringBuilder strSql = new StringBuilder();
            // Parking lots reach lights through the PLS_ParkLotLight link table. When one lot
            // links to several lights, only the first row read is returned.
            strSql.Append(SQL_SELECT).Append(" where a.ParkingLightNo in (select ParkingLightNo from PLS_ParkLotLight where ParkLotNo=@ParkLotNo)");
            SqlParameter[] parameters = {
					        new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = parkLotNo;
            using (IDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (reader.Read())
                {
                    return new Entity.PLS_ParkingLightInfo(reader);
                }
            }
            #endregion

            return null;
        }
		/// <summary>
		/// 获得列表
		/// </summary>
		public IList<Entity.PLS_ParkingLightInfo> GetList()
		{
			#region sql
			//获得查询条件所产生内容

			StringBuilder strSql=new StringBuilder();
			// Every light, newest AutoID first; the list is empty when the table has no rows.
			strSql.Append(SQL_SELECT).Append(" order by a.AutoID desc ");			

			IList<Entity.PLS_ParkingLightInfo> list = new List<Entity.PLS_ParkingLightInfo>();

            #endregion
            using (IDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString()))
            {
                while (reader.Read())
                {
                    list.Add(new Entity.PLS_ParkingLightInfo(reader));
                }
            }
			return list;
		}
        /// <summary>
        /// 获得列表
        /// </summary>
        public IList<Entity.PLS_ParkingLightInfo> GetListByAreaNo(string areaNo)
        {
            #region sql
            //获得查询条件所产生内容

            StringBuilder strSql = new StringBuilder();
            // No ORDER BY, so row order is whatever the database returns.
            strSql.Append(SQL_SELECT).Append(" where a.AreaNo=@AreaNo ");
            SqlParameter[] parameters = {
					        new SqlParameter("@AreaNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = areaNo;

            IList<Entity.PLS_ParkingLightInfo> list = new List<Entity.PLS_ParkingLightInfo>();

            #endregion
            using (IDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                while (reader.Read())
                {
                    list.Add(new Entity.PLS_ParkingLightInfo(reader));
                }
            }
            return list;
        }



        
        /// <summary>
        /// 根据地图获取列表
        /// </summary>
        public IList<Entity.PLS_ParkingLightInfo> GetListByMapNo(string mapNo)
        {
            #region sql
            //获得查询条件所产生内容

            StringBuilder strSql = new StringBuilder();
            // A blank or whitespace map number drops the filter and returns all lights.
            if (string.IsNullOrWhiteSpace(mapNo))
            {      
                strSql.Append(string.Format("{0} order by a.AutoID desc ", SQL_SELECT,mapNo));
            }
            else
            {
                strSql.Append(string.Format("{0} where a.MapNo=@MapNo order by a.AutoID desc ", SQL_SELECT));
            }
               

            // The parameter array is empty in the unfiltered case, because that SQL text has no
            // @MapNo placeholder.
            SqlParameter[] parameters = string.IsNullOrWhiteSpace(mapNo)
                ? new SqlParameter[0]
                : new SqlParameter[] { new SqlParameter("@MapNo", SqlDbType.VarChar, 20) { Value = mapNo } };

            IList<Entity.PLS_ParkingLightInfo> list = new List<Entity.PLS_ParkingLightInfo>();

            #endregion

            using (IDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                while (reader.Read())
                {
                    list.Add(new Entity.PLS_ParkingLightInfo(reader));
                }
            }
            return list;
        }
        /// <summary>
        /// 根据地图和分区获取列表
        /// </summary>
        public IList<Entity.PLS_ParkingLightInfo> GetListByMapNoAndAreaNo(string mapNo,string areaNo)
        {
            #region sql
            //获得查询条件所产生内容

            StringBuilder strSql = new StringBuilder();
            // The always-true 2>1 lets each optional filter below be appended with a leading
            // "and", whichever combination is present.
            strSql.Append(SQL_SELECT).Append(" where 2>1 ");
            List<SqlParameter> parameters = new List<SqlParameter>();
            // With a map given, results are limited to that map, and optionally also to that exact
            // area number.
            if (!string.IsNullOrWhiteSpace(mapNo))
            {
                strSql.Append(" and a.MapNo=@MapNo ");
                parameters.Add(new SqlParameter("@MapNo", SqlDbType.VarChar, 20) { Value = mapNo });

                if (!string.IsNullOrWhiteSpace(areaNo))
                {
                    strSql.Append(" and a.AreaNo=@AreaNo ");
                    parameters.Add(new SqlParameter("@AreaNo", SqlDbType.VarChar, 20) { Value = areaNo });

                }
            }
            else
            {
                // With no map, the area filter widens to every area whose name matches that of the
                // given area number, so same-named areas on other maps are included. With both
                // blank, every light is returned.
                if (!string.IsNullOrWhiteSpace(areaNo))
                {
                    strSql.Append(" and a.AreaNo in (select areano from PLS_AreaInfo where areaname=(select areaname from PLS_AreaInfo where areano=@AreaNo)) ");
                    parameters.Add(new SqlParameter("@AreaNo", SqlDbType.VarChar, 20) { Value = areaNo });
                }
            }
               
            IList<Entity.PLS_ParkingLightInfo> list = new List<Entity.PLS_ParkingLightInfo>();

            #endregion
            using (IDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters.ToArray()))
            {
                while (reader.Read())
                {
                    list.Add(new Entity.PLS_ParkingLightInfo(reader));
                }
            }
            return list;
        }
        /// <summary>
        /// 根据地图和NodeNo获得列表
        /// </summary>
        public IList<Entity.PLS_ParkingLightInfo> GetListByMapNoAndNodeNo(string mapNo, string nodeNo)
        {
            #region sql
            //获得查询条件所产生内容
            StringBuilder strSql = new StringBuilder();
            // The node filter is always applied; the map filter is added in front of it only when
            // mapNo is not blank.
            strSql.Append(SQL_SELECT).Append(" where");
            if (!string.IsNullOrWhiteSpace(mapNo))
            {
                strSql.Append(" a.MapNo=@MapNo and");
            }
            // NodeNo comes from the joined node table, so lights with no probe or whose probe has
            // no node have a null c.NodeNo and never match.
            strSql.Append(" c.NodeNo=@NodeNo");
            SqlParameter[] parameters = {
					        new SqlParameter("@NodeNo", SqlDbType.VarChar, 20),
					        new SqlParameter("@MapNo", SqlDbType.VarChar, 20)			};
            parameters[0].Value = nodeNo;
            parameters[1].Value = mapNo ?? string.Empty;


            IList<Entity.PLS_ParkingLightInfo> list = new List<Entity.PLS_ParkingLightInfo>();

            #endregion
            using (IDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                while (reader.Read())
                {
                    list.Add(new Entity.PLS_ParkingLightInfo(reader));
                }
            }
            return list;
        }
        /// <summary>
        /// 根据地址查找车位灯
        /// </summary>
        /// <param name="mapNo">地图编号</param>
        /// <param name="probeNo">探头</param>
        public IList<Entity.PLS_ParkingLightInfo> GetListByMapNoAndProbeNo(string mapNo, string probeNo)
        {
            #region sql
            StringBuilder strSql = new StringBuilder();
            // Both map and probe must match exactly, and more than one light can be returned.
            strSql.Append(SQL_SELECT).Append(" where a.MapNo=@MapNo and a.ProbeNo=@ProbeNo");
            SqlParameter[] parameters = {
					        new SqlParameter("@MapNo", SqlDbType.VarChar,20),
                            new SqlParameter("@ProbeNo", SqlDbType.VarChar,20)
            };
            parameters[0].Value = mapNo;
            parameters[1].Value = probeNo;


            IList<Entity.PLS_ParkingLightInfo> list = new List<Entity.PLS_ParkingLightInfo>();

            #endregion
            using (IDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                while (reader.Read())
                {
                    list.Add(new Entity.PLS_ParkingLightInfo(reader));
                }
            }
            return list;
        }
        /// <summary>
        /// 根据地图和关键字获得列表
        /// </summary>
        public IList<Entity.PLS_ParkingLightInfo> GetListByMapNoAndKey(string mapNo, string key)
        {
            #region sql
            //获得查询条件所产生内容

            StringBuilder strSql = new StringBuilder();
            // Substring match on the light name within one map. A null key becomes an empty
            // string, giving '%%', which matches every light on the map whose name is not null.
            // Any % or _ in the key acts as a LIKE wildcard.
            strSql.Append(SQL_SELECT).Append(" where a.MapNo=@MapNo and a.ParkingLightName like '%' + @Key + '%' ");
            SqlParameter[] parameters = {
					        new SqlParameter("@MapNo", SqlDbType.VarChar,20),
					        new SqlParameter("@Key", SqlDbType.VarChar)			};
            parameters[0].Value = mapNo;
            parameters[1].Value = key ?? string.Empty;


            IList<Entity.PLS_ParkingLightInfo> list = new List<Entity.PLS_ParkingLightInfo>();

            #endregion
            using (IDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                while (reader.Read())
                {
                    list.Add(new Entity.PLS_ParkingLightInfo(reader));
                }
            }
            return list;
        }
        /// <summary>
        /// 获得分页列表
        /// </summary>
        public IList<Entity.PLS_ParkingLightInfo> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            //参数信息
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
					new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
            };

            // A blank condition is replaced with the always-true " where 2>1 ", so the paging
            // procedure always receives a condition string.
            if (string.IsNullOrWhiteSpace(where))
            {
                where = " where 2>1 ";
            }

            //设置参数值
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = where;
            // The procedure pages over the bare PLS_ParkingLightInfo table with "*" and key column
            // AutoID, not over the joined query. That means the NodePlace, node and switch columns
            // are not part of these rows.
            parameters[3].Value = "PLS_ParkingLightInfo";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            parameters[6].Value = "AutoID";

            //返回结果
            DataSet dataSet = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");

            IList<Entity.PLS_ParkingLightInfo> list = new List<Entity.PLS_ParkingLightInfo>();
            // When no DataSet comes back, the list stays empty and recordCount keeps the caller's
            // value.
            if (dataSet != null)
            {
                if (dataSet.Tables[0] != null)
                {
                    for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                    {
                        // The first table holds the requested page, and each row is built through
                        // the entity's DataRow constructor.
                        list.Add(new Entity.PLS_ParkingLightInfo(dataSet.Tables[0].Rows[i]));
                    }

                    //读取总记录数
                    recordCount = Convert.ToInt32(dataSet.Tables[1].Rows[0][0].ToString());
                }
            }
            // The second table's first cell is read as the total number of matching records and
            // written to recordCount.
            return list;
        }
	}
}
