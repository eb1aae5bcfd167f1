/*
 * Reads and writes elevator controller records in SQL Server through the DbHelperMSSQL helper,
 * mapping each row to or from an Elev_Controller entity. Add, Update, Delete, GetModel and the
 * unpaged GetList call stored procedures with parameters filled from the entity. Exists and
 * GetFloos build SQL text here, and the paged lists hand a table name, a where clause and a sort
 * order to the shared Pageation procedure. The class keeps no state between calls, so each method
 * opens its own command through the helper.
 */
using ALROREN.AC.Entity;
using ALROREN.AC.Interface;
using TordeNia.CardSystem.Function;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace ALROREN.AC.DAL
{
	/// <summary>
	/// 数据访问类:Elev_Controller
	/// </summary>
	public class Elev_Controller:IElev_Controller
	{  
       		   
        /// <summary>
        /// 是否存在该记录
        /// </summary>
		public bool Exists(string WorkStationNo,int Address,string MainCtrlNo,string ControllerNo)
		{
			// Counts the controllers under the same MainCtrlNo that already use this WorkStationNo
			// or this Address, so a match on either one counts as a clash.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Elev_Controller");
			strSql.Append(" where ");
            strSql.Append("( WorkStationNo = @WorkStationNo  or Address=@Address ) and MainCtrlNo=@MainCtrlNo ");
            // When a ControllerNo is given, that controller is left out of the count so an edited
            // record does not clash with itself. For example, editing C01 at address 3 under M1
            // returns false unless some other controller under M1 also has address 3 or the same
            // WorkStationNo.
            if (!string.IsNullOrWhiteSpace(ControllerNo))
            {
                strSql.Append(" and ControllerNo!=@ControllerNo ");
            }
            SqlParameter[] parameters = {
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,32),new SqlParameter("@Address", SqlDbType.SmallInt,2),
                    new SqlParameter("@MainCtrlNo", SqlDbType.VarChar,20),
                    new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)};
            parameters[0].Value = WorkStationNo;
            parameters[1].Value = Address;
            parameters[2].Value = MainCtrlNo;
            // @ControllerNo is always in the array even when the SQL text leaves it unused, so a
            // null ControllerNo is sent as DBNull.
            parameters[3].Value = (object)ControllerNo ?? DBNull.Value;
			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}
        
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(ALROREN.AC.Entity.Elev_Controller model)
		{
            // Add never reads the row count that RunProcedure reports back, so callers get no sign
            // of whether a row was inserted.
            int rows = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@Address", SqlDbType.SmallInt,2),
					new SqlParameter("@CellID", SqlDbType.SmallInt,2),
					new SqlParameter("@ValidFloors", SqlDbType.VarChar,255),
					new SqlParameter("@OpenFloors", SqlDbType.VarChar,255),
					new SqlParameter("@MainCtrlNo", SqlDbType.VarChar,20),
					new SqlParameter("@HasSound", SqlDbType.Bit,1),
					new SqlParameter("@KeyOption", SqlDbType.SmallInt,2),
					new SqlParameter("@PowerOption", SqlDbType.SmallInt,2),
					new SqlParameter("@MenaceSignal", SqlDbType.VarChar,3),
					new SqlParameter("@TriggerTime", SqlDbType.SmallInt,2),
					new SqlParameter("@DelayTime", SqlDbType.SmallInt,2),
					new SqlParameter("@CardInterval", SqlDbType.SmallInt,2),
					new SqlParameter("@CardInterval2", SqlDbType.SmallInt,2),
					new SqlParameter("@WarningTime", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,12),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@ValidFloors2", SqlDbType.VarChar,512),
					new SqlParameter("@OpenFloors2", SqlDbType.VarChar,512),
					new SqlParameter("@IsRelated", SqlDbType.Bit,1),
					new SqlParameter("@RelateTime", SqlDbType.SmallInt,2),
					new SqlParameter("@FloorNo1", SqlDbType.SmallInt,2),
					new SqlParameter("@RelateType", SqlDbType.SmallInt,2),
					new SqlParameter("@RelateIPAddress", SqlDbType.VarChar,16),
					new SqlParameter("@PositionType", SqlDbType.SmallInt,2),
					new SqlParameter("@CallScene", SqlDbType.VarChar,16)};
			// Values are set by array index, so each index must match the position of its
			// parameter in the array above. Inserting a new parameter in the middle shifts every
			// index after it.
			parameters[0].Value = model.ControllerNo;
			parameters[1].Value = model.WorkStationNo;
			parameters[2].Value = model.DeviceID;
			parameters[3].Value = model.Address;
			parameters[4].Value = model.CellID;
			parameters[5].Value = model.ValidFloors;
			parameters[6].Value = model.OpenFloors;
			parameters[7].Value = model.MainCtrlNo;
			parameters[8].Value = model.HasSound;
			parameters[9].Value = model.KeyOption;
			parameters[10].Value = model.PowerOption;
			parameters[11].Value = model.MenaceSignal;
			parameters[12].Value = model.TriggerTime;
			parameters[13].Value = model.DelayTime;
			parameters[14].Value = model.CardInterval;
			parameters[15].Value = model.CardInterval2;
			parameters[16].Value = model.WarningTime;
			parameters[17].Value = model.Remark;
			parameters[18].Value = model.COperID;
			parameters[19].Value = model.CDateTime;
			parameters[20].Value = model.LMOperID;
			parameters[21].Value = model.LMDateTime;
			parameters[22].Value = model.ValidFloors2;
			parameters[23].Value = model.OpenFloors2;
			parameters[24].Value = model.IsRelated;
			parameters[25].Value = model.RelateTime;
			parameters[26].Value = model.FloorNo1;
			parameters[27].Value = model.RelateType;
			parameters[28].Value = model.RelateIPAddress;
			parameters[29].Value = model.PositionType;
			parameters[30].Value = model.CallScene;

			// The procedure receives the full set of 31 named parameters. Update sends the same
			// set, so a new column needs a change in both methods.
			DbHelperMSSQL.RunProcedure("Elev_Controller_ADD",parameters,ref rows);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AC.Entity.Elev_Controller model)
		{
            int rows = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@Address", SqlDbType.SmallInt,2),
					new SqlParameter("@CellID", SqlDbType.SmallInt,2),
					new SqlParameter("@ValidFloors", SqlDbType.VarChar,255),
					new SqlParameter("@OpenFloors", SqlDbType.VarChar,255),
					new SqlParameter("@MainCtrlNo", SqlDbType.VarChar,20),
					new SqlParameter("@HasSound", SqlDbType.Bit,1),
					new SqlParameter("@KeyOption", SqlDbType.SmallInt,2),
					new SqlParameter("@PowerOption", SqlDbType.SmallInt,2),
					new SqlParameter("@MenaceSignal", SqlDbType.VarChar,3),
					new SqlParameter("@TriggerTime", SqlDbType.SmallInt,2),
					new SqlParameter("@DelayTime", SqlDbType.SmallInt,2),
					new SqlParameter("@CardInterval", SqlDbType.SmallInt,2),
					new SqlParameter("@CardInterval2", SqlDbType.SmallInt,2),
					new SqlParameter("@WarningTime", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,12),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@ValidFloors2", SqlDbType.VarChar,512),
					new SqlParameter("@OpenFloors2", SqlDbType.VarChar,512),
					new SqlParameter("@IsRelated", SqlDbType.Bit,1),
					new SqlParameter("@RelateTime", SqlDbType.SmallInt,2),
					new SqlParameter("@FloorNo1", SqlDbType.SmallInt,2),
					new SqlParameter("@RelateType", SqlDbType.SmallInt,2),
					new SqlParameter("@RelateIPAddress", SqlDbType.VarChar,16),
					new SqlParameter("@PositionType", SqlDbType.SmallInt,2),
					new SqlParameter("@CallScene", SqlDbType.VarChar,16)};
			// The mapping here must stay index-for-index the same as in Add.
			parameters[0].Value = model.ControllerNo;
			parameters[1].Value = model.WorkStationNo;
			parameters[2].Value = model.DeviceID;
			parameters[3].Value = model.Address;
			parameters[4].Value = model.CellID;
			parameters[5].Value = model.ValidFloors;
			parameters[6].Value = model.OpenFloors;
			parameters[7].Value = model.MainCtrlNo;
			parameters[8].Value = model.HasSound;
			parameters[9].Value = model.KeyOption;
			parameters[10].Value = model.PowerOption;
			parameters[11].Value = model.MenaceSignal;
			parameters[12].Value = model.TriggerTime;
			parameters[13].Value = model.DelayTime;
			parameters[14].Value = model.CardInterval;
			parameters[15].Value = model.CardInterval2;
			parameters[16].Value = model.WarningTime;
			parameters[17].Value = model.Remark;
			parameters[18].Value = model.COperID;
			parameters[19].Value = model.CDateTime;
			parameters[20].Value = model.LMOperID;
			parameters[21].Value = model.LMDateTime;
			parameters[22].Value = model.ValidFloors2;
			parameters[23].Value = model.OpenFloors2;
			parameters[24].Value = model.IsRelated;
			parameters[25].Value = model.RelateTime;
			parameters[26].Value = model.FloorNo1;
			parameters[27].Value = model.RelateType;
			parameters[28].Value = model.RelateIPAddress;
			parameters[29].Value = model.PositionType;
			parameters[30].Value = model.CallScene;

			// RunProcedure writes the affected-row count into rows through ref. A count of zero,
			// such as when no record has this ControllerNo, makes Update return false.
			DbHelperMSSQL.RunProcedure("Elev_Controller_Update",parameters,ref rows);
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
		public bool Delete(string ControllerNo)
		{
            int rows = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)			};
		parameters[0].Value = ControllerNo;

		// This returns true only when the procedure reports at least one affected row, so deleting
		// a ControllerNo that does not exist returns false.
		DbHelperMSSQL.RunProcedure("Elev_Controller_Delete",parameters,ref rows);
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
		public ALROREN.AC.Entity.Elev_Controller GetModel(string ControllerNo)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = ControllerNo;


            // The using block disposes the reader on both the early return and the fall-through.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Elev_Controller_GetModel", parameters))
			{
				// Only the first row is read, and the entity is built from the reader's current
				// row. With no rows the method returns null.
				if(dr.Read())
				{
					return new ALROREN.AC.Entity.Elev_Controller(dr);
				}
			}
			return null;
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
		public IList<ALROREN.AC.Entity.Elev_Controller> GetList()
		{
			// The procedure takes no arguments, but an empty array is still passed to the helper.
			SqlParameter[] parameters = new SqlParameter[]{};
		    IList<ALROREN.AC.Entity.Elev_Controller> list = new List<ALROREN.AC.Entity.Elev_Controller>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Elev_Controller_GetList", parameters))
			{
				// Each row becomes a new entity. When the procedure returns nothing, the list
				// comes back empty rather than null.
				while(dr.Read())
				{
					list.Add(new ALROREN.AC.Entity.Elev_Controller(dr));
				}
			}
	        return list;
        }

        /// <summary>
        /// 获得梯口下的数据列表
        /// </summary>
        public List<string> GetFloos(int cellId)
        {
            // Lists the ObjectID of each Pub_UptownStruct child whose PID equals the controller's
            // CellID, ordered by the RelayNo wired to that floor (FloorNo equal to ModuleID).
            // Because the joins are left joins, floors with no relay still appear and, as SQL
            // Server sorts nulls first, they come before relayed floors. If several controllers
            // share the cell, each floor appears once per controller.
            string strSql = string.Format(@"select t2.ObjectID from Elev_Controller t1
                    left join  Pub_UptownStruct t2 on t1.CellID=t2.PID
                    left join Elev_Relay t3 on t3.ControllerNo=t1.ControllerNo and t3.FloorNo=t2.ModuleID
                    where t1.CellID={0}
                    order by t3.RelayNo", cellId);
            // cellId is an int, so formatting it into the text can only produce digits and a sign.
            return GetFloosBySql(strSql);
		}

        /// <summary>
        /// 获得梯口下持定控制器的数据列表
        /// </summary>
        public List<string> GetFloos(int cellId,string controllerNo)
        {
            // This is the same query as the single-argument overload, narrowed to one controller
            // in the cell.
            string strSql = string.Format(@"select t2.ObjectID from Elev_Controller t1
                    left join  Pub_UptownStruct t2 on t1.CellID=t2.PID
                    left join Elev_Relay t3 on t3.ControllerNo=t1.ControllerNo and t3.FloorNo=t2.ModuleID
                    where t1.CellID={0} and t1.ControllerNo='{1}'
                    order by t3.RelayNo", cellId,(controllerNo ?? string.Empty).Replace("'", "''"));
            return GetFloosBySql(strSql);
		}

        private List<string> GetFloosBySql(string strSql)
        {
            // The query runs through Query rather than a procedure, and only the first column of
            // the first table is read.
            List<string> listFloor = new List<string>();
            DataSet ds = DbHelperMSSQL.Query(strSql);
            if (ds != null && ds.Tables[0] != null)
            {
                DataRowCollection rows = ds.Tables[0].Rows;
                foreach (DataRow row in rows)
                {
                    // A controller row with no matching structure row gives a null ObjectID.
                    // DBNull.ToString() returns an empty string, so such rows add "" to the list.
                    string floor = row[0].ToString();
                    listFloor.Add(floor);
                }
            }
            return listFloor;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
		public IList<ALROREN.AC.Entity.VW_Elev_ControllerAndNode> GetListVW(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount)
	    {
            // An empty or blank filter becomes an always-true condition. Any filter a caller
            // passes must therefore include its own leading where keyword.
            if (string.IsNullOrWhiteSpace(Where))
                Where = " where 2>1 ";
            // These seven parameters describe the query to Pageation: page size and index, the
            // condition text, the source table or view, the selected columns, the sort order and a
            // key column.
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)			};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The source is the VW_Elev_ControllerAndNode view, all columns are selected and
            // ControllerNo is the key column. Caller text reaches the procedure only through Where
            // and OrderBy.
            parameters[3].Value = "VW_Elev_ControllerAndNode";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "ControllerNo";

		    DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
		    IList<ALROREN.AC.Entity.VW_Elev_ControllerAndNode> list = new List<ALROREN.AC.Entity.VW_Elev_ControllerAndNode>();
            // When the helper returns null, the list is empty and RecordCount keeps the value the
            // caller passed in.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // The first result table holds the page rows, which the view entity's static
                    // GetList turns into objects.
                    list = ALROREN.AC.Entity.VW_Elev_ControllerAndNode.GetList(ds.Tables[0]);
                }
                // The second result table must exist, with the total record count in its first
                // cell. Without it this line throws instead of returning the page.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
	        return list;
	    }

      /// <summary>
      /// This works like GetListVW, except it reads the Elev_Controller table directly and builds
      /// full controller entities.
      /// </summary>
      public IList<ALROREN.AC.Entity.Elev_Controller> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount)
	    {
            if (string.IsNullOrWhiteSpace(Where))
                Where = " where 2>1 ";
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)			};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
                    // The key column is again ControllerNo, the table's own identifier here.
                    parameters[3].Value = "Elev_Controller";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
                    parameters[6].Value = "ControllerNo";

		    DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
		    IList<ALROREN.AC.Entity.Elev_Controller> list = new List<ALROREN.AC.Entity.Elev_Controller>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // The rows are converted through Elev_Controller.GetList on the DataTable, not
                    // through the reader constructor used by the unpaged GetList.
                    list = ALROREN.AC.Entity.Elev_Controller.GetList(ds.Tables[0]);
                }
                // As in GetListVW, the total count comes from the first cell of the second result
                // table.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
	        return list;
	    }
	}
}
