/*
 * Reads and writes rows of the Acss_TimeSectState table and of the companion Acss_TimeSectStateBak
 * table. Each main row holds six Start/End/State triples together with GroupID, ControllerNo,
 * DoorNo, WeekNo, LMOperID and LMDateTime. Almost every call goes through DbHelperMSSQL: inserts,
 * updates, deletes and single-row lookups run named stored procedures, while paged lists go
 * through the shared Pageation procedure. Single rows and plain lists are built from an
 * IDataReader by the entity's constructor, and paged lists are built by the entity's static
 * GetList over a DataTable. The class holds no state, so its methods can be called in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using System.Collections.Generic;
using ALROREN.AM.Entity;
using ALROREN.AM.Interface;
namespace ALROREN.AM.DAL
{
	/// <summary>
	/// 时间段状态表
	/// </summary>
	public class Acss_TimeSectState:IAcss_TimeSectState
	{
        public bool Exists()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_TimeSectState");
            strSql.Append(" where AutoID=@AutoID ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            parameters[0].Value = 0;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ALROREN.AM.Entity.Acss_TimeSectState model)
		{
			int rowsAffected=0;
			// The array order differs from the order of the entity's properties, so every
			// assignment below depends on its index; adding or moving a parameter means
			// renumbering all the matching Value lines.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@End2", SqlDbType.DateTime),
					new SqlParameter("@State2", SqlDbType.SmallInt,2),
					new SqlParameter("@Start3", SqlDbType.DateTime),
					new SqlParameter("@End3", SqlDbType.DateTime),
					new SqlParameter("@State3", SqlDbType.SmallInt,2),
					new SqlParameter("@Start4", SqlDbType.DateTime),
					new SqlParameter("@End4", SqlDbType.DateTime),
					new SqlParameter("@State4", SqlDbType.SmallInt,2),
					new SqlParameter("@Start5", SqlDbType.DateTime),
					new SqlParameter("@End5", SqlDbType.DateTime),
					new SqlParameter("@GroupID", SqlDbType.Int,4),
					new SqlParameter("@State5", SqlDbType.SmallInt,2),
					new SqlParameter("@Start6", SqlDbType.DateTime),
					new SqlParameter("@End6", SqlDbType.DateTime),
					new SqlParameter("@State6", SqlDbType.SmallInt,2),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@DoorNo", SqlDbType.TinyInt,1),
					new SqlParameter("@WeekNo", SqlDbType.TinyInt,1),
					new SqlParameter("@Start1", SqlDbType.DateTime),
					new SqlParameter("@End1", SqlDbType.DateTime),
					new SqlParameter("@State1", SqlDbType.SmallInt,2),
					new SqlParameter("@Start2", SqlDbType.DateTime)};
			// @AutoID gets no value and is marked as output so the procedure can hand back the key
			// it generated; it can only be read after RunProcedure returns.
			parameters[0].Direction = ParameterDirection.Output;
			
			parameters[1].Value = model.End2;
			parameters[2].Value = model.State2;
			parameters[3].Value = model.Start3;
			parameters[4].Value = model.End3;
			parameters[5].Value = model.State3;
			parameters[6].Value = model.Start4;
			parameters[7].Value = model.End4;
			parameters[8].Value = model.State4;
			parameters[9].Value = model.Start5;
			parameters[10].Value = model.End5;
			parameters[11].Value = model.GroupID;
			parameters[12].Value = model.State5;
			parameters[13].Value = model.Start6;
			parameters[14].Value = model.End6;
			parameters[15].Value = model.State6;
			parameters[16].Value = model.LMOperID;
			parameters[17].Value = model.LMDateTime;
			parameters[18].Value = model.ControllerNo;
			parameters[19].Value = model.DoorNo;
			parameters[20].Value = model.WeekNo;
			parameters[21].Value = model.Start1;
			parameters[22].Value = model.End1;
			parameters[23].Value = model.State1;
			parameters[24].Value = model.Start2;

			// The result is the key from the output parameter, passed through ToString and
			// Convert.ToInt32, so an output of 12 returns 12.
			DbHelperMSSQL.RunProcedure("Acss_TimeSectState_ADD",parameters,out rowsAffected);	
			return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AM.Entity.Acss_TimeSectState model)
		{
			int rowsAffected=0;
			// These are the same 25 parameters in the same order as in Add, but here @AutoID is an
			// input that selects the row to change, so model.AutoID must already hold an existing
			// key.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@End2", SqlDbType.DateTime),
					new SqlParameter("@State2", SqlDbType.SmallInt,2),
					new SqlParameter("@Start3", SqlDbType.DateTime),
					new SqlParameter("@End3", SqlDbType.DateTime),
					new SqlParameter("@State3", SqlDbType.SmallInt,2),
					new SqlParameter("@Start4", SqlDbType.DateTime),
					new SqlParameter("@End4", SqlDbType.DateTime),
					new SqlParameter("@State4", SqlDbType.SmallInt,2),
					new SqlParameter("@Start5", SqlDbType.DateTime),
					new SqlParameter("@End5", SqlDbType.DateTime),
					new SqlParameter("@GroupID", SqlDbType.Int,4),
					new SqlParameter("@State5", SqlDbType.SmallInt,2),
					new SqlParameter("@Start6", SqlDbType.DateTime),
					new SqlParameter("@End6", SqlDbType.DateTime),
					new SqlParameter("@State6", SqlDbType.SmallInt,2),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@DoorNo", SqlDbType.TinyInt,1),
					new SqlParameter("@WeekNo", SqlDbType.TinyInt,1),
					new SqlParameter("@Start1", SqlDbType.DateTime),
					new SqlParameter("@End1", SqlDbType.DateTime),
					new SqlParameter("@State1", SqlDbType.SmallInt,2),
					new SqlParameter("@Start2", SqlDbType.DateTime)};
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.End2;
			parameters[2].Value = model.State2;
			parameters[3].Value = model.Start3;
			parameters[4].Value = model.End3;
			parameters[5].Value = model.State3;
			parameters[6].Value = model.Start4;
			parameters[7].Value = model.End4;
			parameters[8].Value = model.State4;
			parameters[9].Value = model.Start5;
			parameters[10].Value = model.End5;
			parameters[11].Value = model.GroupID;
			parameters[12].Value = model.State5;
			parameters[13].Value = model.Start6;
			parameters[14].Value = model.End6;
			parameters[15].Value = model.State6;
			parameters[16].Value = model.LMOperID;
			parameters[17].Value = model.LMDateTime;
			parameters[18].Value = model.ControllerNo;
			parameters[19].Value = model.DoorNo;
			parameters[20].Value = model.WeekNo;
			parameters[21].Value = model.Start1;
			parameters[22].Value = model.End1;
			parameters[23].Value = model.State1;
			parameters[24].Value = model.Start2;

			// Success is judged only by the affected-row count the helper reports, so a key that
			// matches no row gives 0 and therefore false.
			DbHelperMSSQL.RunProcedure("Acss_TimeSectState_Update",parameters,out rowsAffected);
			if(rowsAffected>0)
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
			
			int rowsAffected=0;
			// The int key is sent as SmallInt, so it must fit that type's range of -32768 to
			// 32767.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
			parameters[0].Value = AutoID;

			DbHelperMSSQL.RunProcedure("Acss_TimeSectState_Delete",parameters,out rowsAffected);
			// Returns true when at least one row was removed; a key with no matching row returns
			// false.
			return rowsAffected > 0;
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ALROREN.AM.Entity.Acss_TimeSectState GetModel(int AutoID)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
			parameters[0].Value = AutoID;

			// The using block disposes the reader even when the method returns from inside it.
			// Only the first row is mapped, and when there is no row the method returns null.
			using(IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_TimeSectState_GetModel",parameters))
			{
				if(dr.Read())
				{
					
					return new ALROREN.AM.Entity.Acss_TimeSectState(dr);
				}
			}
			return null;
		}

        /// <summary>
        /// 得到一个对象实体(根据控制器编号，控制器门号，星期编号)
        /// </summary>
        /// <param name="ControllerNo"></param>
        /// <param name="DoorNo"></param>
        /// <param name="WeekNo"></param>
        /// <returns></returns>
        public ALROREN.AM.Entity.Acss_TimeSectState GetModel(string ControllerNo, int DoorNo, int WeekNo)
        {
            // Looks a row up by the controller, door and week combination instead of by key.
            // DoorNo and WeekNo are sent as TinyInt, so they must lie in the range 0 to 255.
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
                    new SqlParameter("@DoorNo", SqlDbType.TinyInt,1),
                    new SqlParameter("@WeekNo", SqlDbType.TinyInt,1)
                                    };
            parameters[0].Value = ControllerNo;
            parameters[1].Value = DoorNo;
            parameters[2].Value = WeekNo;
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_TimeSectState_GetModelByDoorNo", parameters))
            {
                // If several rows match, only the first row the procedure returns is used.
                if (dr.Read())
                {

                    return new ALROREN.AM.Entity.Acss_TimeSectState(dr);
                }
            }
            return null;
        }

        /// <summary>
        /// 得到一个对象实体(根据组ID,星期编号)
        /// </summary>
        /// <param name="GroupID"></param>
        /// <param name="WeekNo"></param>
        /// <returns></returns>
        public ALROREN.AM.Entity.Acss_TimeSectState GetModel(int GroupID, int WeekNo)
        {
            // Looks a row up by group and week, following the same first-row-or-null rule as the
            // other GetModel overloads.
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.Int,1),
                    new SqlParameter("@WeekNo", SqlDbType.TinyInt,1)				};
            parameters[0].Value = GroupID;
            parameters[1].Value = WeekNo;
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_TimeSectState_GetModelByGroupID", parameters))
            {
                if (dr.Read())
                {

                    return new ALROREN.AM.Entity.Acss_TimeSectState(dr);
                }
            }
            return null;
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>	
        public IList<ALROREN.AM.Entity.Acss_TimeSectState> GetList()
		{
			// The procedure takes no arguments, so an empty array is passed. A list is always
			// returned, and it is empty when the reader yields no rows.
			SqlParameter[] parameters = {};
            var colorParameters = new List<ALROREN.AM.Entity.Acss_TimeSectState>();
			using(IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_TimeSectState_GetList",parameters))
			{
				while(dr.Read())
				{
                    colorParameters.Add(new ALROREN.AM.Entity.Acss_TimeSectState(dr));
				}
			}
            return colorParameters;
		}

        /// <summary>
        /// 分页实体列表
        /// </summary>
        /// <param name="PageSize">页面数量</param>
        /// <param name="PageIndex">当前页索引</param>
        /// <param name="Where">条件</param>
        /// <param name="OrderBy">排序规则</param>
        /// <param name="RecordCount">记录记数</param>
        /// <returns></returns>
        public IList<ALROREN.AM.Entity.Acss_TimeSectState> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // An empty or whitespace filter becomes an always-true clause, so Pageation always
            // receives a full where clause. Callers who pass their own filter must include the
            // leading where keyword. For example, a null Where yields " where 2>1 " and every row
            // is paged.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            // Pageation is told the table, the selected columns (all), the ordering and the key
            // column AutoID, so the same call shape serves other tables too.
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
            parameters[3].Value = "Acss_TimeSectState";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            // The dataset is read as the page rows in its first table and the total count in the
            // first cell of its second table.
            var ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ALROREN.AM.Entity.Acss_TimeSectState> linkTels = new List<ALROREN.AM.Entity.Acss_TimeSectState>();
            // When no dataset comes back, the method returns an empty list and leaves RecordCount
            // as the caller passed it.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    linkTels = ALROREN.AM.Entity.Acss_TimeSectState.GetList(ds.Tables[0]);
                }
                // RecordCount is taken from that second table rather than from the number of
                // entities mapped, so if the procedure reports 45 there, RecordCount becomes 45
                // whatever PageSize is.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }

            return linkTels;
        }

        /// <summary>
        /// 获取补发数据
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="where"></param>
        /// <param name="orderBy"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public IList<Acss_TimeSectStateBak> GetBakList(int pageSize, int pageIndex, string @where, string orderBy, ref int recordCount)
        {
            // This follows the same paging path as GetList but runs against Acss_TimeSectStateBak
            // and maps rows with Acss_TimeSectStateBak.GetList. The same where-keyword rule
            // applies to the filter.
            if (string.IsNullOrWhiteSpace(where))
            {
                where = " where 2>1 ";
            }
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
            parameters[3].Value = "Acss_TimeSectStateBak";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            parameters[6].Value = "AutoID";
            var ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<Acss_TimeSectStateBak> linkTels = new List<Acss_TimeSectStateBak>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    linkTels = Acss_TimeSectStateBak.GetList(ds.Tables[0]);
                }
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }

            return linkTels;
        }

        /// <summary>
        /// 新增补发数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddBak(Acss_TimeSectStateBak model)
        {
            int rowsAffected = 0;
            // A Bak row holds one Start/End/State slot plus SN and IP instead of the six slots of
            // the main table. @AutoID is again an output that receives the generated key.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@GroupID", SqlDbType.Int,4),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@DoorNo", SqlDbType.TinyInt,1),
					new SqlParameter("@WeekNo", SqlDbType.TinyInt,1),
					new SqlParameter("@Start", SqlDbType.DateTime),
					new SqlParameter("@End", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.SmallInt,2),
                    new SqlParameter("@SN", SqlDbType.VarChar,30),
                    new SqlParameter("@IP", SqlDbType.VarChar,20)};
            parameters[0].Direction = ParameterDirection.Output;

            parameters[1].Value = model.GroupID;
            parameters[2].Value = model.ControllerNo;
            parameters[3].Value = model.DoorNo;
            parameters[4].Value = model.WeekNo;
            parameters[5].Value = model.Start;
            parameters[6].Value = model.End;
            parameters[7].Value = model.State;
            parameters[8].Value = model.SN;
            parameters[9].Value = model.IP;
            DbHelperMSSQL.RunProcedure("Acss_TimeSectStateBak_ADD", parameters, out rowsAffected);
            // Returns the generated key, which can only be read after the procedure has run.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }

        /// <summary>
        /// 删除补发数据
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public bool DeleteBak(int autoId)
        {
            // The integer key is formatted straight into the statement text, so autoId 15 gives
            // "delete from Acss_TimeSectStateBak where AutoID=15". The result is true when at
            // least one row is removed.
            string strSql = string.Format("delete from Acss_TimeSectStateBak where AutoID={0}",autoId);
            
            return DbHelperMSSQL.ExecuteSql(strSql)>0;
        }


	}
}
