/*
 * Reads and writes card records in SQL Server, almost entirely through stored procedures run by
 * DbHelperMSSQL. Each method builds a SqlParameter array, fills its values by index in the order
 * the parameters were declared, and runs one procedure. Commands get back an affected count
 * through the ref result, which becomes a bool. Queries turn rows into entities through the
 * Pub_CardInfo(IDataReader) constructor. CardID is upper-cased on every write and every lookup so
 * stored and searched values agree in case; CardNo and NumNo are passed unchanged. The class holds
 * no fields, so every call stands alone and the order of calls does not matter.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;


namespace NORLALIX.DAL
{
	/// <summary>
	/// 数据访问类:Pub_CardInfo
	/// </summary>
	public class Pub_CardInfo:NORLALIX.Interface.IPub_CardInfo
	{

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string CardNo, string CardID, string NumNo, long AutoID)
		{
			// Unlike the other methods this builds its own SQL text and counts matches rather than
			// calling a procedure.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Pub_CardInfo");
			strSql.Append(" where ");
			// The three tests are joined with OR, so a clash on any one identifier is enough. For
			// example, a new CardNo with a NumNo that is already stored still returns true.
			strSql.Append(" (CardNo = @CardNo or  NumNo=@NumNo or CardID=@CardID)  ");
            // With a positive AutoID the row itself is left out, so checking record 15 against its
            // own unchanged values finds no clash. With zero or less every row is counted, as for
            // a new card. Since AutoID is then a positive long, only digits are appended to the
            // SQL.
            if (AutoID > 0)
            {
                strSql.Append(" and AutoID<>" +AutoID.ToString());
            }
			SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),new SqlParameter("@NumNo", SqlDbType.VarChar,20),new SqlParameter("@CardID", SqlDbType.VarChar,20)			};
			parameters[0].Value = CardNo;
			parameters[1].Value = NumNo;
			// CardID is upper-cased to match how Add and Update store it. A null CardID becomes
			// DBNull, and CardID = NULL is never true under standard SQL comparison, so in that
			// case only CardNo and NumNo can match.
			parameters[2].Value = CardID == null ? (object)DBNull.Value : CardID.ToUpper();

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(NORLALIX.Entity.Pub_CardInfo model)
		{
			// The helper fills result through ref, but Add ignores it and takes its answer from
			// the output parameter instead.
			int result =0;
			// The same twenty-parameter layout is repeated in Update. Values are assigned by index
			// below, so adding or reordering a parameter means changing every index after it.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@IssueDateTime", SqlDbType.DateTime),
					new SqlParameter("@StartDateTime", SqlDbType.DateTime),
					new SqlParameter("@ExpiryDateTime", SqlDbType.DateTime),
					new SqlParameter("@ChangeDateTime", SqlDbType.DateTime),
					new SqlParameter("@WebDel", SqlDbType.Bit,1),
					new SqlParameter("@WebUpdate", SqlDbType.Bit,1),
					new SqlParameter("@IssueOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@RelateCardID", SqlDbType.VarChar,20),
					new SqlParameter("@RelateCardNo", SqlDbType.VarChar,20),
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@ElevatorCardNo", SqlDbType.VarChar,20),
					new SqlParameter("@CardID", SqlDbType.VarChar,20),
					new SqlParameter("@NumNo", SqlDbType.VarChar,20),
					new SqlParameter("@UserNo", SqlDbType.VarChar,10),
					new SqlParameter("@CardMaterial", SqlDbType.SmallInt,2),
					new SqlParameter("@CardType", SqlDbType.SmallInt,2),
					new SqlParameter("@CardStatus", SqlDbType.SmallInt,2),
					new SqlParameter("@CntBalance", SqlDbType.Decimal,9)};
			// @AutoID is output only and has no value on the way in. The procedure writes the new
			// record's key into it.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.IssueDateTime;
			parameters[2].Value = model.StartDateTime;
			parameters[3].Value = model.ExpiryDateTime;
			parameters[4].Value = model.ChangeDateTime;
			parameters[5].Value = model.WebDel;
			parameters[6].Value = model.WebUpdate;
			parameters[7].Value = model.IssueOperID;
			parameters[8].Value = model.Remark;
			parameters[9].Value = model.RelateCardID;
			parameters[10].Value = model.RelateCardNo;
			parameters[11].Value = model.CardNo;
			parameters[12].Value = model.ElevatorCardNo;
			// A null CardID throws NullReferenceException here, before anything reaches the
			// database.
			parameters[13].Value = model.CardID.ToString().ToUpper();
			parameters[14].Value = model.NumNo;
			parameters[15].Value = model.UserNo;
			parameters[16].Value = model.CardMaterial;
			parameters[17].Value = model.CardType;
			parameters[18].Value = model.CardStatus;
			parameters[19].Value = model.CntBalance;

			DbHelperMSSQL.RunProcedure("Pub_CardInfo_ADD",parameters,ref result);
			// Reads back the key that Pub_CardInfo_ADD wrote into the output parameter and returns
			// it widened to long.
			return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(NORLALIX.Entity.Pub_CardInfo model)
		{
			int result =0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@IssueDateTime", SqlDbType.DateTime),
					new SqlParameter("@StartDateTime", SqlDbType.DateTime),
					new SqlParameter("@ExpiryDateTime", SqlDbType.DateTime),
					new SqlParameter("@ChangeDateTime", SqlDbType.DateTime),
					new SqlParameter("@WebDel", SqlDbType.Bit,1),
					new SqlParameter("@WebUpdate", SqlDbType.Bit,1),
					new SqlParameter("@IssueOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@RelateCardID", SqlDbType.VarChar,20),
					new SqlParameter("@RelateCardNo", SqlDbType.VarChar,20),
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@ElevatorCardNo", SqlDbType.VarChar,20),
					new SqlParameter("@CardID", SqlDbType.VarChar,20),
					new SqlParameter("@NumNo", SqlDbType.VarChar,20),
					new SqlParameter("@UserNo", SqlDbType.VarChar,10),
					new SqlParameter("@CardMaterial", SqlDbType.SmallInt,2),
					new SqlParameter("@CardType", SqlDbType.SmallInt,2),
					new SqlParameter("@CardStatus", SqlDbType.SmallInt,2),
					new SqlParameter("@CntBalance", SqlDbType.Decimal,9)};
			// Here @AutoID is an input that names the row to change, unlike in Add, where the same
			// slot is an output.
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.IssueDateTime;
			parameters[2].Value = model.StartDateTime;
			parameters[3].Value = model.ExpiryDateTime;
			parameters[4].Value = model.ChangeDateTime;
			parameters[5].Value = model.WebDel;
			parameters[6].Value = model.WebUpdate;
			parameters[7].Value = model.IssueOperID;
			parameters[8].Value = model.Remark;
			parameters[9].Value = model.RelateCardID;
			parameters[10].Value = model.RelateCardNo;
			parameters[11].Value = model.CardNo;
			parameters[12].Value = model.ElevatorCardNo;
			// Upper-casing keeps an edited CardID in the same case that Exists and the GetModel
			// lookups search for.
			parameters[13].Value = model.CardID.ToString().ToUpper();
			parameters[14].Value = model.NumNo;
			parameters[15].Value = model.UserNo;
			parameters[16].Value = model.CardMaterial;
			parameters[17].Value = model.CardType;
			parameters[18].Value = model.CardStatus;
			parameters[19].Value = model.CntBalance;
			DbHelperMSSQL.RunProcedure("Pub_CardInfo_Update",parameters,ref result);
			// True only when the procedure reports a positive count, such as 1 for one changed
			// row. A result of 0 means nothing was reported as changed, for example when no row
			// has that AutoID.
			if(result > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

        /// <summary>
        /// Sends the card's number, ID, status and material to Pub_CardInfoDownloadByCardID,
        /// together with the device, an operation type string and the operator. Success means the
        /// procedure reported a positive count.
        /// </summary>
        public bool UpdateDownloadCard(string CardNo, string CardID, int CardStatus, int DeviceID, int CardMaterial,string OPType,int OperID)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@CardID", SqlDbType.VarChar,20),
					new SqlParameter("@CardStatus", SqlDbType.SmallInt,2),
					new SqlParameter("@DeviceID", SqlDbType.Int,2),
					new SqlParameter("@CardMaterial", SqlDbType.SmallInt,2),
                    new SqlParameter("@OPType",SqlDbType.VarChar,20),
					new SqlParameter("@OperID", SqlDbType.Int,4)
                      }; 
            parameters[0].Value = CardNo;
            // ToString on a string returns the same string, so a null CardID throws here.
            parameters[1].Value = CardID.ToString().ToUpper();
            parameters[2].Value = CardStatus;
            parameters[3].Value = DeviceID;
            parameters[4].Value = CardMaterial;
            parameters[5].Value = OPType;
            parameters[6].Value = OperID;
            DbHelperMSSQL.RunProcedure("Pub_CardInfoDownloadByCardID", parameters, ref result);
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
        /// Takes only the device number; whatever the procedure clears is scoped to that one
        /// device.
        /// </summary>
        public bool ClearDownloadCard(int DeviceID)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@DeviceID", SqlDbType.Int,2)}; 
            parameters[0].Value = DeviceID;
            // Returns false when the procedure reports zero, which can also happen when there was
            // simply nothing to clear.
            DbHelperMSSQL.RunProcedure("Pub_CardInfoDownloadClearByCardID", parameters, ref result);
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
        /// Passes the card ID upper-cased, together with the IsFree bit, the BlackType and the
        /// material, to SetBlackList. The same procedure is used whichever way IsFree is set.
        /// </summary>
        public bool SetBlackList(string CardID,bool IsFree,int BlackType,int CardMaterial,int OperID)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@CardID", SqlDbType.VarChar,20),
					new SqlParameter("@IsFree", SqlDbType.Bit),
					new SqlParameter("@BlackType", SqlDbType.SmallInt),
					new SqlParameter("@CardMaterial", SqlDbType.SmallInt),
                     new SqlParameter("@OperID", SqlDbType.Int)
                      }; 
            // A null CardID throws NullReferenceException before the procedure runs.
            parameters[0].Value = CardID.ToString().ToUpper();
            parameters[1].Value = IsFree;
            parameters[2].Value = BlackType;
            parameters[3].Value = CardMaterial;
            parameters[4].Value = OperID;
            DbHelperMSSQL.RunProcedure("SetBlackList", parameters, ref result);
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
		/// 删除一条数据
		/// </summary>
		public bool Delete(long AutoID)
		{
			// Removes a card by its key and returns true only when the procedure reports a
			// positive count.
			int result =0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
			parameters[0].Value = AutoID;
			DbHelperMSSQL.RunProcedure("Pub_CardInfo_Delete",parameters,ref result);
			if(result > 0)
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
        public bool Delete(string CardID)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@CardID", SqlDbType.VarChar,20)}; 
            // Upper-casing means a lower-case ID given by a caller still matches the row as it was
            // stored.
            parameters[0].Value = CardID.ToString().ToUpper();
            


            DbHelperMSSQL.RunProcedure("Pub_CardInfo_DeleteByCardID", parameters, ref result);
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
        /// 挂失一张卡
        /// </summary>
        public bool Lose(long AutoID, int OperID)
        {
            // Lose, UnLose, Disable, Enable and LogOut all share this shape: the card's key and
            // the operator go to a procedure named for the action, and a positive result means
            // success.
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt),
					new SqlParameter("@OperID", SqlDbType.SmallInt)			
                                        };
            parameters[0].Value = AutoID;
            parameters[1].Value = OperID;
            DbHelperMSSQL.RunProcedure("Pub_CardInfo_Lose", parameters, ref result);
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
        /// 解除挂失一张卡
        /// </summary>
        public bool UnLose(long AutoID, int OperID)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt),
					new SqlParameter("@OperID", SqlDbType.SmallInt)			
                                        };
            parameters[0].Value = AutoID;
            parameters[1].Value = OperID;
            // Clearing a loss is its own procedure, not an Update call, so any rules about which
            // states may change are left to the procedure.
            DbHelperMSSQL.RunProcedure("Pub_CardInfo_UnLose", parameters, ref result);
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
        /// 注销一张卡
        /// </summary>
        public bool Disable(long AutoID, int OperID)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt),
					new SqlParameter("@OperID", SqlDbType.SmallInt)			
                                        };
            parameters[0].Value = AutoID;
            parameters[1].Value = OperID;
            // Disable and Enable differ only in the procedure they run.
            DbHelperMSSQL.RunProcedure("Pub_CardInfo_Disable", parameters, ref result);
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
        /// 取消注销，恢复使用一张卡
        /// </summary>
        public bool Enable(long AutoID, int OperID)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt),
					new SqlParameter("@OperID", SqlDbType.SmallInt)			
                                        };
            parameters[0].Value = AutoID;
            parameters[1].Value = OperID;
            DbHelperMSSQL.RunProcedure("Pub_CardInfo_Enable", parameters, ref result);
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
        /// 卡片退离
        /// </summary>
        public bool LogOut(long AutoID, int OperID)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt),
					new SqlParameter("@OperID", SqlDbType.SmallInt)			
                                        };
            parameters[0].Value = AutoID;
            parameters[1].Value = OperID;
            // A false result gives no detail: it only tells the caller that the procedure did not
            // report a positive count.
            DbHelperMSSQL.RunProcedure("Pub_CardInfo_LogOut", parameters, ref result);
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
        /// 卡片修复
        /// </summary>
        public bool Repair(long AutoID, string NewCardID, string NewNumNo,int OperID)
        {
            // Repair and Replacing take identical parameters and differ only in the procedure
            // called. In both, the record is named by AutoID and receives a new card ID and
            // number.
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt),
                    new SqlParameter("@NewCardID", SqlDbType.VarChar,20),
                    new SqlParameter("@NewNumNo", SqlDbType.VarChar,20),
					new SqlParameter("@OperID", SqlDbType.SmallInt)			
                                        };
            parameters[0].Value = AutoID;
            // The new card ID is upper-cased like every stored CardID, while NewNumNo is sent
            // exactly as given.
            parameters[1].Value = NewCardID.ToString().ToUpper();
            parameters[2].Value = NewNumNo;
            parameters[3].Value = OperID;
            DbHelperMSSQL.RunProcedure("Pub_CardInfo_Repair", parameters, ref result);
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
        /// 换卡
        /// </summary>
        public bool Replacing(long AutoID, string NewCardID, string NewNumNo, int OperID)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt),
                    new SqlParameter("@NewCardID", SqlDbType.VarChar,20),
                    new SqlParameter("@NewNumNo", SqlDbType.VarChar,20),
					new SqlParameter("@OperID", SqlDbType.SmallInt)			
                                        };
            parameters[0].Value = AutoID;
            // A null NewCardID throws here, before Pub_CardInfo_Replacing runs.
            parameters[1].Value = NewCardID.ToString().ToUpper();
            parameters[2].Value = NewNumNo;
            parameters[3].Value = OperID;
            DbHelperMSSQL.RunProcedure("Pub_CardInfo_Replacing", parameters, ref result);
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
		public NORLALIX.Entity.Pub_CardInfo GetModel(long AutoID)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
			parameters[0].Value = AutoID;

			// The reader stays open until it is disposed in finally. The entity must therefore be
			// built while the reader is still on the current row.
			IDataReader ddr=DbHelperMSSQL.RunProcedure("Pub_CardInfo_GetModel", parameters);
			try
			{
				// Only the first row is read. If the key matches nothing, null is returned and
				// callers must check for it.
				if(ddr.Read())
				{
					return new NORLALIX.Entity.Pub_CardInfo(ddr);
				}
				else
				{
					return null;
				}
			}
			finally
			{
				// The finally block disposes the reader both on a normal return and when the
				// entity constructor throws.
				if(ddr!=null)ddr.Dispose();
			}
		}
       /// <summary>
       /// 取得数据库相关信息
       /// </summary>
       /// <param name="module">要查询的表的标志：1是Pub_CardInfo(卡片表)</param>
       /// <returns></returns>
        public DataSet GetInitData(int module)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@module", SqlDbType.Int)			};
            parameters[0].Value = module;
            // The DataSet is built from whatever result sets GetInitData returns for the module
            // number, under the table name InitData.
            return DbHelperMSSQL.RunProcedure("GetInitData", parameters, "InitData");
        }


        public DataSet GetPubCardInfoAllGetModel(string CardID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@CardID", SqlDbType.VarChar,20)}; 
            // Returns a DataSet named ds rather than an entity. Whatever the procedure returns for
            // the upper-cased ID is handed over unchanged.
            parameters[0].Value = CardID.ToString().ToUpper();
            return DbHelperMSSQL.RunProcedure("Pub_CardInfoAll_GetModel", parameters,"ds");
        }



        public NORLALIX.Entity.Pub_CardInfo GetModel(string CardID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@CardID", SqlDbType.VarChar,20)}; 
            parameters[0].Value = CardID.ToString().ToUpper();

            // Looks up by the upper-cased card ID. Otherwise it behaves like the AutoID overload:
            // first row or null, and the reader is always disposed.
            IDataReader ddr = DbHelperMSSQL.RunProcedure("Pub_CardInfo_GetModelByCardID", parameters); 
            try
            {
                if (ddr.Read())
                {
                    return new NORLALIX.Entity.Pub_CardInfo(ddr);
                }
                else
                {
                    return null;
                }
            }
            finally
            {
                if (ddr != null) ddr.Dispose();
            }
        }

        public NORLALIX.Entity.Pub_CardInfo GetModelByCardNo(string CardNo)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20)}; 
            // CardNo is not case-normalised, unlike CardID, so it must be given exactly as stored.
            parameters[0].Value = CardNo;

            IDataReader ddr = DbHelperMSSQL.RunProcedure("Pub_CardInfo_GetModelByCardNo", parameters); 
            try
            {
                if (ddr.Read())
                {
                    return new NORLALIX.Entity.Pub_CardInfo(ddr);
                }
                else
                {
                    return null;
                }
            }
            finally
            {
                if (ddr != null) ddr.Dispose();
            }
        }

        /// <summary>
        /// 得到下一个卡号
        /// </summary>
        public string GetNextCardNo()
        {

            SqlParameter[] parameters = {};
            // Starts as an empty string, which is returned when the procedure yields no row.
            string nextCardNo = "";
            IDataReader ddr = DbHelperMSSQL.RunProcedure("Pub_CardInfo_GetNextCardNo", parameters);
            try
            {
                if (ddr.Read())
                {
                    // Takes the first column of the first row as text. DBNull.ToString gives an
                    // empty string, so a NULL value also comes back empty.
                    nextCardNo = ddr[0].ToString();
                }
            }
            finally
            {
                if (ddr != null) ddr.Dispose();
            }
            return nextCardNo;
        }

        /// <summary>
        /// 得到下一个编号
        /// </summary>
        public string GetNextNumNo()
        {

            SqlParameter[] parameters = {};
            string nextNumNo = "";
            // Works the same way as GetNextCardNo but calls Pub_CardInfo_GetNextNumNo. The caller
            // gets an empty string when there is no row.
            IDataReader ddr = DbHelperMSSQL.RunProcedure("Pub_CardInfo_GetNextNumNo", parameters);
            try
            {
                if (ddr.Read())
                {
                    nextNumNo = ddr[0].ToString();
                }
            }
            finally
            {
                if (ddr != null) ddr.Dispose();
            }
            return nextNumNo;
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<NORLALIX.Entity.Pub_CardInfo> GetList()
		{
			//设置存储过程参数
			SqlParameter[] parameters = {};

            IList<NORLALIX.Entity.Pub_CardInfo> list = new List<NORLALIX.Entity.Pub_CardInfo>();
			// The using block disposes the reader after the last row, or as soon as an entity
			// constructor throws.
			using (IDataReader ddr = DbHelperMSSQL.RunProcedure("Pub_CardInfo_GetList", parameters))
			{
				// Builds one entity per row. If there are no rows, an empty list is returned,
				// never null.
				while (ddr.Read())
				{
					list.Add(new NORLALIX.Entity.Pub_CardInfo(ddr));
				}
			}
			return list;
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<NORLALIX.Entity.Pub_CardInfo> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount)
		{
			//设置存储过程参数
			if(string.IsNullOrWhiteSpace(Where))
			{
				// A null, empty or blank filter is replaced by an always-true condition, so the
				// paging procedure always gets one. The default carries its own where keyword.
				Where=" where 2>1 ";
			}

			// Pageation is a generic paging procedure. It is told the table, the column list, the
			// sort order and the key column, and returns one page plus a total.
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
			// The filter text is passed on as is, so it has to be valid SQL for Pub_CardInfo.
			parameters[2].Value =Where;
			parameters[3].Value = "Pub_CardInfo";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			// AutoID is named as the table's key column for the paging procedure.
			parameters[6].Value="AutoID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation",parameters,"ds");
            IList<NORLALIX.Entity.Pub_CardInfo> list = new List<NORLALIX.Entity.Pub_CardInfo>();
            // If no DataSet comes back, the list stays empty and RecordCount keeps the value the
            // caller passed in.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // The first table holds the requested page's rows, converted in one step by
                    // the entity's static GetList.
                    list=NORLALIX.Entity.Pub_CardInfo.GetList(ds.Tables[0]);
                }

                // The second table's first cell holds the total number of matching records, which
                // lets callers compute the page count. For example, 45 records with PageSize 20
                // make three pages.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
			return list;
		}
    }
}
