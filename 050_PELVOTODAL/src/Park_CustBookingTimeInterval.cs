/*
 * Stores named booking time slots, each with a begin and end time, in
 * Park_CustBookingTimeInterval. Updates, lookups and deletes find a slot by its TimeInterval name
 * rather than by AutoID. Add and Update share CreateParam, so both send the same parameter set,
 * and every read goes through a DataSet that ToList turns into entities built from DataRows. Add
 * itself does not test for a duplicate name; ExistTimeInterval answers that separately.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
namespace PELVOTO.DAL
{
	/// <summary>
	///自定义停车预约时段数据访问
	/// </summary>
	public class Park_CustBookingTimeInterval:IPark_CustBookingTimeInterval
	{
        /// <summary>
        /// Base select ends with a space so the where and order by fragments below can be appended
        /// directly.
        /// </summary>
        private string SQL_GET = @"select AutoID,TimeInterval,BeginTime,EndTime,CDateTime,COperID,LMDateTime,LMOperID from Park_CustBookingTimeInterval ";

        /// <summary>
        /// Builds the seven column parameters shared by Add and Update; null creation and
        /// modification times become database NULL.
        /// </summary>
        private static SqlParameter[] CreateParam(Entity.Park_CustBookingTimeInterval model)
        {
            SqlParameter[] parameters = {
                    new SqlParameter("@TimeInterval", SqlDbType.VarChar,20),
                    new SqlParameter("@BeginTime", SqlDbType.DateTime),
                    new SqlParameter("@EndTime", SqlDbType.DateTime),
                    new SqlParameter("@CDateTime", SqlDbType.DateTime),
                    new SqlParameter("@COperID", SqlDbType.Int,4),
                    new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                    new SqlParameter("@LMOperID", SqlDbType.Int,4)};
            parameters[0].Value = model.TimeInterval;
            parameters[1].Value = model.BeginTime;
            parameters[2].Value = model.EndTime;
            parameters[3].Value = (object)model.CDateTime ?? DBNull.Value;
            parameters[4].Value = model.COperID;
            parameters[5].Value = (object)model.LMDateTime ?? DBNull.Value;
            parameters[6].Value = model.LMOperID;
            return parameters;
        }

        private static IList<Entity.Park_CustBookingTimeInterval> ToList(DataSet ds)
        {
            List<Entity.Park_CustBookingTimeInterval> list = new List<Entity.Park_CustBookingTimeInterval>();
            // A null DataSet or one without tables yields an empty list, so callers never receive
            // null.
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    list.Add(new Entity.Park_CustBookingTimeInterval(dr));
                }
            }
            return list;
        }

        /// <summary>
        /// 判断时段是否已存在
        /// </summary>
        public bool ExistTimeInterval(string timeInterval)
        {
            // True when at least one row carries this name.
            return DbHelperMSSQL.Exists("select COUNT(TimeInterval) from Park_CustBookingTimeInterval where TimeInterval=@TimeInterval",
                new SqlParameter("@TimeInterval", SqlDbType.VarChar, 20) { Value = timeInterval });
        }

		/// <summary>
		///新增自定义时段
		/// </summary>
		public long Add(Entity.Park_CustBookingTimeInterval model)
		{
            // The insert is batched with SCOPE_IDENTITY to get the new AutoID in the same call; 0
            // means no id came back.
            object newId = DbHelperMSSQL.GetSingle(@"INSERT INTO Park_CustBookingTimeInterval(TimeInterval,BeginTime,EndTime,CDateTime,COperID,LMDateTime,LMOperID)
VALUES(@TimeInterval,@BeginTime,@EndTime,@CDateTime,@COperID,@LMDateTime,@LMOperID);select SCOPE_IDENTITY()", CreateParam(model));
            return newId == null ? 0 : Convert.ToInt64(newId);
		}

		///<summary>
        ///编辑自定义时段
		/// </summary>
        public int Update(Entity.Park_CustBookingTimeInterval model)
		{
            // Matches on TimeInterval, so the name itself cannot be changed here and AutoID plays
            // no part; returns the number of rows updated, 0 when the name is unknown.
            return DbHelperMSSQL.ExecuteSql(@"UPDATE Park_CustBookingTimeInterval SET BeginTime=@BeginTime,EndTime=@EndTime,CDateTime=@CDateTime,COperID=@COperID,LMDateTime=@LMDateTime,LMOperID=@LMOperID
WHERE TimeInterval=@TimeInterval", CreateParam(model));
        }

		/// <summary>
		///删除自定义时段
		/// </summary>
        public bool Delete(string timeInterval)
		{
            DbHelperMSSQL.ExecuteSql("delete from Park_CustBookingTimeInterval where TimeInterval=@TimeInterval",
                new SqlParameter("@TimeInterval", SqlDbType.VarChar, 20) { Value = timeInterval });
            return true;
		}

		/// <summary>
		///删除全部自定义时段
		/// </summary>
        public bool DeleteAll()
		{
            DbHelperMSSQL.ExecuteSql("delete from Park_CustBookingTimeInterval");
            return true;
		}

		/// <summary>
		/// 返回一个自定义时段实体
		/// </summary>
        public Entity.Park_CustBookingTimeInterval GetModel(string timeInterval)
        {
            // Queries by name and takes the first mapped row; null when nothing matches.
            IList<Entity.Park_CustBookingTimeInterval> list = ToList(DbHelperMSSQL.Query(SQL_GET + " where TimeInterval=@TimeInterval",
                new SqlParameter("@TimeInterval", SqlDbType.VarChar, 20) { Value = timeInterval }));
            return list.Count > 0 ? list[0] : null;
        }

		/// <summary>
		/// 获得自定义时段列表
		/// </summary>
		public IList<Entity.Park_CustBookingTimeInterval> GetList()
		{
            // Full list sorted by BeginTime.
            return ToList(DbHelperMSSQL.Query(SQL_GET + " order by BeginTime"));
		}

		/// <summary>
		/// 通过分页存储过程获得自定义时段列表
		/// </summary>
		public IList<Entity.Park_CustBookingTimeInterval> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
		{
            SqlParameter[] parameters = {
                    new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)				};
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
			// An empty filter becomes an always-true condition so the procedure still gets a where
			// clause.
			if(string.IsNullOrWhiteSpace(where))
			{
				where = " where 2>1 ";
			}
            parameters[2].Value = where;
            parameters[3].Value = "Park_CustBookingTimeInterval";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            // AutoID serves as the key column for paging.
            parameters[6].Value = "AutoID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            // ToList reads only Tables[0] and gives an empty list for a null DataSet.
            IList<Entity.Park_CustBookingTimeInterval> list = ToList(ds);
            if (ds != null)
            {
                // The total sits in the first cell of the second table; recordCount keeps its
                // incoming value when no DataSet comes back.
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
		}
	}
}
