/*
 * Reads and writes parking-space status rows in SQL Server for two parallel tables, the live
 * PLS_ParkLotStatus and its PLS_ParkLotStatus_Fix mirror, plus the PLS_Report and report-log
 * tables that record entries and exits. Every method builds a SQL batch or names a stored
 * procedure, binds values taken from an Entity.PLS_ParkLotStatus model or from plain arguments,
 * and hands the work to DbHelperSQL. The class holds no state, so each call stands alone, and any
 * ordering lives inside a single batch. Counts and lists map rows back into entities, and several
 * filters take a raw clause from the caller.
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
	/// <summary>
	/// 数据访问类:PLS_ParkLotStatus
	/// </summary>
	public class PLS_ParkLotStatus:IPLS_ParkLotStatus
	{
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string ParkLotNo)
		{
			// Counting rows for the key instead of fetching them keeps the check cheap;
			// DbHelperSQL.Exists turns the count into the bool result.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from PLS_ParkLotStatus");
			strSql.Append(" where ");
			strSql.Append(" ParkLotNo = @ParkLotNo  ");
			SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20)			};
			// The parameter is declared VarChar(20), matching the width used for ParkLotNo
			// everywhere else in this class.
			parameters[0].Value = ParkLotNo;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 统计为空车位数
		/// </summary>
		public int Count()
		{
			StringBuilder strSql = new StringBuilder();
			// The count is aliased as num so the reader below can fetch it by column name.
			strSql.Append("select count(1) as num from PLS_ParkLotStatus");
			strSql.Append(" where ");
			strSql.Append(" [Status]=0 ");
			
			// Stays 0 when the reader returns no row, so the method reports 0 rather than failing.
			int count = 0;
			SqlDataReader rdr = DbHelperSQL.ExecuteReader(strSql.ToString());
			if (rdr.Read())
			{
			    // The value goes through ToString before Convert.ToInt32, so the column type does
			    // not matter as long as it prints as a whole number.
			    count = Convert.ToInt32(rdr["num"].ToString());
			}
		    // The reader is closed by hand here rather than by a using block, so the connection
		    // behind it is released only when this line is reached.
		    rdr.Close();
			return count;
		}
        /// <summary>
		/// 统计为空车位数
		/// </summary>
		public int CountForLedNo(string LedNo)
        {
            StringBuilder strSql = new StringBuilder();
            // Counts the lots mapped to one LED board whose status row is at 0.
            strSql.Append("select count(1) num "); 
            // PLS_ParkLotLed links each board number to the lot numbers it covers; the join pulls
            // each lot's current status.
            strSql.Append(" from PLS_ParkLotLed a left join PLS_ParkLotStatus b on a.ParkLotNo=b.ParkLotNo ");
            // The b.Status=0 test sits in the WHERE clause, so LED rows with no matching status
            // row drop out and the left join acts like an inner join.
            strSql.Append(" where a.LedNo=@LedNo and b.Status=0 ");
            SqlParameter[] parameters = {
					new SqlParameter("@LedNo", SqlDbType.VarChar)};
            // A null LedNo becomes an empty string, so the parameter always carries a value and
            // such a call simply matches boards numbered with an empty string.
            parameters[0].Value = LedNo ?? "";
			
			int count = 0;
			SqlDataReader rdr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters);
			if (rdr.Read())
			{
			    count = Convert.ToInt32(rdr["num"].ToString());
			}
		    rdr.Close();
			return count;
		}
        /// <summary>
		/// 根据数据采集站的IP地址和串口统计停车情况为状态open和close
		/// </summary>
		public int CountForNodeIPAndPort(string NodeIP,int NodePlace,int Status)
        {
            // Only NodeIP is bound as a parameter; NodePlace and Status are ints written straight
            // into the text, so NodePlace=2 and Status=1 give "NodePlace=2 and [Status]=1".
            string strSql = string.Format("select count(1) num " +
                " from VW_Pls_LED_ParkLotStatus where NodeIP=@NodeIP and NodePlace={0} and [Status]={1} ", NodePlace, Status);
            SqlParameter[] parameters = {
					new SqlParameter("@NodeIP", SqlDbType.VarChar)};
            // A null NodeIP is sent as an empty string, the same as in CountForLedNo.
            parameters[0].Value = NodeIP ?? "";
			
			int count = 0;
			// The string.Format result is already a string, so the ToString call returns the same
			// text.
			SqlDataReader rdr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters);
			if (rdr.Read())
			{
			    count = Convert.ToInt32(rdr["num"].ToString());
			}
		    rdr.Close();
			return count;
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Entity.PLS_ParkLotStatus model)
		{
			StringBuilder strSql=new StringBuilder();
			// Writes the live row first, then the same values into the _Fix mirror in the same
			// batch, so a new lot appears in both tables from one call.
			strSql.Append("insert into PLS_ParkLotStatus(");
			strSql.Append("ParkLotNo,Status,LicensePlateNo,InDate,ImgData,ImgThumsData");
			strSql.Append(") values (");
			strSql.Append("@ParkLotNo,@Status,@LicensePlateNo,@InDate,@ImgData,@ImgThumsData");
            // The semicolon ends the first INSERT so both statements can run as one command that
            // shares a single parameter array.
            strSql.Append("); ");

            strSql.Append("insert into PLS_ParkLotStatus_Fix(");
            strSql.Append("ParkLotNo,Status,LicensePlateNo,InDate,ImgData,ImgThumsData");
            strSql.Append(") values (");
            strSql.Append("@ParkLotNo,@Status,@LicensePlateNo,@InDate,@ImgData,@ImgThumsData");
            strSql.Append(") ");
			// Both INSERTs refer to the same six named parameters, so each value is bound once;
			// ImgDataPath is not part of this insert.
			SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@LicensePlateNo", SqlDbType.VarChar,50),
					new SqlParameter("@InDate", SqlDbType.DateTime),
					new SqlParameter("@ImgData", SqlDbType.Image),
					new SqlParameter("@ImgThumsData", SqlDbType.Image)};
			parameters[0].Value = model.ParkLotNo;
			parameters[1].Value = model.Status;
			parameters[2].Value = model.LicensePlateNo;
			parameters[3].Value = model.InDate;
			parameters[4].Value = model.ImgData;
			parameters[5].Value = model.ImgThumsData;

			// Returns true when DbHelperSQL.ExecuteSql gives a positive number for the
			// two-statement batch, and false otherwise.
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
		public bool Update(Entity.PLS_ParkLotStatus model)
		{
			// The parameter names and types must match what the PLS_ParkLotStatus_Update procedure
			// declares, because the SQL lives in the database, not here.
			SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@LicensePlateNo", SqlDbType.VarChar,50),
					new SqlParameter("@InDate", SqlDbType.DateTime),
					new SqlParameter("@ImgData", SqlDbType.Image),
					new SqlParameter("@ImgThumsData", SqlDbType.Image),
                    new SqlParameter("@ImgDataPath", SqlDbType.VarChar,128)};
			parameters[0].Value = model.ParkLotNo;
			parameters[1].Value = model.Status;
			parameters[2].Value = model.LicensePlateNo;
			parameters[3].Value = model.InDate;
			parameters[4].Value = model.ImgData;
			parameters[5].Value = model.ImgThumsData;
            parameters[6].Value = model.ImgDataPath;

            int ret = 0;
            // The procedure's outcome comes back through ret; only a positive value counts as
            // success.
            DbHelperSQL.RunProcedure(@"PLS_ParkLotStatus_Update", parameters, out ret);
            if (ret > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
        /// <summary>
        /// 修复更新一条数据及记录进出场信息
        /// </summary>
        public bool UpdateFixOut(Entity.PLS_ParkLotStatus model)
        {
            // Same seven parameters as Update, but sent to the PLS_ParkLotStatus_Fix_Out
            // procedure, which the summary says also records entry and exit data for the mirror
            // table.
            SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@LicensePlateNo", SqlDbType.VarChar,50),
					new SqlParameter("@InDate", SqlDbType.DateTime),
					new SqlParameter("@ImgData", SqlDbType.Image),
					new SqlParameter("@ImgThumsData", SqlDbType.Image),
                    new SqlParameter("@ImgDataPath", SqlDbType.VarChar,128)};
            parameters[0].Value = model.ParkLotNo;
            parameters[1].Value = model.Status;
            parameters[2].Value = model.LicensePlateNo;
            parameters[3].Value = model.InDate;
            parameters[4].Value = model.ImgData;
            parameters[5].Value = model.ImgThumsData;
            parameters[6].Value = model.ImgDataPath;

            int ret = 0;
            // Success is again judged only by a positive ret from the procedure.
            DbHelperSQL.RunProcedure(@"PLS_ParkLotStatus_Fix_Out", parameters, out ret);
            if (ret > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新停车位进场照片（修复）
        /// </summary>
        public int UpdateImageFix(Entity.PLS_ParkLotStatus model)
        {
            // Touches only the three image columns of the mirror row; status, plate and InDate
            // stay as they are.
            string sqlString = "update PLS_ParkLotStatus_Fix set ImgData=@ImgData,ImgThumsData=@ImgThumsData,ImgDataPath=@ImgDataPath where ParkLotNo=@ParkLotNo";
            SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@ImgData", SqlDbType.Image),
					new SqlParameter("@ImgThumsData", SqlDbType.Image),
                    new SqlParameter("@ImgDataPath", SqlDbType.VarChar,128)};
            parameters[0].Value = model.ParkLotNo;
            parameters[1].Value = model.ImgData;
            parameters[2].Value = model.ImgThumsData;
            parameters[3].Value = model.ImgDataPath;

            // Returns the raw ExecuteSql result, so 0 tells the caller that no _Fix row has that
            // ParkLotNo.
            return DbHelperSQL.ExecuteSql(sqlString, parameters);
        }
        /// <summary>
        /// 更新停车位状态（修复）
        /// </summary>
        public long UpdateStatusFix(Entity.PLS_ParkLotStatus model)
        {
            // The return value uses three bands: a positive value only from the "system" path, -1
            // when the plain update ran with a positive result, and 0 otherwise.
            long i = 0;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_ParkLotStatus_Fix set LicensePlateNo=@LicensePlateNo,[Status]=@Status,ImgData=@ImgData,ImgThumsData=@ImgThumsData,ImgDataPath=@ImgDataPath,InDate=@InDate where ParkLotNo=@ParkLotNo");
            // Only when ImgDataPath equals "system" does the batch also append an entry row to
            // PLS_ReportLog_Fix, reusing the same parameters with LicensePlateNo stored as CarNo.
            if (model.ImgDataPath == "system")
            {
                strSql.Append(";INSERT INTO PLS_ReportLog_Fix (ParkLotNo,[Status],InDate,CarNo,InImgData,InImgThumsData,ImgDataPathIn) VALUES(@ParkLotNo,@Status,@InDate,@LicensePlateNo,@ImgData,@ImgThumsData,@ImgDataPath)");
            }
            SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@ImgData", SqlDbType.Image),
					new SqlParameter("@ImgThumsData", SqlDbType.Image),
                    new SqlParameter("@ImgDataPath", SqlDbType.VarChar,128),
                    new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@LicensePlateNo", SqlDbType.VarChar,50),
					new SqlParameter("@InDate", SqlDbType.DateTime)};
            parameters[0].Value = model.ParkLotNo;
            parameters[1].Value = model.ImgData;
            parameters[2].Value = model.ImgThumsData;
            parameters[3].Value = model.ImgDataPath;
            parameters[4].Value = model.Status;
            parameters[5].Value = model.LicensePlateNo;
            parameters[6].Value = model.InDate;
            // The "system" batch goes through ExecuteSqlWithIndentity, and its value is returned
            // unchanged.
            if (model.ImgDataPath == "system")
            {
                i = DbHelperSQL.ExecuteSqlWithIndentity(strSql.ToString(), parameters);
            }
            else
            {
                // Without the log insert, any positive ExecuteSql result is replaced by -1, so the
                // caller cannot mistake it for a value from the "system" path.
                i = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
                if (i > 0)
                {
                    i = -1;
                }
            }
            return i;

        }
        /// <summary>
        /// 更新停车位状态和进场信息（修复）
        /// </summary>
        public int UpdateStatusAndClearLogFix(Entity.PLS_ParkLotStatus model,DateTime inTime,long autoId)
        {
            StringBuilder strSql = new StringBuilder();
            // Deletes this lot's mirror log rows whose AutoID is greater than autoId, so
            // autoId=120 keeps row 120 and removes 121, 122 and later.
            strSql.Append("delete from PLS_ReportLog_Fix where ParkLotNo=@ParkLotNo and AutoID>@AutoID;");
            // The update runs after the delete in the same batch; InDate here comes from the
            // inTime argument, not from model.InDate.
            strSql.Append("update PLS_ParkLotStatus_Fix set LicensePlateNo=@LicensePlateNo,ImgData=@ImgData,ImgThumsData=@ImgThumsData,ImgDataPath=@ImgDataPath,InDate=@InDate,[status]=@Status where ParkLotNo=@ParkLotNo");
            SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@ImgData", SqlDbType.Image),
					new SqlParameter("@ImgThumsData", SqlDbType.Image),
                    new SqlParameter("@ImgDataPath", SqlDbType.VarChar,128),
                    new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@LicensePlateNo", SqlDbType.VarChar,50),
					new SqlParameter("@InDate", SqlDbType.DateTime),
                    new SqlParameter("@AutoID", SqlDbType.BigInt,8)};
            parameters[0].Value = model.ParkLotNo;
            parameters[1].Value = model.ImgData;
            parameters[2].Value = model.ImgThumsData;
            parameters[3].Value = model.ImgDataPath;
            parameters[4].Value = model.Status;
            parameters[5].Value = model.LicensePlateNo;
            parameters[6].Value = inTime;
            parameters[7].Value = autoId;
            // Returns the ExecuteSql result for the combined delete and update batch.
            return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);

        }
        /// <summary>
        /// （修复）增加一条停车状态
        /// </summary>
        public long AddStatusFix(Entity.PLS_ParkLotStatus model)
        {
            // Same "system" rule and three-band return value as UpdateStatusFix, but it inserts a
            // new mirror row instead of updating one.
            long i = 0;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PLS_ParkLotStatus_Fix(ParkLotNo,[Status],LicensePlateNo,InDate,ImgData,ImgThumsData,ImgDataPath) values(@ParkLotNo,@Status,@LicensePlateNo,@InDate,@ImgData,@ImgThumsData,@ImgDataPath)");
            // When ImgDataPath is "system", the entry log row is written in the same batch as the
            // mirror insert.
            if (model.ImgDataPath == "system")
            {
                strSql.Append(";INSERT INTO PLS_ReportLog_Fix (ParkLotNo,[Status],InDate,CarNo,InImgData,InImgThumsData,ImgDataPathIn) VALUES(@ParkLotNo,@Status,@InDate,@LicensePlateNo,@ImgData,@ImgThumsData,@ImgDataPath)");
            }
            SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@ImgData", SqlDbType.Image),
					new SqlParameter("@ImgThumsData", SqlDbType.Image),
                    new SqlParameter("@ImgDataPath", SqlDbType.VarChar,128),
                    new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@LicensePlateNo", SqlDbType.VarChar,50),
					new SqlParameter("@InDate", SqlDbType.DateTime)};
            parameters[0].Value = model.ParkLotNo;
            parameters[1].Value = model.ImgData;
            parameters[2].Value = model.ImgThumsData;
            parameters[3].Value = model.ImgDataPath;
            parameters[4].Value = model.Status;
            parameters[5].Value = model.LicensePlateNo;
            parameters[6].Value = model.InDate;
            if (model.ImgDataPath == "system")
            {
                i = DbHelperSQL.ExecuteSqlWithIndentity(strSql.ToString(), parameters);
            }
            else
            {
                // A positive result from the plain insert is turned into -1, which keeps positive
                // returns for the "system" path only.
                i = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
                if (i > 0)
                {
                    i = -1;
                }
            }
            
            return i;
        }
        /// <summary>
        /// （修复）删除停车位某车牌相关记录
        /// </summary>
        public int ClearLicensePlateFix(string parkLotNo, string licensePlateNo)
        {
            // Frees the mirror row only when both the lot and the plate match; a lot holding
            // another plate is left unchanged.
            string sqlString = "update PLS_ParkLotStatus_Fix set [Status]=0,LicensePlateNo='' where LicensePlateNo=@LicensePlateNo and ParkLotNo=@ParkLotNo";
            SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@LicensePlateNo", SqlDbType.VarChar,50)};
            parameters[0].Value =parkLotNo;
            parameters[1].Value = licensePlateNo;
            return DbHelperSQL.ExecuteSql(sqlString, parameters);
        }
        /// <summary>
        /// （修复）删除非指定停车位的某车牌相关记录
        /// </summary>
        public int ClearOtherLicensePlateFix(string parkLotNo, string licensePlateNo)
        {
            // The ParkLotNo!=@ParkLotNo test frees every other mirror lot that still holds this
            // plate, so the plate stays only on the given lot.
            string sqlString = "update PLS_ParkLotStatus_Fix set [Status]=0,LicensePlateNo='' where LicensePlateNo=@LicensePlateNo and ParkLotNo!=@ParkLotNo";
            SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@LicensePlateNo", SqlDbType.VarChar,50)};
            parameters[0].Value = parkLotNo;
            parameters[1].Value = licensePlateNo;
            return DbHelperSQL.ExecuteSql(sqlString, parameters);
        }
        /// <summary>
		/// 增加一条停车状态
		/// </summary>
		public int AddStatus(Entity.PLS_ParkLotStatus model)
		{
			StringBuilder strSql=new StringBuilder();
			// Inserts into the live table only, unlike Add, which also writes the _Fix mirror.
			strSql.Append("insert into PLS_ParkLotStatus(ParkLotNo,[Status],LicensePlateNo,InDate,ImgData,ImgThumsData,ImgDataPath) values(@ParkLotNo,@Status,@LicensePlateNo,@InDate,@ImgData,@ImgThumsData,@ImgDataPath)");
			SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@ImgData", SqlDbType.Image),
					new SqlParameter("@ImgThumsData", SqlDbType.Image),
                    new SqlParameter("@ImgDataPath", SqlDbType.VarChar,128),
                    new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@LicensePlateNo", SqlDbType.VarChar,50),
					new SqlParameter("@InDate", SqlDbType.DateTime)};
			parameters[0].Value = model.ParkLotNo;
			parameters[1].Value = model.ImgData;
			parameters[2].Value = model.ImgThumsData;
            parameters[3].Value = model.ImgDataPath;
            parameters[4].Value = model.Status;
            parameters[5].Value = model.LicensePlateNo;
            parameters[6].Value = model.InDate;
            // Returns the ExecuteSql result for the single insert.
            return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
		}
		/// <summary>
		/// 更新停车位状态
		/// </summary>
		public int UpdateStatus(Entity.PLS_ParkLotStatus model)
		{
			StringBuilder strSql = new StringBuilder();
            // A null or empty plate skips the clearing step, so blank plates are never searched
            // for across rows.
            if (!string.IsNullOrEmpty(model.LicensePlateNo))
            {
                // First blanks this plate on every live row that has it, including the target, so
                // one plate never sits on two lots after the update.
                strSql.Append("update PLS_ParkLotStatus set LicensePlateNo='' where LicensePlateNo=@LicensePlateNo;");
            }
			// Runs after the clear in the same batch, so the target row gets the plate back;
			// reversing the order would wipe the plate just written. Other rows lose only the
			// plate, not their Status.
			strSql.Append("update PLS_ParkLotStatus set [Status]=@Status,LicensePlateNo=@LicensePlateNo,InDate=@InDate,ImgData=@ImgData,ImgThumsData=@ImgThumsData,ImgDataPath=@ImgDataPath where ParkLotNo=@ParkLotNo");
			SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@ImgData", SqlDbType.Image),
					new SqlParameter("@ImgThumsData", SqlDbType.Image),
                    new SqlParameter("@ImgDataPath", SqlDbType.VarChar,128),
                    new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@LicensePlateNo", SqlDbType.VarChar,50),
					new SqlParameter("@InDate", SqlDbType.DateTime)};
			parameters[0].Value = model.ParkLotNo;
			parameters[1].Value = model.ImgData;
			parameters[2].Value = model.ImgThumsData;
            parameters[3].Value = model.ImgDataPath;
            parameters[4].Value = model.Status;
            parameters[5].Value = model.LicensePlateNo;
            parameters[6].Value = model.InDate;
            return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);

		}
        /// <summary>
        /// 更新停车位照片
        /// </summary>
        public int UpdateImage(Entity.PLS_ParkLotStatus model)
        {
            StringBuilder strSql = new StringBuilder();
            // Updates only the image columns and ImgDataPath of the live row.
            strSql.Append("update PLS_ParkLotStatus set ImgData=@ImgData,ImgThumsData=@ImgThumsData,ImgDataPath=@ImgDataPath where ParkLotNo=@ParkLotNo");
            SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@ImgData", SqlDbType.Image),
					new SqlParameter("@ImgThumsData", SqlDbType.Image),
                    new SqlParameter("@ImgDataPath", SqlDbType.VarChar,128)};
            parameters[0].Value = model.ParkLotNo;
            parameters[1].Value = model.ImgData;
            parameters[2].Value = model.ImgThumsData;
            parameters[3].Value = model.ImgDataPath;

            return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
        }
		/// <summary>
		/// 添加进场报表记录，并返回AutoID(自动编号）
		/// </summary>
		public long AddInReport(Entity.PLS_ParkLotStatus model)
		{
			StringBuilder strSql=new StringBuilder();
			// LicensePlateNo is written to the CarNo column and ImgDataPath to ImgDataPathIn;
			// Status comes from the model rather than a fixed value.
			strSql.Append("INSERT INTO PLS_Report (ParkLotNo,[Status],InDate,CarNo,InImgData,InImgThumsData,ImgDataPathIn) VALUES(@ParkLotNo,@Status,@InDate,@LicensePlateNo,@ImgData,@ImgThumsData,@ImgDataPath)");

			SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@ImgData", SqlDbType.Image),
					new SqlParameter("@ImgThumsData", SqlDbType.Image),
                    new SqlParameter("@ImgDataPath", SqlDbType.VarChar,128),
                    new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@LicensePlateNo", SqlDbType.VarChar,50),
					new SqlParameter("@InDate", SqlDbType.DateTime)};
			parameters[0].Value = model.ParkLotNo;
			parameters[1].Value = model.ImgData;
			parameters[2].Value = model.ImgThumsData;
            parameters[3].Value = model.ImgDataPath;
            parameters[4].Value = model.Status;
            parameters[5].Value = model.LicensePlateNo;
            parameters[6].Value = model.InDate;
            // The value from ExecuteSqlWithIndentity is returned as-is; the summary above calls it
            // the new AutoID, which UpdateOutReport later takes as its key.
            return DbHelperSQL.ExecuteSqlWithIndentity(strSql.ToString(), parameters);
		}
        /// <summary>
        /// 更新出场报表记录
        /// </summary>
        public int UpdateOutReport(long autoId,Entity.PLS_ParkLotStatus model)
        {
            StringBuilder strSql=new StringBuilder();
            // Closes the report row found by AutoID: Status becomes 0 and the model's InDate is
            // stored as OutDate, along with the exit images.
            strSql.Append("Update PLS_Report SET ParkLotNo=@ParkLotNo,[Status]=0,OutDate=@InDate,OutImgData=@ImgData,OutImgThumsData=@ImgThumsData,ImgDataPathIn=@ImgDataPath Where AutoID=@AutoID;");
            SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@ImgData", SqlDbType.Image),
					new SqlParameter("@ImgThumsData", SqlDbType.Image),
                    new SqlParameter("@ImgDataPath", SqlDbType.VarChar,128),
                    new SqlParameter("@InDate", SqlDbType.DateTime),
					new SqlParameter("@AutoID", SqlDbType.BigInt,8)};
            parameters[0].Value = model.ParkLotNo;
            parameters[1].Value = model.ImgData;
            parameters[2].Value = model.ImgThumsData;
            parameters[3].Value = model.ImgDataPath;
            // model.InDate is bound to @InDate, which the SQL writes to OutDate, so the caller
            // must put the exit time in InDate.
            parameters[4].Value = model.InDate;
            parameters[5].Value = autoId;

            // Returns the ExecuteSql result, so 0 tells the caller that no report row had that
            // AutoID.
            return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 增加报表进场/出场的日志记录
        /// </summary>
        public int AddReportLog(Entity.PLS_ParkLotStatus model)
        {
            StringBuilder strSql = new StringBuilder();
            // Same column mapping as AddInReport, but aimed at PLS_ReportLog, and no identity
            // value is read back.
            strSql.Append("INSERT INTO PLS_ReportLog(ParkLotNo,[Status],InDate,CarNo,InImgData,InImgThumsData,ImgDataPathIn) VALUES(@ParkLotNo,@Status,@InDate,@LicensePlateNo,@ImgData,@ImgThumsData,@ImgDataPath)");

            SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@ImgData", SqlDbType.Image),
					new SqlParameter("@ImgThumsData", SqlDbType.Image),
                    new SqlParameter("@ImgDataPath", SqlDbType.VarChar,128),
                    new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@LicensePlateNo", SqlDbType.VarChar,50),
					new SqlParameter("@InDate", SqlDbType.DateTime)};
            parameters[0].Value = model.ParkLotNo;
            parameters[1].Value = model.ImgData;
            parameters[2].Value = model.ImgThumsData;
            parameters[3].Value = model.ImgDataPath;
            parameters[4].Value = model.Status;
            parameters[5].Value = model.LicensePlateNo;
            parameters[6].Value = model.InDate;
            // Returns the ExecuteSql result for the log insert.
            return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 获取指定停车位进场在报表里的的自动编号
        /// </summary>
        public long GetLastInAutoID4Report(string parkLotNo)
        {
            StringBuilder strSql = new StringBuilder();
            // The lot number is written into the SQL as a literal with each single quote doubled,
            // so A'1 becomes 'A''1'; a null lot number formats as an empty string.
            strSql.AppendFormat("Select max(AutoID) from PLS_Report where [Status]=1 AND ParkLotNo='{0}'", parkLotNo == null ? null : parkLotNo.Replace("'", "''"));
            // max(AutoID) looks only at rows still at Status 1, so rows already closed by
            // UpdateOutReport are skipped.
            object lastInAutoId = DbHelperSQL.GetSingle(strSql.ToString());
            // A null result becomes 0, and anything else is converted to long by Convert.ToInt64.
            if(lastInAutoId==null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt64(lastInAutoId);
            }
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string ParkLotNo)
		{

	    	// Removes the row from the live table only; the _Fix mirror row stays.
	    	StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from PLS_ParkLotStatus ");
			strSql.Append(" where ParkLotNo=@ParkLotNo ");
			SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = ParkLotNo;

			// Returns true when ExecuteSql gives a positive number, so a missing lot gives false.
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
		/// 指定条件删除数据
		/// </summary>
		public bool DeleteForWhere(string Where)
		{

			StringBuilder strSql=new StringBuilder();
			// The caller's Where text fills both {0} slots and filters PLS_ParkLotDetectionDev,
			// for example an empty string selects every device; lots tied to the selected devices
			// through PLS_ParkLotDetectionDevItem are removed.
			strSql.Append("delete from PLS_ParkLotStatus where ParkLotNo in(select ParkLotNo from PLS_ParkLotDetectionDevItem where DevNo in (select devno from PLS_ParkLotDetectionDev {0})); ");
            // The second DELETE removes the same lots from the _Fix mirror in the same batch.
            strSql.Append("delete from PLS_ParkLotStatus_Fix where ParkLotNo in(select ParkLotNo from PLS_ParkLotDetectionDevItem where DevNo in (select devno from PLS_ParkLotDetectionDev {0})) ");
			// Where is passed as the Format argument, so it must be a full clause starting with
			// "where", or empty.
			int rows=DbHelperSQL.ExecuteSql(string.Format(strSql.ToString(),Where));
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
		public Entity.PLS_ParkLotStatus GetModel(string ParkLotNo)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select *  ");
			strSql.Append("  from PLS_ParkLotStatus ");
            strSql.Append(" where ParkLotNo=@ParkLotNo ");
			SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = ParkLotNo;

			// The using block disposes the reader on both return paths.
			using (IDataReader rdr=DbHelperSQL.ExecuteReader(strSql.ToString(),parameters))
			{
				if(rdr.Read())
				{
					// Mapping is left to the entity constructor that takes a data reader; only the
					// first matching row is read.
					return new Entity.PLS_ParkLotStatus (rdr);
				}
				else
					return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<Entity.PLS_ParkLotStatus> GetList()
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  * from  PLS_ParkLotStatus ");
    
            IList<Entity.PLS_ParkLotStatus> objList = new List<Entity.PLS_ParkLotStatus>();
            // Passes null for the parameter list because the query has none.
            using (IDataReader dataReader = DbHelperSQL.ExecuteReader(strSql.ToString(), null))
            {
                while (dataReader.Read())
                {
                    Entity.PLS_ParkLotStatus model = new Entity.PLS_ParkLotStatus();
                    // Each image read sits in its own empty catch, so a NULL or badly typed column
                    // leaves the property at its default instead of stopping the loop.
                    try { model.ImgData = (byte[])dataReader["ImgData"]; }
                    catch { }
                    try { model.ImgThumsData = (byte[])dataReader["ImgThumsData"]; }
                    catch { }
                    // The date goes through ToString and Convert.ToDateTime, and a failed parse
                    // leaves InDate at its default.
                    try { model.InDate = Convert.ToDateTime(dataReader["InDate"].ToString()); }
                    catch { }
                    // ImgDataPath is not copied, so entities from this list always have it unset.
                    model.LicensePlateNo = dataReader["LicensePlateNo"].ToString();
                    model.ParkLotNo = dataReader["ParkLotNo"].ToString();
                    // Status is read through ToString before Convert.ToInt32, with no catch around
                    // it.
                    model.Status = Convert.ToInt32(dataReader["Status"].ToString());
                    objList.Add(model);
                }
            }

            return objList;
		}
        /// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<Entity.PLS_ParkLotStatus> GetListFix()
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  * from  PLS_ParkLotStatus_Fix ");

            IList<Entity.PLS_ParkLotStatus> objList = new List<Entity.PLS_ParkLotStatus>();
            using (IDataReader dataReader = DbHelperSQL.ExecuteReader(strSql.ToString(), null))
            {
                while (dataReader.Read())
                {
                    Entity.PLS_ParkLotStatus model = new Entity.PLS_ParkLotStatus();
                    // Same per-column mapping as GetList, but reading the _Fix mirror table.
                    try { model.ImgData = (byte[])dataReader["ImgData"]; }
                    catch { }
                    try { model.ImgThumsData = (byte[])dataReader["ImgThumsData"]; }
                    catch { }
                    try { model.InDate = Convert.ToDateTime(dataReader["InDate"].ToString()); }
                    catch { }
                    // Any InDate before the fixed floor coded here, including the DateTime default
                    // left when the parse failed, is raised to that floor.
                    if (model.InDate < new DateTime(2015, 1, 1))
                    {
                        model.InDate = new DateTime(2015, 1, 1);
                    }
                    model.LicensePlateNo = dataReader["LicensePlateNo"].ToString();
                    model.ParkLotNo = dataReader["ParkLotNo"].ToString();
                    model.Status = Convert.ToInt32(dataReader["Status"].ToString());
                    objList.Add(model);
                }
            }

            return objList;
		}
        /// <summary>
        /// 获得指定条件的数据列表
        /// </summary>
        public IList<Entity.PLS_ParkLotStatus> GetList(string Where)
        {
            StringBuilder strSql = new StringBuilder();
            // Lists only rows with Status -1, limited to lots on the devices chosen by the
            // caller's Where clause, which fills the {0} slot.
            strSql.Append("select * from PLS_ParkLotStatus where  Status=-1 and ParkLotNo in(select ParkLotNo from PLS_ParkLotDetectionDevItem where DevNo in (select devno from PLS_ParkLotDetectionDev {0})) ");

            IList<Entity.PLS_ParkLotStatus> objList = new List<Entity.PLS_ParkLotStatus>();
            using (IDataReader dataReader = DbHelperSQL.ExecuteReader(string.Format(strSql.ToString(),Where), null))
            {
                while (dataReader.Read())
                {
                    // Rows are mapped by hand with the same catch-guarded reads as GetList(), so
                    // ImgDataPath is not filled here either.
                    Entity.PLS_ParkLotStatus model = new Entity.PLS_ParkLotStatus();
                    try { model.ImgData = (byte[])dataReader["ImgData"]; }
                    catch { }
                    try { model.ImgThumsData = (byte[])dataReader["ImgThumsData"]; }
                    catch { }
                    try { model.InDate = Convert.ToDateTime(dataReader["InDate"].ToString()); }
                    catch { }
                    model.LicensePlateNo = dataReader["LicensePlateNo"].ToString();
                    model.ParkLotNo = dataReader["ParkLotNo"].ToString();
                    model.Status = Convert.ToInt32(dataReader["Status"].ToString());
                    objList.Add(model);
                }
            }

            return objList;
        }

        /// <summary>
        /// Returns every status row for the selected devices, joined to PLS_ParkLotInfo so each row
        /// also carries ParkLotName.
        /// </summary>
        public IList<Entity.PLS_ParkLotStatus> GetListAll(string where)
        {
            StringBuilder strSql = new StringBuilder();
            // Lots with no PLS_ParkLotInfo row are dropped by the inner join in the WHERE clause.
            strSql.Append("select a.*,b.ParkLotName from PLS_ParkLotStatus a,PLS_ParkLotInfo b where a.ParkLotNo=b.ParkLotNo and a.ParkLotNo in(select ParkLotNo from PLS_ParkLotDetectionDevItem where DevNo in (select devno from PLS_ParkLotDetectionDev {0})) ");

            IList<Entity.PLS_ParkLotStatus> objList = new List<Entity.PLS_ParkLotStatus>();
            using (IDataReader dataReader = DbHelperSQL.ExecuteReader(string.Format(strSql.ToString(), where), null))
            {
                while (dataReader.Read())
                {
                    // Uses the reader-based entity constructor instead of hand mapping, unlike the
                    // other list methods.
                    objList.Add(new Entity.PLS_ParkLotStatus(dataReader));
                }
            }

            return objList;
        }

        /// <summary>
        /// 更新超时的停车位
        /// </summary>
        public bool UpdateOvertime(string where)
        {
            StringBuilder strSql = new StringBuilder();
            // Sets status 4 on each live row matched by the where text the caller supplies; an
            // empty where hits every row.
            strSql.Append("update PLS_ParkLotStatus set [status]=4  " + where);
            int rows = DbHelperSQL.ExecuteSql(string.Format(strSql.ToString(), where));
            // True when ExecuteSql gives a positive number, meaning at least one lot was marked.
            return rows > 0;
        }

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public IList<Entity.PLS_ParkLotStatus> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{
			// The names and sizes must match what the Pageation procedure declares; table, column
			// list and key column are sent as strings.
			SqlParameter[] parameters = {
					new SqlParameter("@PageSize",SqlDbType.Int,4),
					new SqlParameter("@PageIndex",SqlDbType.Int,4),
					new SqlParameter("@Condition",SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
					new SqlParameter("@TableID",SqlDbType.VarChar,8000)
			};
            // A blank or whitespace Where is replaced by an always-true test, so the procedure
            // always receives a clause starting with "where".
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
			parameters[0].Value = PageSize;
			parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
			parameters[3].Value = "PLS_ParkLotStatus";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			// ParkLotNo is passed as the TableID value, the table's key column.
			parameters[6].Value = "ParkLotNo";
			// The procedure returns a DataSet named ds, with the page rows in the first table and
			// the total count in the second.
			DataSet ds=DbHelperSQL.RunProcedure("Pageation",parameters,"ds");
			IList<Entity.PLS_ParkLotStatus> objList = new List<Entity.PLS_ParkLotStatus>();
			if(ds!=null)
			{
                // Each row of the first table becomes an entity through the constructor that takes
                // a DataRow.
                if (ds.Tables[0] != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        objList.Add(new Entity.PLS_ParkLotStatus(ds.Tables[0].Rows[i]));
                    }
                }
                // The total record count is read from the first cell of the second table; if ds is
                // null, RecordCount keeps the value the caller passed in.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
			}
			// An empty list comes back when the procedure returned no DataSet.
			return objList;
		}

		#endregion  BasicMethod
	}
}
