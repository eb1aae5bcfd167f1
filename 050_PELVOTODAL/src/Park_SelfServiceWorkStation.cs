/*
 * Reads and writes rows of the Park_SelfServiceWorkStation table by building SQL text with
 * StringBuilder and typed SqlParameter arrays, then running it through DbHelperMSSQL. Add, Update,
 * GetModel and Delete work on one row, and rows are keyed by ATMID. Exists checks by WorkStationNo
 * instead. Add writes the workstation number, device and site fields, header and footer, the cash
 * and coin in/out counts and the operator and time fields, then returns the new identity. GetModel
 * reads extra columns that Add and Update never write. The paged GetList delegates paging to the
 * stored procedure UP_GetRecordByPage and unpacks two result tables.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;//Please add references
using System.Collections.Generic;
namespace PELVOTO.DAL
{
	/// <summary>
	/// 数据访问类:Park_SelfServiceWorkStation
	/// </summary>
	public class Park_SelfServiceWorkStation:PELVOTO.Interface.IPark_SelfServiceWorkStation
	{
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string WorkStationNo)
		{
			// Exists looks up by WorkStationNo, not ATMID, so a number can be tested before
			// calling Add. The count query is handed to DbHelperMSSQL.Exists, which produces the
			// bool.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Park_SelfServiceWorkStation");
			strSql.Append(" where ");
			strSql.Append(" WorkStationNo = @WorkStationNo  ");
			SqlParameter[] parameters = {
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = WorkStationNo;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PELVOTO.Entity.Park_SelfServiceWorkStation model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Park_SelfServiceWorkStation(");
			// The column list and the values list on the next lines must keep the same order and
			// count, 34 each, as the parameter array below. ATMID is left out because the database
			// assigns it.
			strSql.Append("WorkStationNo,DeviceID,SiteID,IP,Addr,Header,Footer,Cash_In_100,Cash_In_50,Cash_In_20,Cash_In_10,Cash_In_5,Cash_In_2,Cash_In_1,Cash_In_05,Coin_In_1,Coin_In_05,Cash_Out_100,Cash_Out_50,Cash_Out_20,Cash_Out_10,Cash_Out_5,Cash_Out_2,Cash_Out_1,Cash_Out_05,Coin_Out_1,Coin_Out_05,Remark,COperID,CDateTime,LMOperID,LMDateTime,TollOperID,ChargeWorkStationNo");
			strSql.Append(") values (");
			strSql.Append("@WorkStationNo,@DeviceID,@SiteID,@IP,@Addr,@Header,@Footer,@Cash_In_100,@Cash_In_50,@Cash_In_20,@Cash_In_10,@Cash_In_5,@Cash_In_2,@Cash_In_1,@Cash_In_05,@Coin_In_1,@Coin_In_05,@Cash_Out_100,@Cash_Out_50,@Cash_Out_20,@Cash_Out_10,@Cash_Out_5,@Cash_Out_2,@Cash_Out_1,@Cash_Out_05,@Coin_Out_1,@Coin_Out_05,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime,@TollOperID,@ChargeWorkStationNo");
			strSql.Append(") ");
			// The trailing select runs in the same batch, so GetSingle gets back the identity just
			// assigned (for example 17) rather than a row count.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@SiteID", SqlDbType.SmallInt,2),
					new SqlParameter("@IP", SqlDbType.VarChar,16),
					new SqlParameter("@Addr", SqlDbType.SmallInt,2),
					new SqlParameter("@Header", SqlDbType.VarChar,20),
					new SqlParameter("@Footer", SqlDbType.VarChar,20),
					new SqlParameter("@Cash_In_100", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_In_50", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_In_20", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_In_10", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_In_5", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_In_2", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_In_1", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_In_05", SqlDbType.SmallInt,2),
					new SqlParameter("@Coin_In_1", SqlDbType.SmallInt,2),
					new SqlParameter("@Coin_In_05", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_Out_100", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_Out_50", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_Out_20", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_Out_10", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_Out_5", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_Out_2", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_Out_1", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_Out_05", SqlDbType.SmallInt,2),
					new SqlParameter("@Coin_Out_1", SqlDbType.SmallInt,2),
					new SqlParameter("@Coin_Out_05", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@TollOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@ChargeWorkStationNo", SqlDbType.VarChar,20)};
			// Indices are positional: parameters[0] is @WorkStationNo and parameters[33] is
			// @ChargeWorkStationNo. A column added to the SQL needs a new array entry and a
			// matching index here.
			parameters[0].Value = model.WorkStationNo;
			parameters[1].Value = model.DeviceID;
			parameters[2].Value = model.SiteID;
			parameters[3].Value = model.IP;
			parameters[4].Value = model.Addr;
			parameters[5].Value = model.Header;
			parameters[6].Value = model.Footer;
			parameters[7].Value = model.Cash_In_100;
			parameters[8].Value = model.Cash_In_50;
			parameters[9].Value = model.Cash_In_20;
			parameters[10].Value = model.Cash_In_10;
			parameters[11].Value = model.Cash_In_5;
			parameters[12].Value = model.Cash_In_2;
			parameters[13].Value = model.Cash_In_1;
			parameters[14].Value = model.Cash_In_05;
			parameters[15].Value = model.Coin_In_1;
			parameters[16].Value = model.Coin_In_05;
			parameters[17].Value = model.Cash_Out_100;
			parameters[18].Value = model.Cash_Out_50;
			parameters[19].Value = model.Cash_Out_20;
			parameters[20].Value = model.Cash_Out_10;
			parameters[21].Value = model.Cash_Out_5;
			parameters[22].Value = model.Cash_Out_2;
			parameters[23].Value = model.Cash_Out_1;
			parameters[24].Value = model.Cash_Out_05;
			parameters[25].Value = model.Coin_Out_1;
			parameters[26].Value = model.Coin_Out_05;
			parameters[27].Value = model.Remark;
			parameters[28].Value = model.COperID;
			parameters[29].Value = model.CDateTime;
			parameters[30].Value = model.LMOperID;
			parameters[31].Value = model.LMDateTime;
			parameters[32].Value = model.TollOperID;
			parameters[33].Value = model.ChargeWorkStationNo;

			object newId = DbHelperMSSQL.GetSingle(strSql.ToString(),parameters);
			// If the batch yields no value, Add returns 0. Otherwise the numeric @@IDENTITY value
			// is converted to int, so 17 comes back as 17.
			if (newId == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt32(newId);
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_SelfServiceWorkStation model)
		{
			StringBuilder strSql=new StringBuilder();
			// Every column that Add writes is overwritten here, including WorkStationNo and the
			// creation fields COperID and CDateTime. The model must therefore carry the current
			// values of all of them.
			strSql.Append("update Park_SelfServiceWorkStation set ");
			strSql.Append(" WorkStationNo = @WorkStationNo , ");
			strSql.Append(" DeviceID = @DeviceID , ");
			strSql.Append(" SiteID = @SiteID , ");
			strSql.Append(" IP = @IP , ");
			strSql.Append(" Addr = @Addr , ");
			strSql.Append(" Header = @Header , ");
			strSql.Append(" Footer = @Footer , ");
			strSql.Append(" Cash_In_100 = @Cash_In_100 , ");
			strSql.Append(" Cash_In_50 = @Cash_In_50 , ");
			strSql.Append(" Cash_In_20 = @Cash_In_20 , ");
			strSql.Append(" Cash_In_10 = @Cash_In_10 , ");
			strSql.Append(" Cash_In_5 = @Cash_In_5 , ");
			strSql.Append(" Cash_In_2 = @Cash_In_2 , ");
			strSql.Append(" Cash_In_1 = @Cash_In_1 , ");
			strSql.Append(" Cash_In_05 = @Cash_In_05 , ");
			strSql.Append(" Coin_In_1 = @Coin_In_1 , ");
			strSql.Append(" Coin_In_05 = @Coin_In_05 , ");
			strSql.Append(" Cash_Out_100 = @Cash_Out_100 , ");
			strSql.Append(" Cash_Out_50 = @Cash_Out_50 , ");
			strSql.Append(" Cash_Out_20 = @Cash_Out_20 , ");
			strSql.Append(" Cash_Out_10 = @Cash_Out_10 , ");
			strSql.Append(" Cash_Out_5 = @Cash_Out_5 , ");
			strSql.Append(" Cash_Out_2 = @Cash_Out_2 , ");
			strSql.Append(" Cash_Out_1 = @Cash_Out_1 , ");
			strSql.Append(" Cash_Out_05 = @Cash_Out_05 , ");
			strSql.Append(" Coin_Out_1 = @Coin_Out_1 , ");
			strSql.Append(" Coin_Out_05 = @Coin_Out_05 , ");
			strSql.Append(" Remark = @Remark , ");
			strSql.Append(" COperID = @COperID , ");
			strSql.Append(" CDateTime = @CDateTime , ");
			strSql.Append(" LMOperID = @LMOperID , ");
			strSql.Append(" LMDateTime = @LMDateTime , ");
			strSql.Append(" TollOperID = @TollOperID , ");
			strSql.Append(" ChargeWorkStationNo = @ChargeWorkStationNo  ");
			// The row is picked by ATMID, so the model's ATMID must already be set, for example by
			// loading it with GetModel.
			strSql.Append(" where ATMID=@ATMID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ATMID", SqlDbType.SmallInt,2),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@SiteID", SqlDbType.SmallInt,2),
					new SqlParameter("@IP", SqlDbType.VarChar,16),
					new SqlParameter("@Addr", SqlDbType.SmallInt,2),
					new SqlParameter("@Header", SqlDbType.VarChar,20),
					new SqlParameter("@Footer", SqlDbType.VarChar,20),
					new SqlParameter("@Cash_In_100", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_In_50", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_In_20", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_In_10", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_In_5", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_In_2", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_In_1", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_In_05", SqlDbType.SmallInt,2),
					new SqlParameter("@Coin_In_1", SqlDbType.SmallInt,2),
					new SqlParameter("@Coin_In_05", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_Out_100", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_Out_50", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_Out_20", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_Out_10", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_Out_5", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_Out_2", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_Out_1", SqlDbType.SmallInt,2),
					new SqlParameter("@Cash_Out_05", SqlDbType.SmallInt,2),
					new SqlParameter("@Coin_Out_1", SqlDbType.SmallInt,2),
					new SqlParameter("@Coin_Out_05", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@TollOperID", SqlDbType.SmallInt,2),
                    new SqlParameter("@ChargeWorkStationNo", SqlDbType.VarChar,20)};
			// @ATMID takes index 0, so every field sits one slot higher than in Add. WorkStationNo
			// is 1 here and ChargeWorkStationNo is 34.
			parameters[0].Value = model.ATMID;
			parameters[1].Value = model.WorkStationNo;
			parameters[2].Value = model.DeviceID;
			parameters[3].Value = model.SiteID;
			parameters[4].Value = model.IP;
			parameters[5].Value = model.Addr;
			parameters[6].Value = model.Header;
			parameters[7].Value = model.Footer;
			parameters[8].Value = model.Cash_In_100;
			parameters[9].Value = model.Cash_In_50;
			parameters[10].Value = model.Cash_In_20;
			parameters[11].Value = model.Cash_In_10;
			parameters[12].Value = model.Cash_In_5;
			parameters[13].Value = model.Cash_In_2;
			parameters[14].Value = model.Cash_In_1;
			parameters[15].Value = model.Cash_In_05;
			parameters[16].Value = model.Coin_In_1;
			parameters[17].Value = model.Coin_In_05;
			parameters[18].Value = model.Cash_Out_100;
			parameters[19].Value = model.Cash_Out_50;
			parameters[20].Value = model.Cash_Out_20;
			parameters[21].Value = model.Cash_Out_10;
			parameters[22].Value = model.Cash_Out_5;
			parameters[23].Value = model.Cash_Out_2;
			parameters[24].Value = model.Cash_Out_1;
			parameters[25].Value = model.Cash_Out_05;
			parameters[26].Value = model.Coin_Out_1;
			parameters[27].Value = model.Coin_Out_05;
			parameters[28].Value = model.Remark;
			parameters[29].Value = model.COperID;
			parameters[30].Value = model.CDateTime;
			parameters[31].Value = model.LMOperID;
			parameters[32].Value = model.LMDateTime;
			parameters[33].Value = model.TollOperID;
            parameters[34].Value = model.ChargeWorkStationNo;

			int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
			// rows is the number of updated rows. It is 0 when no row has that ATMID, and then
			// Update returns false.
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
		public bool Delete(int ATMID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Park_SelfServiceWorkStation ");
			strSql.Append(" where ATMID=@ATMID");
			SqlParameter[] parameters = {
					new SqlParameter("@ATMID", SqlDbType.SmallInt)			};
			parameters[0].Value = ATMID;

			// Delete returns false when no row matched the ATMID. It returns true when at least
			// one row was removed.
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
		public PELVOTO.Entity.Park_SelfServiceWorkStation GetModel(int ATMID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ATMID, WorkStationNo, DeviceID, SiteID, IP, Addr, Header, Footer, Cash_In_100, Cash_In_50, Cash_In_20, Cash_In_10, Cash_In_5, Cash_In_2, Cash_In_1, Cash_In_05, Coin_In_1, Coin_In_05, Cash_Out_100, Cash_Out_50, Cash_Out_20, Cash_Out_10, Cash_Out_5, Cash_Out_2, Cash_Out_1, Cash_Out_05, Coin_Out_1, Coin_Out_05, Remark, COperID, CDateTime, LMOperID, LMDateTime, TollOperID, ChargeWorkStationNo  ");
            // These columns and the ones on the following lines are read here but never written by
            // Add or Update in this class.
            strSql.Append(",Cash_In_U");
            strSql.Append(",Coin_Out_U_1,Coin_Out_U_05");
            strSql.Append(",Cash_Out_L_20,Cash_Out_L_10,Cash_Out_L_5,Coin_Out_L_1,Coin_Out_L_05");
            strSql.Append(",WorkName,VerNumber,CurrentState");
            strSql.Append(" from Park_SelfServiceWorkStation ");
            strSql.Append(" where ATMID=@ATMID");
            SqlParameter[] parameters = {
					new SqlParameter("@ATMID", SqlDbType.SmallInt)			};
			parameters[0].Value = ATMID;

			// The using block disposes the reader even when the method returns from inside it.
			using(IDataReader dr=DbHelperMSSQL.ExecuteReader(strSql.ToString(),parameters))
			{
				// Only the first row returned is turned into an entity. When nothing matches, the
				// method returns null, so callers must check for it.
				if(dr.Read())
				{
					return new PELVOTO.Entity.Park_SelfServiceWorkStation(dr);
				}
				else return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_SelfServiceWorkStation> GetList()
		{
			StringBuilder strSql = new StringBuilder();
			// select * returns every column of the table, which covers the GetModel list, and it
			// has no filter, so all rows are loaded.
			strSql.Append("select  * from  Park_SelfServiceWorkStation ");
			IList<PELVOTO.Entity.Park_SelfServiceWorkStation> m_entitys = new List<PELVOTO.Entity.Park_SelfServiceWorkStation>();

			// A null parameter array is passed because the query has no placeholders.
			using(IDataReader dr=DbHelperMSSQL.ExecuteReader(strSql.ToString(), null))
			{ 	
				while(dr.Read())
				{
					m_entitys.Add(new PELVOTO.Entity.Park_SelfServiceWorkStation(dr));
				}
			}

			return m_entitys;
		}



		/// <summary>
		/// 分页实现方法,输入参数为页大小，页索引，返回数据表和记录总数
		/// </summary>
		public IList<PELVOTO.Entity.Park_SelfServiceWorkStation> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount)
		{
			
			// The procedure's parameters are filled by position, so the index assignments below
			// must follow this order.
			SqlParameter[] prams={
									new SqlParameter("@tblName",SqlDbType.VarChar,255),
									new SqlParameter("@fldName",SqlDbType.VarChar,255),
									new SqlParameter("@PageSize",SqlDbType.Int),
									new SqlParameter("@PageIndex",SqlDbType.Int),
									new SqlParameter("@IsReCount",SqlDbType.Bit),
									new SqlParameter("@OrderType",SqlDbType.Bit),
									new SqlParameter("@strWhere",SqlDbType.VarChar,1000),
									};
			// The table name and key field are passed as plain strings, and the procedure pages on
			// ATMID.
			prams[0].Value = "Park_SelfServiceWorkStation";
			prams[1].Value = "ATMID";
			prams[2].Value = PageSize;
			prams[3].Value = PageIndex;
			// Both bit flags, IsReCount and OrderType, are set to 0 on every call.
			prams[4].Value = 0;
			prams[5].Value = 0;
			// Where is passed to the procedure as text of up to 1000 characters.
			prams[6].Value = Where;

			// The returned DataSet is read as page rows in table 0 and the total record count in
			// table 1.
			DataSet ds = DbHelperMSSQL.RunProcedure("UP_GetRecordByPage",prams,"ds");

      IList<PELVOTO.Entity.Park_SelfServiceWorkStation> m_entitys = new List<PELVOTO.Entity.Park_SelfServiceWorkStation>();

      if (ds != null)
      {
          if (ds.Tables[0] != null)
          {
              for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
              {
                  // This uses the entity constructor that takes a DataRow, not the one that takes
                  // the reader used by GetModel.
                  m_entitys.Add(new PELVOTO.Entity.Park_SelfServiceWorkStation(ds.Tables[0].Rows[i]));
              }
          }
          // Table 1 must exist with at least one row, or indexing throws. If its first cell holds
          // "42", RecordCount becomes 42. When ds is null, RecordCount keeps the caller's value
          // and an empty list is returned.
          RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
      }
      
      return m_entitys;
		}

	}
}
