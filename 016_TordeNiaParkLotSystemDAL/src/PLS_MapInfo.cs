/*
 * Reads and writes map records in the PLS_MapInfo table and pages through the VW_Map view, turning
 * reader rows and DataTables into entity objects. Every call builds either parameterized SQL or a
 * stored procedure call and hands it to DbHelperSQL. No state is kept between calls, so the
 * methods may be called in any order. Adding, fully updating and deleting go through stored
 * procedures. The name-only updates also queue a Pub_Upload row in the same batch. Exists lets
 * callers reject a duplicate name under one PID before adding or renaming a map.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Entity;
namespace TordeNia.ParkLotSystem.DAL
{
	 	//PLS_MapInfo
		public class PLS_MapInfo:IPLS_MapInfo
	{
   		     
      	/// <summary>
		/// 判断地图是否已经上传过
		/// </summary>
         public bool Exists(string MapName,int PID ,int AutoID=0)
         {
             // Counts rows that have the same MapName and PID, and passes that count query to
             // DbHelperSQL.Exists to decide the result.
             StringBuilder strSql=new StringBuilder();
             strSql.Append("select count(1) from PLS_MapInfo");
			strSql.Append(" where ");
                        strSql.Append(" MapName = @MapName  ");
             strSql.Append(" and PID = @PID  ");
             // The default AutoID of 0 checks every row, as for a new map. A positive AutoID
             // leaves that row out so that a map being renamed does not match itself. For example,
             // Exists("B1", 3, 7) looks only at rows other than 7 that are named B1 under PID 3.
             if (AutoID > 0)
             {
                strSql.Append(" and AutoID<>" + AutoID + " ");
             }
			SqlParameter[] parameters = {
					new SqlParameter("@MapName", SqlDbType.VarChar,50),
                    new SqlParameter("@PID", SqlDbType.Int,4)                  };
            		      
            parameters[0].Value = MapName;
            parameters[1].Value = PID;         
			
		   return DbHelperSQL.Exists(strSql.ToString(),parameters);
        }
       	#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(TordeNia.ParkLotSystem.Entity.PLS_MapInfo model)
		{
		         // The parameter order must match the index assignments below. @AutoID gets no
		         // value because the procedure fills it.
		         SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
					new SqlParameter("@MapPath", SqlDbType.VarChar,2560),
					new SqlParameter("@MapName", SqlDbType.VarChar,50),
					new SqlParameter("@ImgData", SqlDbType.Image),
					new SqlParameter("@PID", SqlDbType.BigInt,8),
					new SqlParameter("@ReferenceX", SqlDbType.SmallInt,2),
					new SqlParameter("@ReferenceY", SqlDbType.SmallInt,2),
					new SqlParameter("@ScreenX", SqlDbType.SmallInt,2),
					new SqlParameter("@ScreenY", SqlDbType.SmallInt,2),
                    new SqlParameter("@ColumnNumber",SqlDbType.Int,4)};
		     
          
            // Marked as output so that PLS_MapInfo_ADD can hand back the new key, which is read
            // after the call.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.MapNo;
            parameters[2].Value = model.MapPath;
            parameters[3].Value = model.MapName;
            parameters[4].Value = model.ImgData;
            parameters[5].Value = model.PID;
            parameters[6].Value = model.ReferenceX;
            parameters[7].Value = model.ReferenceY;
            parameters[8].Value = model.ScreenX;
            parameters[9].Value = model.ScreenY;
            parameters[10].Value = model.ColumnNumber;
            int result;
		    // The result count from the helper is not used. The return value is whatever the
		    // procedure wrote into @AutoID, cast to int.
		    DbHelperSQL.RunProcedure("PLS_MapInfo_ADD",parameters,out result);
		    return (int)parameters[0].Value;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(TordeNia.ParkLotSystem.Entity.PLS_MapInfo model)
		{
		    int result=0;
		    // Uses the same parameter list as Add, but here @AutoID is an input that selects the
		    // row, and all ten values are sent to PLS_MapInfo_Update.
		    SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
					new SqlParameter("@MapPath", SqlDbType.VarChar,2560),
					new SqlParameter("@MapName", SqlDbType.VarChar,50),
					new SqlParameter("@ImgData", SqlDbType.Image),
					new SqlParameter("@PID", SqlDbType.BigInt,8),
					new SqlParameter("@ReferenceX", SqlDbType.SmallInt,2),
					new SqlParameter("@ReferenceY", SqlDbType.SmallInt,2),
					new SqlParameter("@ScreenX", SqlDbType.SmallInt,2),
					new SqlParameter("@ScreenY", SqlDbType.SmallInt,2),
                    new SqlParameter("@ColumnNumber", SqlDbType.Int,4)};
		     
          
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.MapNo;
            parameters[2].Value = model.MapPath;
            parameters[3].Value = model.MapName;
            parameters[4].Value = model.ImgData;
            parameters[5].Value = model.PID;
            parameters[6].Value = model.ReferenceX;
            parameters[7].Value = model.ReferenceY;
            parameters[8].Value = model.ScreenX;
            parameters[9].Value = model.ScreenY;
            parameters[10].Value = model.ColumnNumber;         
            DbHelperSQL.RunProcedure("PLS_MapInfo_Update",parameters,out result);
			// Success depends only on the result the helper reports for the procedure call being
			// above zero.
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
        /// Changes only the reference and screen coordinates and selects rows by MapNo rather than
        /// AutoID, so every row sharing that MapNo is updated. Returns true when the helper reports
        /// at least one affected row.
        /// </summary>
        public bool UpdateXY(TordeNia.ParkLotSystem.Entity.PLS_MapInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_MapInfo set ");
            strSql.Append(" ReferenceX = @ReferenceX , ");
            strSql.Append(" ReferenceY = @ReferenceY , ");
            strSql.Append(" ScreenX = @ScreenX , ");
            strSql.Append(" ScreenY = @ScreenY  ");
            strSql.Append(" where MapNo=@MapNo  ");
            SqlParameter[] parameters = {
					new SqlParameter("@ReferenceX", SqlDbType.SmallInt,2) ,            
                        new SqlParameter("@ReferenceY", SqlDbType.SmallInt,2) ,            
                        new SqlParameter("@ScreenX", SqlDbType.SmallInt,2) ,            
                        new SqlParameter("@ScreenY", SqlDbType.SmallInt,2) ,            
                        new SqlParameter("@MapNo", SqlDbType.VarChar,20)             
              };

            parameters[0].Value = model.ReferenceX;
            parameters[1].Value = model.ReferenceY;
            parameters[2].Value = model.ScreenX;
            parameters[3].Value = model.ScreenY;
            parameters[4].Value = model.MapNo;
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
        /// 更新名称
        /// </summary>
        public bool Update(int AutoID, string MapName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_MapInfo set ");
            strSql.Append(" MapName = @MapName ");
            strSql.Append(" where AutoID=@AutoID; ");
            // The update and the Pub_Upload insert run as one batch and share @AutoID. The insert
            // records the change with action 1, upload status 0, the current server time and empty
            // Data.
            strSql.Append(" insert into Pub_Upload(Customer,TableName,PK,PKV,[Action],UploadStatus,InDate,Data) values('tordenia','PLS_MapInfo','AutoID',@AutoID,1,0,getdate(),'');");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@MapName", SqlDbType.VarChar,50)};

            parameters[0].Value = AutoID;
            parameters[1].Value = MapName;
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // True when the helper reports a positive row count for the whole batch.
            return rows > 0;
        }

        /// <summary>
        /// 更新名称及栋数
        /// </summary>
        public bool Update(int autoID, string mapName, int columnNumber)
        {
            // Works like the name-only overload but also sets ColumnNumber, and queues the same
            // Pub_Upload entry in the batch.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_MapInfo set ");
            strSql.Append(" MapName = @MapName, ");
            strSql.Append(" ColumnNumber = @ColumnNumber ");
            strSql.Append(" where AutoID=@AutoID; ");
            strSql.Append(" insert into Pub_Upload(Customer,TableName,PK,PKV,[Action],UploadStatus,InDate,Data) values('tordenia','PLS_MapInfo','AutoID',@AutoID,1,0,getdate(),'');");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@MapName", SqlDbType.VarChar,50),
                    new SqlParameter("@ColumnNumber",SqlDbType.Int,4)
            };

            parameters[0].Value = autoID;
            parameters[1].Value = mapName;
            parameters[2].Value = columnNumber;
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows > 0;
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int AutoID)
		{
		    int result=0;		    
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
		    parameters[0].Value = AutoID;
		    // Deletion is left entirely to PLS_MapInfo_Delete. The method returns true only when
		    // the reported result is above zero.
		    DbHelperSQL.RunProcedure("PLS_MapInfo_Delete",parameters,out result);
            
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
		public TordeNia.ParkLotSystem.Entity.PLS_MapInfo GetModel(int AutoID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append("  from PLS_MapInfo ");
			strSql.Append(" where AutoID=@AutoID");
			
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)
			};
			parameters[0].Value = AutoID;

            // An AutoID of 0 ignores the prepared query and returns the row with the highest
            // MapNo. Any other value looks up that exact row.
            if (AutoID == 0)
            {
                using (IDataReader dr = DbHelperSQL.ExecuteReader("select top 1 *    from PLS_MapInfo order by MapNo desc"))
                {
                    if (dr.Read())
                    {
                        return new TordeNia.ParkLotSystem.Entity.PLS_MapInfo(dr);
                    }
                }
            }
            else
            {
                using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
                {
                    if (dr.Read())
                    {
                        return new TordeNia.ParkLotSystem.Entity.PLS_MapInfo(dr);
                    }
                }
            }
			// Reached when no row matches, including an empty table when AutoID is 0.
			return null;
		}

        /// <summary>
        /// Looks up a map by MapNo. If several rows share that MapNo, only the first row the reader
        /// returns is built.
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_MapInfo GetModel(string  MapNo)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append("  from PLS_MapInfo ");
            strSql.Append(" where MapNo=@MapNo");

            SqlParameter[] parameters = {
					new SqlParameter("@MapNo", SqlDbType.VarChar,20)
			};
            parameters[0].Value = MapNo;

            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (dr.Read())
                {
                    return new TordeNia.ParkLotSystem.Entity.PLS_MapInfo(dr);
                }
            }
            return null;
        }

		/// <summary>
		/// 得到数据列表
		/// </summary>
		public IList<TordeNia.ParkLotSystem.Entity.PLS_MapInfo> GetList()
		{
			StringBuilder strSql=new StringBuilder();
			// Returns the newest records first, by descending AutoID. The list is empty, not null,
			// when the table has no rows.
			strSql.Append("select  * from  PLS_MapInfo order by autoid desc");
            IList<TordeNia.ParkLotSystem.Entity.PLS_MapInfo> ls = new List<TordeNia.ParkLotSystem.Entity.PLS_MapInfo>();
			using(IDataReader dr=DbHelperSQL.ExecuteReader(strSql.ToString()))
			{
			    while(dr.Read())
				{
				   ls.Add(new TordeNia.ParkLotSystem.Entity.PLS_MapInfo(dr));
				} 
			}
			return ls;
		}
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_MapInfo> GetList(int PageSize, int PageIndex, string Where,string OrderBy, ref int RecordCount)
        {
            // A null or blank filter becomes an always-true condition, so the paging procedure
            // still receives a WHERE clause and returns every row. Where and OrderBy are passed as
            // text for the procedure to place into its own query.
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
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)  };

            // PageSize and PageIndex are passed through unchanged. Whether pages count from 0 or 1
            // is decided by Pageation.
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "PLS_MapInfo";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            // Pageation is expected to return two tables: the page's rows first, then a table
            // holding the total row count.
            DataSet ds = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
            IList<TordeNia.ParkLotSystem.Entity.PLS_MapInfo> modelList = new List<TordeNia.ParkLotSystem.Entity.PLS_MapInfo>();
            // If no DataSet comes back, RecordCount keeps the caller's value and an empty list is
            // returned.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    modelList = TordeNia.ParkLotSystem.Entity.PLS_MapInfo.GetList(ds.Tables[0]);
                }
                // The total comes from the first cell of the second table and is parsed through
                // its string form.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return modelList;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<VW_Map> GetListFormVW_Map(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Follows the same paging path as GetList, but over the VW_Map view. It is still keyed
            // on AutoID and builds VW_Map entities.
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
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)  };

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "VW_Map";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            DataSet ds = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
            IList<TordeNia.ParkLotSystem.Entity.VW_Map> modelList = new List<TordeNia.ParkLotSystem.Entity.VW_Map>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    modelList = VW_Map.GetList(ds.Tables[0]);
                }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return modelList;
        }

        /// <summary>
        /// 得到VW_Map数据列表根据排序条件
        /// </summary>
        /// <param name="orderBy">排序字段信息</param>
        /// <returns>VW_Map数据列表</returns>
        public IList<VW_Map> GetVW_MapListByOrder(string orderBy)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from VW_Map ");
            // orderBy is appended straight after the view name, so it must carry its own keywords,
            // such as "order by MapNo". A null or empty value leaves the row order up to the
            // database.
            if (!string.IsNullOrEmpty(orderBy))
            {
                strSql.Append(orderBy);
            }
            // Uses a DataSet rather than a reader and converts only the first table. A null
            // DataSet yields an empty list.
            DataSet ds = DbHelperSQL.Query(strSql.ToString());
            IList<TordeNia.ParkLotSystem.Entity.VW_Map> modelList = new List<TordeNia.ParkLotSystem.Entity.VW_Map>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    modelList = VW_Map.GetList(ds.Tables[0]);
                }
            }
            return modelList;
        }

		#endregion  BasicMethod
	}
}
