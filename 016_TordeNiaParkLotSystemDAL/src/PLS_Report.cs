/*
 * Reads and writes parking-space occupancy records in the PLS_Report table of a SQL Server
 * database through the static DbHelperSQL helper. It also builds report queries that join those
 * records with the space, area and map tables. Single-record methods run fixed parameterized
 * statements. The filtered list methods build SQL text in a StringBuilder alongside a matching
 * SqlParameter list, starting from the always-true condition "2>1" so each optional filter can be
 * appended as "and ...". Readers become entities row by row through entity constructors, while the
 * two paged methods call a stored procedure that returns a page table and a total-count table.
 */
using System;
using System.Data; 
using System.Data.SqlClient;
using System.Text;
using System.Data.OleDb;
using TordeNia.ParkLotSystem.Interface;

namespace TordeNia.ParkLotSystem.DAL
{
		/// <summary>
		/// Keeps no fields; each call builds its own command text and parameters, so calls do not
		/// depend on one another or on their order.
		/// </summary>
		public class PLS_Report:IPLS_Report
	{
   		     
      	/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(TordeNia.ParkLotSystem.Entity.PLS_Report model)
		{
			// Inserts one record from the model's five writable columns; AutoID is not sent, and
			// the trailing select @@IDENTITY returns the identity value generated by the insert as
			// the single result.
			StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into PLS_Report(");
            strSql.Append("ParkLotNo,Status,InDate,OutDate,CarNo");
            strSql.Append(") values (");
            strSql.Append("@ParkLotNo,@Status,@InDate,@OutDate,@CarNo");
            strSql.Append(") ");
            strSql.Append(";select @@IDENTITY");
			// Parameter order must match the index assignments below; ParkLotNo is declared
			// VarChar and CarNo NVarChar, each with size 20.
			SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@InDate", SqlDbType.DateTime),
					new SqlParameter("@OutDate", SqlDbType.DateTime),
					new SqlParameter("@CarNo", SqlDbType.NVarChar,20)};
			parameters[0].Value = model.ParkLotNo;
			parameters[1].Value = model.Status;
			parameters[2].Value = model.InDate;
			parameters[3].Value = model.OutDate;
			parameters[4].Value = model.CarNo;

			// A null result yields 0, so callers can treat 0 as no id returned; otherwise the
			// scalar, e.g. a decimal 57 from @@IDENTITY, is converted to the int 57.
			object newId = DbHelperSQL.GetSingle(strSql.ToString(),parameters);
			if (newId == null)
			{
				return 0;
			}
			else
			{
				return  Convert.ToInt32(newId);
			}			
		}  
		
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(TordeNia.ParkLotSystem.Entity.PLS_Report model)
		{
			// Overwrites all five data columns of the row whose AutoID equals model.AutoID; the
			// image path columns that the list queries read are not touched here.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PLS_Report set ");
			strSql.Append(" ParkLotNo = @ParkLotNo , ");
			strSql.Append(" Status = @Status , ");
			strSql.Append(" InDate = @InDate , ");
			strSql.Append(" OutDate = @OutDate , ");
			strSql.Append(" CarNo = @CarNo  ");
			strSql.Append(" where AutoID=@AutoID ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@InDate", SqlDbType.DateTime),
					new SqlParameter("@OutDate", SqlDbType.DateTime),
					new SqlParameter("@CarNo", SqlDbType.NVarChar,20)};
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.ParkLotNo;
			parameters[2].Value = model.Status;
			parameters[3].Value = model.InDate;
			parameters[4].Value = model.OutDate;
			parameters[5].Value = model.CarNo;

			// True when at least one row was updated, false when no row has that AutoID.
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
        /// 清除过期数据
        /// </summary>
        public bool Clear(int Day)
        {
            // Removes every record whose InDate is earlier than the server's current time minus
            // Day days, e.g. Day 30 at noon deletes rows that came in before noon thirty days
            // earlier; the int is written straight into the statement text rather than passed as a
            // parameter.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete  pls_report where InDate< DATEADD(day,-" + Day + ",getdate()) " );
          
           

            // Returns false both when nothing was old enough and when the table was empty; the
            // number of deleted rows is not reported.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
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
		public bool Delete(int AutoID)
		{
			
			// Deletes the row with this AutoID; true only if a row was actually removed.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from PLS_Report ");
			strSql.Append(" where AutoID=@AutoID" );
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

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
		public TordeNia.ParkLotSystem.Entity.PLS_Report GetModel(int AutoID)
		{
			
			// Uses select *, so the entity constructor receives whatever columns the table
			// currently has.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select *  ");
			strSql.Append("  from PLS_Report ");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

			// The using covers the if, so the reader is disposed on both paths, including the
			// return of the built entity; null means no row matched.
			using (IDataReader dr=DbHelperSQL.ExecuteReader(strSql.ToString(),parameters))
			if(dr.Read())
			{
				return new TordeNia.ParkLotSystem.Entity.PLS_Report(dr);
			}						
			else return null;
		}

        /// <summary>
        /// 得到一个对象实体列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Report> GetList()
        {

            // Loads every record with no filter or order, so list order is whatever the server
            // returns and the list grows with the table.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * from  PLS_Report ");

            System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Report> list = new System.Collections.Generic.List<TordeNia.ParkLotSystem.Entity.PLS_Report>();
            // The using covers the while loop, so the reader is closed once all rows are read.
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString()))
            while (dr.Read())
            {

                list.Add(new TordeNia.ParkLotSystem.Entity.PLS_Report(dr));
            }
            return list;
        }
		/// <summary>
		/// 得到一个对象实体列表
		/// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Report> GetList(string mapno,DateTime bdate,DateTime edate,string areano)
		{
			
			// Returns records that entered or left within the half-open window from bdate up to
			// but excluding edate, optionally narrowed by map and area through a left join to
			// PLS_ParkLotInfo.
			StringBuilder strSql=new StringBuilder();
            System.Collections.Generic.List<SqlParameter> parameters = new System.Collections.Generic.List<SqlParameter>();
			// The explicit column list matches what the PLS_Report constructor reads, including
			// the two image path columns.
			strSql.Append("select a.AutoID,a.ParkLotNo,a.Status,a.InDate,a.OutDate,a.CarNo,a.ImgDataPathIn,a.ImgDataPathOut from PLS_Report as a left join (select mapno,parklotno,areano from PLS_ParkLotInfo) as b " );
            strSql.Append(" on a.parklotno=b.parklotno  ");
          
            // With a map given, the area filter only narrows within that map; without a map, the
            // area branch below replaces the whole query.
            if (!String.IsNullOrWhiteSpace(mapno))
            {
                strSql.Append(" where 2>1 and b.mapno=@mapno ");
                parameters.Add(new SqlParameter("@mapno", mapno));
                if (!String.IsNullOrWhiteSpace(areano))
                {
                    strSql.Append(" and b.areano=@areano ");
                    parameters.Add(new SqlParameter("@areano", areano));
                }
            }
            else
            {
                if (!String.IsNullOrWhiteSpace(areano))
                {
                    // This rebuilt query selects a.* plus areano and areaname and keeps records
                    // whose area shares the name of the given areano's area, so several area
                    // numbers with one name match together. It already has its where clause, so
                    // the shared date condition below can start with "and".
                    strSql = new StringBuilder();
                    strSql.Append("select a.*,b.areano,areaname from PLS_Report as a left join (select PLS_ParkLotInfo.mapno,parklotno,PLS_ParkLotInfo.AreaNo,AreaName from PLS_ParkLotInfo left join PLS_AreaInfo on PLS_ParkLotInfo.areano=PLS_AreaInfo.areano) as b  on a.parklotno=b.parklotno   where areaname in (select areaname from PLS_AreaInfo where areano=@areano) ");
                    parameters.Add(new SqlParameter("@areano", areano));
                }
                else
                {
                    // The always-true condition gives the date filter below a where clause to
                    // attach to.
                    strSql.Append(" where 2>1 ");
                }

            }
            // Overlap test: with bdate 08:00 and edate 18:00, a record in at 07:00 and out at
            // 09:00 is kept through its outdate, and one in at 17:59 is kept through its indate.
            // One in at 07:00 and out at 19:00 is excluded, because neither time falls inside the
            // window.
            strSql.Append(" and (( indate>=@bdate and indate<@edate ) or ( outdate>=@bdate and outdate<@edate ) )");
            parameters.Add(new SqlParameter("@bdate", bdate));
            parameters.Add(new SqlParameter("@edate", edate));
            strSql.Append(" order by autoid asc ");
            System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Report> list = new System.Collections.Generic.List<TordeNia.ParkLotSystem.Entity.PLS_Report>();
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters.ToArray()))
            while (dr.Read())
            {

                list.Add(new TordeNia.ParkLotSystem.Entity.PLS_Report(dr));
            }
            return list;
		}

        /// <summary>
        /// 得到一个对象实体列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Report> GetListByInDateAndOutDate(string mapno, DateTime bdate, DateTime edate, string areano,string parklotname)
        {
           

            // Returns only stays that both began at or after bdate and ended before edate, so a
            // record whose OutDate is null never matches under SQL comparison rules; results are
            // ordered by space number.
            StringBuilder strSql = new StringBuilder();
            System.Collections.Generic.List<SqlParameter> parameters = new System.Collections.Generic.List<SqlParameter>();
            strSql.Append("select  a.AutoID,a.ParkLotNo,a.Status,a.InDate,a.OutDate,a.CarNo,a.ImgDataPathIn,a.ImgDataPathOut  from PLS_Report as a left join (select PLS_ParkLotInfo.mapno,parklotno,PLS_ParkLotInfo.AreaNo,AreaName,parklotname from PLS_ParkLotInfo left join PLS_AreaInfo on PLS_ParkLotInfo.areano=PLS_AreaInfo.areano) as b " );
            strSql.Append(" on a.parklotno=b.parklotno where 2>1 ");
            if (!String.IsNullOrWhiteSpace(mapno))
            {
                strSql.Append(" and b.mapno=@mapno ");
                parameters.Add(new SqlParameter("@mapno", mapno));
                if (!String.IsNullOrWhiteSpace(areano))
                {
                    strSql.Append(" and b.areano=@areano ");
                    parameters.Add(new SqlParameter("@areano", areano));
                }
            }
            else
            {
                if (!String.IsNullOrWhiteSpace(areano))
                {
                    // Without a map, the area number is widened to every area number sharing its
                    // area name, the same rule GetListByIndate uses.
                    strSql.Append(" and b.areano in ( select areano from PLS_AreaInfo where areaname=(select areaname from PLS_AreaInfo where areano=@areano)) ");
                    parameters.Add(new SqlParameter("@areano", areano));
                }
            }
            // Unlike the map and area checks, this uses IsNullOrEmpty, so a whitespace-only name
            // is still applied as an exact filter.
            if (!string.IsNullOrEmpty(parklotname))
            {
                strSql.Append(" and b.parklotname=@parklotname ");
                parameters.Add(new SqlParameter("@parklotname", parklotname));
            }
            // With bdate 08:00 and edate 18:00, a stay from 09:00 to 17:00 is kept, but one from
            // 07:00 to 10:00 is not, because its in time is before bdate.
            strSql.Append(" and (( indate>=@bdate and outdate<@edate ) )");
            parameters.Add(new SqlParameter("@bdate", bdate));
            parameters.Add(new SqlParameter("@edate", edate));
            strSql.Append(" order by a.parklotno asc ");
            System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Report> list = new System.Collections.Generic.List<TordeNia.ParkLotSystem.Entity.PLS_Report>();
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters.ToArray()))
            while (dr.Read())
            {

                list.Add(new TordeNia.ParkLotSystem.Entity.PLS_Report(dr));
            }
            return list;
        }


        /// <summary>
        /// 得到一个对象实体列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Report> GetListByIndate(string mapno, DateTime bdate, DateTime edate, string areano)
        {
            // Same map and area filters as GetListByInDateAndOutDate without the name, but the
            // window tests InDate alone, so records with no OutDate yet are included.
            StringBuilder strSql=new StringBuilder();
            System.Collections.Generic.List<SqlParameter> parameters = new System.Collections.Generic.List<SqlParameter>();
            strSql.Append("select  a.AutoID,a.ParkLotNo,a.Status,a.InDate,a.OutDate,a.CarNo,a.ImgDataPathIn,a.ImgDataPathOut  from PLS_Report as a left join (select PLS_ParkLotInfo.mapno,parklotno,PLS_ParkLotInfo.AreaNo,AreaName from PLS_ParkLotInfo left join PLS_AreaInfo on PLS_ParkLotInfo.areano=PLS_AreaInfo.areano) as b " );
            strSql.Append(" on a.parklotno=b.parklotno where 2>1 ");
            if (!String.IsNullOrWhiteSpace(mapno))
            {
                strSql.Append(" and b.mapno=@mapno ");
                parameters.Add(new SqlParameter("@mapno", mapno));
                if (!String.IsNullOrWhiteSpace(areano))
                {
                    strSql.Append(" and b.areano=@areano ");
                    parameters.Add(new SqlParameter("@areano", areano));
                }

            }
            else
            {
                if (!String.IsNullOrWhiteSpace(areano))
                {
                    strSql.Append(" and b.areano in ( select areano from PLS_AreaInfo where areaname=(select areaname from PLS_AreaInfo where areano=@areano)) ");
                    parameters.Add(new SqlParameter("@areano", areano));
                }
            }
           
            // Half-open range: an InDate equal to bdate is included, one equal to edate is not.
            strSql.Append(" and (( indate>=@bdate and indate<@edate ))");
            parameters.Add(new SqlParameter("@bdate", bdate));
            parameters.Add(new SqlParameter("@edate", edate));
            strSql.Append(" order by autoid asc ");
            System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Report> list = new System.Collections.Generic.List<TordeNia.ParkLotSystem.Entity.PLS_Report>();
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters.ToArray()))
            while (dr.Read())
            {

                list.Add(new TordeNia.ParkLotSystem.Entity.PLS_Report(dr));
            }
            return list;
        }

        /// <summary>
        /// 得到一个对象实体列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ReportIn> GetListIn(string MapNo)
        {
            // Lists spaces that have PLS_ParkLotStatus rows with status 1 or 4, one row per space
            // carrying its latest indate, together with space, map and area names.
            string  where = "";
            System.Collections.Generic.List<SqlParameter> parameters = new System.Collections.Generic.List<SqlParameter>();
            // A blank value or "-1" means all maps; the filter sits inside the derived table t, so
            // the outer sort still applies to the filtered rows.
            if (!string.IsNullOrWhiteSpace(MapNo) && MapNo != "-1")
            {
                where = " where c.MapNo=@MapNo ";
                parameters.Add(new SqlParameter("@MapNo", MapNo));
            }
            StringBuilder strSql = new StringBuilder();
            // The inner group by reduces each parklotno to max(indate), and getdate() adds the
            // server's current time as nowdate on every row. The left joins keep spaces that lack
            // matching info, map or area rows, leaving those columns null.
            strSql.Append("select * from (select a.indate,a.nowdate,b.ParkLotName,c.FullName,c.MapName,c.MapNo,d.AreaNo,d.AreaName,b.PlateNo from (select parklotno,max(indate) as indate,getdate() as nowdate from PLS_ParkLotStatus  where    status in (1,4) group by parklotno ) as a left join PLS_ParkLotInfo as b on a.parklotno=b.parklotno left join VW_Map as c on b.MapNo=c.MapNo left join PLS_AreaInfo as d on b.AreaNo=d.AreaNo "+ where + ") as t  order by t.indate,t.ParkLotName");
            System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ReportIn> list = new System.Collections.Generic.List<TordeNia.ParkLotSystem.Entity.PLS_ReportIn>();
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters.ToArray()))
            while (dr.Read())
            {

                list.Add(new TordeNia.ParkLotSystem.Entity.PLS_ReportIn(dr));
            }
            return list;
        }

        

        /// <summary>
        /// 得到一个对象实体列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ReportIn> GetListInByLicensePlateNo(string LicensePlateNo)
        {
            // Unlike GetListIn, status rows are not grouped, so each matching PLS_ParkLotStatus
            // row with status 1 or 4 appears with its own image path and plate.
            string  where = "";
            System.Collections.Generic.List<SqlParameter> parameters = new System.Collections.Generic.List<SqlParameter>();
            // The plate is matched as a substring through LIKE, so "123" matches any plate
            // containing 123, and any % or _ in the input act as LIKE wildcards; blank input
            // returns all rows.
            if (!string.IsNullOrWhiteSpace(LicensePlateNo))
            {
                where = " where LicensePlateNo like '%' + @LicensePlateNo + '%' ";
                parameters.Add(new SqlParameter("@LicensePlateNo", LicensePlateNo));
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from (select a.ImgDataPath,a.LicensePlateNo,a.indate,a.nowdate,b.ParkLotName,c.FullName,c.MapName,c.MapNo,d.AreaNo,d.AreaName,b.PlateNo from (select ImgDataPath,LicensePlateNo,parklotno, indate,getdate() as nowdate from PLS_ParkLotStatus  where   status in (1,4)  ) as a left join PLS_ParkLotInfo as b on a.parklotno=b.parklotno left join VW_Map as c on b.MapNo=c.MapNo left join PLS_AreaInfo as d on b.AreaNo=d.AreaNo " + where + ") as t  order by t.indate,t.ParkLotName");
            System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ReportIn> list = new System.Collections.Generic.List<TordeNia.ParkLotSystem.Entity.PLS_ReportIn>();
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters.ToArray()))
            while (dr.Read())
            {

                list.Add(new TordeNia.ParkLotSystem.Entity.PLS_ReportIn(dr));
            }
            return list;
        }

        /// <summary>
        /// 得到一个对象实体列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ReportIn> GetListInByParkLotName(string map,string ParkLotName)
        {
            //分图筛选
            string  where = "where 2>1 ";
            System.Collections.Generic.List<SqlParameter> parameters = new System.Collections.Generic.List<SqlParameter>();
            // The map is used as a filter only when it is longer than five characters, so short
            // values such as "-1" or "" return all maps; map must not be null, because Length is
            // read.
            if (map.Length > 5)
            {
                where += " and c.MapNo=@MapNo ";
                parameters.Add(new SqlParameter("@MapNo", map));
            }
            if (!string.IsNullOrWhiteSpace(ParkLotName))
            {
                where += " and ParkLotName like '%' + @ParkLotName + '%' ";
                parameters.Add(new SqlParameter("@ParkLotName", ParkLotName));
            }
            StringBuilder strSql = new StringBuilder();
            // No status condition is applied, so every PLS_ParkLotStatus row is returned whatever
            // its status, filtered only by map and by a substring of ParkLotName.
            strSql.Append("select * from (select a.ParkLotNo,a.ImgDataPath,a.LicensePlateNo,a.indate,a.nowdate,b.ParkLotName,c.FullName,c.MapName,c.MapNo,d.AreaNo,d.AreaName,b.PlateNo from (select ImgDataPath,LicensePlateNo,parklotno, indate,getdate() as nowdate from PLS_ParkLotStatus    ) as a left join PLS_ParkLotInfo as b on a.parklotno=b.parklotno left join VW_Map as c on b.MapNo=c.MapNo left join PLS_AreaInfo as d on b.AreaNo=d.AreaNo " + where + ") as t  order by t.indate,t.ParkLotName");
            System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ReportIn> list = new System.Collections.Generic.List<TordeNia.ParkLotSystem.Entity.PLS_ReportIn>();
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters.ToArray()))
            while (dr.Read())
            {

                list.Add(new TordeNia.ParkLotSystem.Entity.PLS_ReportIn(dr));
            }
            return list;
        } 


        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Report> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank Where becomes an always-true clause; a supplied Where must carry its own
            // "where" keyword, since the procedure receives it as the whole condition text.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where=" where 2>1 ";
            }
            // Pageation receives the table, column list, order text and key column as strings, and
            // the page size and index as integers; OrderBy is passed on unchanged.
            SqlParameter[] parameters = {
                    new SqlParameter("@PageSize", SqlDbType.Int,4),
                    new SqlParameter("@PageIndex", SqlDbType.Int,4),
                    new SqlParameter("@Condition", SqlDbType.VarChar,8000),
                    new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
                    new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                     new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "PLS_Report";
            parameters[4].Value = " AutoID,ParkLotNo,Status,InDate,OutDate,CarNo,ImgDataPathIn,ImgDataPathOut ";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            // The returned DataSet is read as two tables: the first holds the page rows, and the
            // second a single cell with the total record count.
            DataSet ds = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
            System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Report> list = new System.Collections.Generic.List<TordeNia.ParkLotSystem.Entity.PLS_Report>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // RecordCount is set only here, so when ds is null the caller's value stays as
                    // it was; Tables[1] must exist and have a row, or the count read throws.
                    list = TordeNia.ParkLotSystem.Entity.EntityBase<TordeNia.ParkLotSystem.Entity.PLS_Report>.GetList(ds.Tables[0]);
                    RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
                }

            }
            return list;
        }



        /// <summary>
        /// 分页获取数据列表 VW
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.VW_PLS_ReportLog> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Same paging call as GetList above, run against VW_PLS_ReportLog with all columns
            // selected.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
                    new SqlParameter("@PageSize", SqlDbType.Int,4),
                    new SqlParameter("@PageIndex", SqlDbType.Int,4),
                    new SqlParameter("@Condition", SqlDbType.VarChar,8000),
                    new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
                    new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                     new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "VW_PLS_ReportLog";
            parameters[4].Value = " * ";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            DataSet ds = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
            System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.VW_PLS_ReportLog> list = new System.Collections.Generic.List<TordeNia.ParkLotSystem.Entity.VW_PLS_ReportLog>();
            if (ds != null)
            {

                if (ds.Tables[0] != null)
                {

                    // Only FullName, ParkLotName, Status and InDate are copied into each entity,
                    // and other properties keep their defaults. Status and InDate go through
                    // ToString and Convert, so a DBNull in either makes the conversion throw.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        TordeNia.ParkLotSystem.Entity.VW_PLS_ReportLog rep = new TordeNia.ParkLotSystem.Entity.VW_PLS_ReportLog();
                        rep.FullName = ds.Tables[0].Rows[i]["FullName"].ToString();
                        rep.ParkLotName = ds.Tables[0].Rows[i]["ParkLotName"].ToString();
                        rep.Status = Convert.ToInt32(ds.Tables[0].Rows[i]["Status"].ToString());
                        rep.InDate = Convert.ToDateTime(ds.Tables[0].Rows[i]["InDate"].ToString());
                        list.Add(rep);
                    }
                    // The total comes from the second result table, as in GetList.
                    RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
                }

            }
            return list;
        }
 

	}
}
