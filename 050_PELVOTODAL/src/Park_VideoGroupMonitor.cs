/*
 * Stores links between video groups, workstations and controllers in Park_VideoGroupMonitor, using
 * inline parameterized SQL for everything except paging. Two Exists overloads look for a duplicate
 * inside one group and workstation, one by serial number and one by controller number. Neither Add
 * nor Update runs those checks itself. Writes go to the table, while every read comes from
 * VW_Park_VideoGroupMonitor, so returned entities carry the columns that view supplies. Each call
 * builds its SQL and parameters afresh, and no state is kept between calls.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using PELVOTO.Interface;
using TordeNia.CardSystem.Function;
using PELVOTO.Entity;

namespace PELVOTO.DAL
{
    /// <summary>
    /// 数据层Park_VideoGroupMonitor。
    /// </summary>
    public class Park_VideoGroupMonitor : IPark_VideoGroupMonitor
	{
		#region 方法实现
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int autoId, int groupId, string workstationNo, int serialNumber)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Park_VideoGroupMonitor");
			strSql.Append(" where");
			// The row with the given AutoId is left out, so an edited link does not count as a
			// duplicate of itself. For example, autoId 7, groupId 2, workstation "W1" and serial 5
			// only finds other rows with that group, workstation and serial.
			strSql.Append(" AutoId <> @AutoId");
			strSql.Append(" and GroupId = @GroupId");
			strSql.Append(" and WorkstationNo = @WorkstationNo");
			strSql.Append(" and SerialNumber = @SerialNumber");
			SqlParameter[] parameters = {					
					new SqlParameter("@AutoId", SqlDbType.Int),
					new SqlParameter("@GroupId", SqlDbType.Int),
					new SqlParameter("@WorkstationNo", SqlDbType.VarChar,30),
					new SqlParameter("@SerialNumber", SqlDbType.Int)			
			};
			parameters[0].Value = autoId;
			parameters[1].Value = groupId;
			parameters[2].Value = workstationNo;
			parameters[3].Value = serialNumber;

			// True means some other row already has the same group, workstation and serial number.
			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int autoId, int groupId, string workstationNo, string controllerNo)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Park_VideoGroupMonitor");
			strSql.Append(" where");
			// This is the same check as the overload above, but here a duplicate means the same
			// ControllerNo rather than the same SerialNumber within the group and workstation.
			strSql.Append(" AutoId <> @AutoId");
			strSql.Append(" and GroupId = @GroupId");
			strSql.Append(" and WorkstationNo = @WorkstationNo");
			strSql.Append(" and ControllerNo = @ControllerNo");
			SqlParameter[] parameters = {					
					new SqlParameter("@AutoId", SqlDbType.Int),
					new SqlParameter("@GroupId", SqlDbType.Int),
					new SqlParameter("@WorkstationNo", SqlDbType.VarChar,30),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,50)			
			};
			parameters[0].Value = autoId;
			parameters[1].Value = groupId;
			parameters[2].Value = workstationNo;
			parameters[3].Value = controllerNo;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(PELVOTO.Entity.Park_VideoGroupMonitor model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Park_VideoGroupMonitor(");
			// AutoId is not in the column list, so its value comes from the database side. Add
			// returns nothing, so a caller that needs the new AutoId must read it back.
			strSql.Append("WorkstationNo,GroupId,ControllerNo,SerialNumber,Remark");
			strSql.Append(") values (");
			strSql.Append("@WorkstationNo,@GroupId,@ControllerNo,@SerialNumber,@Remark");
			strSql.Append(") ");
			SqlParameter[] parameters = {
					new SqlParameter("@WorkstationNo", SqlDbType.VarChar,30),
					new SqlParameter("@GroupId", SqlDbType.Int,4),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,50),
					new SqlParameter("@SerialNumber", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.VarChar,100)};
			parameters[0].Value = model.WorkstationNo;
			parameters[1].Value = model.GroupId;
			parameters[2].Value = model.ControllerNo;
			parameters[3].Value = model.SerialNumber;
			parameters[4].Value = model.Remark;

			DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_VideoGroupMonitor model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Park_VideoGroupMonitor set ");
			strSql.Append("WorkstationNo = @WorkstationNo, ");
			strSql.Append("GroupId = @GroupId, ");
			strSql.Append("ControllerNo = @ControllerNo, ");
			strSql.Append("SerialNumber = @SerialNumber, ");
			strSql.Append("Remark = @Remark ");
			// The row is chosen by AutoId alone, and all five data columns are rewritten from the
			// model, not just the changed ones.
			strSql.Append("where AutoId=@AutoId ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int),
					new SqlParameter("@WorkstationNo", SqlDbType.VarChar,30),
					new SqlParameter("@GroupId", SqlDbType.Int),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,50),
					new SqlParameter("@SerialNumber", SqlDbType.Int),
					new SqlParameter("@Remark", SqlDbType.VarChar,100)};
			parameters[0].Value = model.AutoId;
			parameters[1].Value = model.WorkstationNo;
			parameters[2].Value = model.GroupId;
			parameters[3].Value = model.ControllerNo;
			parameters[4].Value = model.SerialNumber;
			parameters[5].Value = model.Remark;

			int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
			// True when at least one row changed; an AutoId with no matching row gives false.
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
		public bool Delete(int autoId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Park_VideoGroupMonitor ");
			strSql.Append(" where AutoId=@AutoId ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int)			};
			parameters[0].Value = autoId;

			// The row-count rule is the same as in Update: false when no row had that AutoId.
			int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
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
		/// 根据组号删除
		/// </summary>
		public bool DeleteByGroupId(int groupId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Park_VideoGroupMonitor ");
			// Every link in the group is removed at once. A group with no links returns false even
			// though the statement ran.
			strSql.Append(" where GroupId=@GroupId");
			SqlParameter[] parameters = {
					new SqlParameter("@GroupId", SqlDbType.Int)			};
			parameters[0].Value = groupId;

			int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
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
		public PELVOTO.Entity.Park_VideoGroupMonitor GetModel(int autoId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			// Reads the view rather than the table Add and Update write to. The first matching row
			// becomes the entity, and null comes back when none matches.
			strSql.Append("from VW_Park_VideoGroupMonitor ");
			strSql.Append("where AutoId=@AutoId ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int)			};
			parameters[0].Value = autoId;

			// The using block closes the reader even when the return inside it runs first.
			using (IDataReader dataReader=DbHelperMSSQL.ExecuteReader(strSql.ToString(),parameters))
			{
            if (dataReader.Read())
            {
                return new PELVOTO.Entity.Park_VideoGroupMonitor(dataReader);
            }
			}
			return null;
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_VideoGroupMonitor> GetList()
        {
            StringBuilder strSql = new StringBuilder();
            // With no filter, every row of the view is loaded into the list in the order the
            // reader returns them.
            strSql.Append("select * from VW_Park_VideoGroupMonitor");

            IList<PELVOTO.Entity.Park_VideoGroupMonitor> listmodel = new List<PELVOTO.Entity.Park_VideoGroupMonitor>();
            using (IDataReader dataReader = DbHelperMSSQL.ExecuteReader(strSql.ToString()))
            {
            while (dataReader.Read())
            {
                listmodel.Add(new PELVOTO.Entity.Park_VideoGroupMonitor(dataReader));
            }
            }
            return listmodel;
        }

        /// <summary>
        /// 分页数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_VideoGroupMonitor> GetList(int pageSize, int pageIndex, string @where, string orderBy, ref int recordCount)
        {
            // Unlike the other paged lists, the filter is passed on exactly as given, with no
            // default for a blank value.
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)            };
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = @where;
            // The view, all columns and AutoId as the key are fixed here; callers choose only the
            // filter, the order and the page.
            parameters[3].Value = "VW_Park_VideoGroupMonitor";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            parameters[6].Value = "AutoId";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Park_VideoGroupMonitor> listmodel = new List<PELVOTO.Entity.Park_VideoGroupMonitor>();
            if (ds != null)
            {
                if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Each DataRow of the page becomes an entity through the entity's DataRow
                        // constructor.
                        listmodel.Add(new PELVOTO.Entity.Park_VideoGroupMonitor(ds.Tables[0].Rows[i]));
                    }
                    // The total is read only when the page has rows, so for an empty page
                    // recordCount keeps whatever the caller passed in. Otherwise the first cell of
                    // Tables[1] gives the match total, for example 45 for a filter matching 45
                    // links.
                    recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
                }
            }
            return listmodel;
        }
        #endregion  成员方法
	}
}
