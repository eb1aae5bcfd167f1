/*
 * Manages booking time slots in Park_BookingTimeInterval, each keyed by a TimeInterval code
 * string. Reads build on SQL_GET, which also looks up the creator's and modifier's operator names.
 * Writes assemble SQL text with string.Format, doubling single quotes in string values and writing
 * dates as formatted text. The paged list uses the "Pageation" procedure with TimeInterval as the
 * key column, and no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;	 
using System.Data.SqlClient;
using System.Linq;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using PELVOTO.Entity;
namespace PELVOTO.DAL
{
	/// <summary>
	///预约军人时段业务逻辑概要说明
	/// </summary>
	public class Park_BookingTimeInterval:IPark_BookingTimeInterval
	{
        /// <summary>
        /// Base query ending in the table alias, so callers append their own " where ..." clause;
        /// each top 1 subquery fills CreateUser and ModifyUser with an OperName, or null when no
        /// operator matches.
        /// </summary>
        private string SQL_GET = @"select ti.TimeInterval,ti.BeginTime,ti.EndTime,ti.AvailibleCount,ti.CreateDate,ti.CreateUserID,ti.ModifyDate,ti.ModifyUserID,
                (select top 1 OperName from Pub_Operator where OperID = ti.CreateUserID) as CreateUser,
                (select top 1 OperName from Pub_Operator where OperID = ti.ModifyUserID) as ModifyUser,
                ti.Remark
                from Park_BookingTimeInterval ti ";
        /// <summary>
        /// 判断时段是否已存在
        /// </summary>
        /// <param name="timeInterval">时段编码</param>
        /// <returns></returns>
        public bool ExistTimeInterval(string timeInterval)
        {
            string sql = "select COUNT(TimeInterval) from Park_BookingTimeInterval where TimeInterval='{0}'";
            // Doubling quotes keeps the code inside its literal, e.g. A'B becomes 'A''B'; the cast
            // to int relies on COUNT returning an int scalar.
            sql = string.Format(sql, timeInterval.Replace("'","''"));
            int result = (int)DbHelperMSSQL.GetSingle(sql);
            return result > 0;
        }

		/// <summary>
		///此方法为新增预约军人时段
		/// </summary>
		/// <param name="model">对应的实体</param>
		public  long Add(Entity.Park_BookingTimeInterval model)
		{
            // Placeholders {0} to {8} follow the argument order below; text and dates are quoted,
            // while counts and user IDs are inserted bare.
            string sql = @"
INSERT INTO dbo.Park_BookingTimeInterval( TimeInterval ,BeginTime ,EndTime ,AvailibleCount ,CreateDate ,CreateUserID ,ModifyDate ,ModifyUserID,Remark)
VALUES('{0}' ,'{1}' ,'{2}' ,{3} , '{4}' ,{5} , '{6}' ,{7},'{8}') ";

            // Begin and end times are written only to the minute, so 08:30:45 is stored as 08:30.
            sql = string.Format(sql, model.TimeInterval.Replace("'","''"),
                model.BeginTime.ToString("yyyy-MM-dd HH:mm"),
                model.EndTime.ToString("yyyy-MM-dd HH:mm"),
                model.AvailibleCount,
                model.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"),
                model.CreateUserID,
                model.ModifyDate == null ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : model.ModifyDate.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                model.ModifyUserID,
                string.IsNullOrEmpty(model.Remark)?null:model.Remark.Replace("'","''"));

            // The value from ExecuteSql is returned, widened to long.
            return DbHelperMSSQL.ExecuteSql(sql);
		}

		///<summary>
        ///此方法为编辑预约军人时段信息
		/// </summary>
		/// <param name="model">对应的实体</param>
        public int Update(Entity.Park_BookingTimeInterval model)
		{
            // Placeholder numbers differ from Add: here {4} is ModifyDate and {5} ModifyUserID.
            // CreateDate and CreateUserID are never changed by an update.
            string sql = @"
UPDATE Park_BookingTimeInterval SET BeginTime ='{1}' ,EndTime='{2}' ,AvailibleCount ={3},ModifyDate ='{4}',ModifyUserID={5} ,Remark='{6}'
WHERE TimeInterval = '{0}' ";

            sql = string.Format(sql, model.TimeInterval.Replace("'", "''"),
               model.BeginTime.ToString("yyyy-MM-dd HH:mm"),
               model.EndTime.ToString("yyyy-MM-dd HH:mm"),
               model.AvailibleCount,
               model.ModifyDate == null ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : model.ModifyDate.Value.ToString("yyyy-MM-dd HH:mm:ss"),
               model.ModifyUserID,
               string.IsNullOrEmpty(model.Remark) ? null : model.Remark.Replace("'", "''"));

            // Returns ExecuteSql's value unchanged.
            return DbHelperMSSQL.ExecuteSql(sql);
        }
		/// <summary>
		///此方法为删除预约军人时段
		/// </summary>
		/// <param name="timeInterval">时段编码</param>
        public bool Delete(string timeInterval)
		{
            string sql = "delete Park_BookingTimeInterval where TimeInterval='{0}'";
            string str = string.Format(sql, timeInterval.Replace("'", "''"));
            // The value from ExecuteSql is not examined; true is returned once the call comes
            // back.
            DbHelperMSSQL.ExecuteSql(str);
            return true;
		}
		/// <summary>
		/// 返回一个预约军人时段实体
		/// </summary>
        public Entity.Park_BookingTimeInterval GetModel(string timeInterval)
        {
            // Appends the key filter to SQL_GET; the method returns null when no table or no row
            // comes back.
            string sql = string.Format(SQL_GET + " where TimeInterval = '{0}' ", timeInterval.Replace("'","''"));
            DataSet ds = DbHelperMSSQL.Query(sql);
            Entity.Park_BookingTimeInterval model = null;
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                model = new Entity.Park_BookingTimeInterval(ds.Tables[0].Rows[0]);
            }
            return model;
        }
		/// <summary>
		/// 获得预约军人时段列表
		/// </summary>
		public IList<Entity.Park_BookingTimeInterval> GetList() 
		{
            string sql = SQL_GET;
            DataSet ds = DbHelperMSSQL.Query(sql);
            List<Entity.Park_BookingTimeInterval> list = new List<Entity.Park_BookingTimeInterval>();
            // An empty list, never null, is returned when the query yields no rows.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    list.Add(new Entity.Park_BookingTimeInterval(dr));
                }
            }
            return list;
		}
		/// <summary>
		/// 通过分页存储过程获得预约军人时段列表
		/// </summary>
		public  IList<Entity.Park_BookingTimeInterval> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{
            SqlParameter[] parameters = {
                    new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)				};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
			// Same always-true default as the other paged list, so Where must carry its own
			// "where" keyword.
			if(string.IsNullOrWhiteSpace(Where))
			{
				Where = " where 2>1 ";
			}
            parameters[2].Value = Where;
            parameters[3].Value = "Park_BookingTimeInterval";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // TimeInterval is the key column the paging procedure uses.
            parameters[6].Value = "TimeInterval";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            List<Entity.Park_BookingTimeInterval> list = new List<Entity.Park_BookingTimeInterval>();
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        list.Add(new Entity.Park_BookingTimeInterval(dr));
                    }
                }
                // The total count is read from the second result table's first cell; RecordCount
                // is left unchanged when ds is null.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
		}
	}
}
