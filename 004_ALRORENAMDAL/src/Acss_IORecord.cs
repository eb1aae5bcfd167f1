/*
 * Reads and writes Acss_IORecord rows through DbHelperMSSQL and implements IAcss_IORecord.
 * Single-row work (check, add, update, delete, fetch) goes through stored procedures that share
 * one parameter layout, and the output @AutoID carries results back to the caller. List reads map
 * either a data reader or a paged DataSet into MELTERIA.Entity.Acss_IORecord or VW_Acss_IORecord
 * objects. The two report methods build SQL text and return the raw DataTable. No state is kept
 * between calls, so the methods may be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using TordeNia.CardSystem.Function;
using ALROREN.AM.Interface;
using ALROREN.AM.Entity;

namespace ALROREN.AM.DAL
{
    /// <summary>
    /// Has no fields: every method builds its own parameter array, so one instance can serve any
    /// sequence of calls.
    /// </summary>
    public class Acss_IORecord : IAcss_IORecord
    {

        public bool Exists()
        {
            StringBuilder strSql = new StringBuilder(); ;

            // count(1) gives a single scalar, which DbHelperMSSQL.Exists turns into a bool.
            strSql.Append("select count(1) from Acss_IORecord");

            strSql.Append(" where AutoID=@AutoID ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = 0;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        public bool CheckSameDoor(string ControllerNo,int DoorNo)
        {
            int rowsAffected = 0;
            SqlParameter[] parameters ={
                					 new SqlParameter("@AutoID", SqlDbType.BigInt)
					,new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)
					,new SqlParameter("@DoorNo", SqlDbType.SmallInt,2)};
            // Without the Output direction the procedure's value would not be written back into
            // parameters[0] after the call.
            parameters[0].Direction = ParameterDirection.Output;

            parameters[1].Value = ControllerNo;
            parameters[2].Value = DoorNo;

            DbHelperMSSQL.RunProcedure("Acss_IORecord_CheckSameDoor", parameters, out rowsAffected);
            try
            {
                // If the output is 3 the method returns true, and if it is 0 it returns false. A
                // DBNull output gives an empty string from ToString, so Convert.ToInt32 throws;
                // the catch turns that, or a null Value, into false.
                if (Convert.ToInt32(parameters[0].Value.ToString()) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            { }
            return false;
        }

        public long Add(MELTERIA.Entity.Acss_IORecord model)
        {
            int rowsAffected = 0;
            // The index order set here (0 AutoID through 8 OperID) must match every assignment
            // below, and Update repeats the same layout.
            SqlParameter[] parameters ={
                					 new SqlParameter("@AutoID", SqlDbType.BigInt,8)
					,new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)
					,new SqlParameter("@DoorNo", SqlDbType.SmallInt,2)
					,new SqlParameter("@CardID", SqlDbType.VarChar,16)
					,new SqlParameter("@CardMaterial", SqlDbType.SmallInt,2)
					,new SqlParameter("@IODateTime", SqlDbType.DateTime)
					,new SqlParameter("@OpenMode", SqlDbType.SmallInt,2)
					,new SqlParameter("@CollectDateTime", SqlDbType.DateTime)
					,new SqlParameter("@OperID", SqlDbType.SmallInt,2)
            };
            // @AutoID gets no input value and is read back after the call as the new row's key.
            parameters[0].Direction = ParameterDirection.Output;

            parameters[1].Value = model.ControllerNo;
            parameters[2].Value = model.DoorNo;
            parameters[3].Value = model.CardID;
            parameters[4].Value = model.CardMaterial;
            parameters[5].Value = model.IODateTime;
            parameters[6].Value = model.OpenMode;
            parameters[7].Value = model.CollectDateTime;
            parameters[8].Value = model.OperID;
            DbHelperMSSQL.RunProcedure("Acss_IORecord_ADD", parameters, out rowsAffected);
            // The output is parsed as Int32 and widened to the long return type. Unlike
            // CheckSameDoor, there is no catch here, so a DBNull output throws out of Add.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        public bool Update(MELTERIA.Entity.Acss_IORecord model)
        {
            int rowsAffected = 0;
            SqlParameter[] parameters ={
                					 new SqlParameter("@AutoID", SqlDbType.BigInt,8)
					,new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)
					,new SqlParameter("@DoorNo", SqlDbType.SmallInt,2)
					,new SqlParameter("@CardID", SqlDbType.VarChar,16)
					,new SqlParameter("@CardMaterial", SqlDbType.SmallInt,2)
					,new SqlParameter("@IODateTime", SqlDbType.DateTime)
					,new SqlParameter("@OpenMode", SqlDbType.SmallInt,2)
					,new SqlParameter("@CollectDateTime", SqlDbType.DateTime)
					,new SqlParameter("@OperID", SqlDbType.SmallInt,2)};
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.ControllerNo;
            parameters[2].Value = model.DoorNo;
            parameters[3].Value = model.CardID;
            parameters[4].Value = model.CardMaterial;
            parameters[5].Value = model.IODateTime;
            parameters[6].Value = model.OpenMode;
            parameters[7].Value = model.CollectDateTime;
            parameters[8].Value = model.OperID;
            DbHelperMSSQL.RunProcedure("Acss_IORecord_Update", parameters, out rowsAffected);
            // Any positive count means success; zero or a negative value returns false.
            if (rowsAffected > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Follows the same rowsAffected rule as Update: false when no row was removed.
        /// </summary>
        public bool Delete(long AutoID)
        {

            int rowsAffected = 0;
            SqlParameter[] parameters ={
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = AutoID;

            DbHelperMSSQL.RunProcedure("Acss_IORecord_Delete", parameters, out rowsAffected);
            if (rowsAffected > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Maps only the first row the procedure returns and gives null when there is none. The
        /// entity constructor reads the columns straight from the reader, so the procedure's column
        /// set must suit it.
        /// </summary>
        public MELTERIA.Entity.Acss_IORecord GetModel(long AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = AutoID;

            // The using block disposes the reader even when the return inside it leaves early.
            using (IDataReader reader = DbHelperMSSQL.RunProcedure("Acss_IORecord_GetModel", parameters))
            {
                if (reader.Read())
                {
                    return new MELTERIA.Entity.Acss_IORecord(reader);
                }
            }
            return null;
        }

        /// <summary>
        /// Always returns a list and never null; it is empty when the procedure yields no rows.
        /// </summary>
        public IList<MELTERIA.Entity.Acss_IORecord> GetList()
        {
            // The array is empty because Acss_IORecord_GetList takes no arguments.
            SqlParameter[] parameters ={};
            IList<MELTERIA.Entity.Acss_IORecord> list = new List<MELTERIA.Entity.Acss_IORecord>();

            using (IDataReader reader = DbHelperMSSQL.RunProcedure("Acss_IORecord_GetList", parameters))
            {
                while (reader.Read())
                {
                    list.Add(new MELTERIA.Entity.Acss_IORecord(reader));
                }
            }
            return list;
        }

        /// <summary>
        /// Passes the table name, select list, order and key column to the shared Pageation
        /// procedure. Rows come back in table 0 of the DataSet and the total count in table 1.
        /// </summary>
        public IList<MELTERIA.Entity.Acss_IORecord> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // " where 2>1 " is always true, so the procedure always gets a complete clause. A
            // caller's Where is passed verbatim and must take the same form, keyword included.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex",SqlDbType.Int,4),
                    new SqlParameter("@Condition",SqlDbType.VarChar,8000),
                    new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
                    new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID",SqlDbType.VarChar,8000)
            };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Acss_IORecord";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            DataSet reader = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<MELTERIA.Entity.Acss_IORecord> list = new List<MELTERIA.Entity.Acss_IORecord>();
            if (reader != null)
            {
                if (reader.Tables[0] != null)
                {
                    list = MELTERIA.Entity.Acss_IORecord.GetList(reader.Tables[0]);
                }
                // RecordCount is set only when the DataSet is not null; otherwise the caller's
                // value stays as it was. Table 1 is read regardless of the table 0 check.
                RecordCount = Convert.ToInt32(reader.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        public IList<VW_Acss_IORecord> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex",SqlDbType.Int,4),
                    new SqlParameter("@Condition",SqlDbType.VarChar,8000),
                    new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
                    new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID",SqlDbType.VarChar,8000)
            };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "VW_Acss_IORecord";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            DataSet reader = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<VW_Acss_IORecord> list = new List<VW_Acss_IORecord>();
            if (reader != null)
            {
                if (reader.Tables[0] != null)
                {
                    list = VW_Acss_IORecord.GetList(reader.Tables[0]);
                }
                RecordCount = Convert.ToInt32(reader.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        public DataTable GetCardRecord(string where)
        {
            // The inner query joins each record to its controller, card, user, door, room,
            // department, open-mode name and company, then keeps only listed OpenMode values or
            // those whose low three bits are all set. For example, 15 & 7 = 7 is kept, while 6 & 7
            // = 6 is dropped unless listed. TemperatureAll is filled only for alarm 1 or 3:
            // Temperature 36.5, Min 36 and Max 37.3 give "36.5(36~37.3)". The outer select renames
            // the columns to Chinese captions.
            string strSQL = @"select CardID as 原始卡号,NumNo as 卡表面号,UserName as 用户名,RoomName as 门名称,IOFlag as 进出标志,DeptName as 部门,OpenModeName as 刷卡类型,IODateTime as 刷卡时间,Photo as 主视频,
            IdentityNo as 身份证,Census as 户籍,Mobile as 手机号,CompanyName as 公司,HomeAddr  as 住址,TemperatureCtrlNo as 测温仪编号, TemperatureCtrlName as 测温仪名称,
            TemperatureAll as 体温,TemperatureAlarmName as 体温告警,TemperatureCDateTime as 测温时间 from ( select A.*
            ,(case when A.TemperatureAlarm=1 or A.TemperatureAlarm=3 then cast(A.Temperature as varchar) + '(' + cast(A.MinTemperature as varchar) + '~' + cast(A.MaxTemperature as varchar) + ')' else '' end) as TemperatureAll
            ,(case when isnull(A.TemperatureAlarm,0)=0 then '不需检测'
			             when A.TemperatureAlarm=1 then '正常'
			             when A.TemperatureAlarm=2 then '未检测'
			             when A.TemperatureAlarm=3 then '告警'
            end) as TemperatureAlarmName
	          ,b.FullName
	          ,C.NumNo
	          ,C.CardStatus
	          ,C.UserNo
	          ,D.FstName UserName
	          ,F.Name RoomName
		        ,(case when  E.IOFlag=1 then '进口' when  E.IOFlag=2 then '出口' else '' end) as IOFlag
            ,F.ID RoomID
	          ,I.DeptName DeptName
            ,I.DeptID
            ,K.ItemName OpenModeName
            ,D.IdentityNo
            ,D.Mobile
            ,D.Census
            ,EC.FullName as CompanyName
		        ,D.HomeAddr
          from Acss_IORecord A
          left join Acss_Controller B on A.ControllerNo=B.ControllerNo
          left join Pub_CardInfo C on A.CardID=C.CardID and C.CardStatus<>6
          left join Pub_HR_User D on C.UserNo=D.UserNo
          left join Acss_DoorSet E on A.ControllerNo=E.ControllerNo and A.DoorNo=E.DoorNo
          left join VW_Acss_Room F on E.RoomID=F.ID   
          left join Pub_HR_Dept I on D.DeptID=I.DeptID
          left join Pub_CardInfo J on A.CardID=J.CardID and A.CardMaterial=J.CardMaterial and J.CardStatus<>6
          left join Sys_TypeList K on A.OpenMode=K.ItemID and K.LangID=1 and K.SysType='AcssOpenMode'
          left join Pub_ExamineCompany EC on D.CompanyName=CONVERT(varchar,EC.AutoID)
          where isnull(a.OpenMode,0)<>271 and (isnull(a.OpenMode,0) & 7=7 or a.OpenMode=1 or a.OpenMode=56 or a.OpenMode=262 or a.OpenMode=263 or a.OpenMode=275 or a.OpenMode=276)) a  where 1 =1 ";

            // The caller's text follows "where 1 =1", so it should begin with " and " and refer to
            // the inner alias a. For example, " and a.CardID='X'" becomes "... where 1 =1  and
            // a.CardID='X' order by a.AutoId desc".
            if (!string.IsNullOrWhiteSpace(where))
            {
                strSQL += where;
            }

            // Highest AutoId first, so the newest records lead.
            strSQL += " order by a.AutoId desc ";

            // Returns the first result table, or null when the query yields no DataSet or no
            // table.
            DataSet reader = DbHelperMSSQL.Query(strSQL);
            if (reader != null)
            {
                if (reader.Tables[0] != null)
                {
                    return reader.Tables[0];
                }
            }
            return null;
        }

        /// <summary>
        /// Same string-building convention as GetCardRecord, over the VW_ExceptionEvent view: the
        /// caller's text is appended after "where 1 = 1" and should start with " and ".
        /// </summary>
        public DataTable GetExceptionEvent(string where)
        {
            string strSQL = @"select RoomName as 门名称,Addr as 地址,IODateTime as 发生时间,OpenModeName as 事件,Photo as 主视频,
                        Temperature as 体温,TemperatureAlarmName as 体温告警,TemperatureCDateTime as 测温时间 from VW_ExceptionEvent where 1 = 1 ";

            if (!string.IsNullOrWhiteSpace(where))
            {
                strSQL += where;
            }

            // Sorted by AutoId descending, newest event first.
            strSQL += " order by AutoId desc ";

            // Gives null rather than an empty table when the query returns nothing.
            DataSet reader = DbHelperMSSQL.Query(strSQL);
            if (reader != null)
            {
                if (reader.Tables[0] != null)
                {
                    return reader.Tables[0];
                }
            }
            return null;
        }

    }
}
