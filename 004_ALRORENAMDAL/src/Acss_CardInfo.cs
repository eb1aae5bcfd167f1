/*
 * Stores and reads access-card records in Acss_CardInfo, keyed by CardNo. Add, update, delete,
 * single reads and full lists call Acss_CardInfo_ stored procedures, and paged lists call the
 * shared Pageation procedure on either the table or the VW_AcssCardInfo view. A separate inline
 * query checks whether a card appears in Acss_InData joined with Pub_CardInfo. Parameters are
 * built locally in each method, so nothing is shared between calls and no call order is needed.
 * The paged methods fill RecordCount from a second result table.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using ALROREN.AM.Interface;
using TordeNia.CardSystem.Function;
using ALROREN.AM.Entity;
namespace ALROREN.AM.DAL
{
	/// <summary>
    /// 数据访问类:Acss_CardInfo
	/// </summary>
	public class Acss_CardInfo :IAcss_CardInfo
	{
        public bool Exists()
		{
			StringBuilder strSql=new StringBuilder();
			// The condition 1=1 is always true, so the count passed to DbHelperMSSQL.Exists covers
			// every row of the table rather than one card. That is why no parameters are needed.
			strSql.Append("select count(1) from Acss_CardInfo");
			strSql.Append(" where 1=1 ");

            SqlParameter[] parameters = { };

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
        public void Add(ALROREN.AM.Entity.Acss_CardInfo model)
		{
			int rows=0;
			// The eighteen parameters are filled by index below, so each index must line up with
			// its position in this array. A new field must be appended here and assigned the next
			// index.
			SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@CardTypeID", SqlDbType.SmallInt,2),
					new SqlParameter("@UserGroupID", SqlDbType.SmallInt,2),
					new SqlParameter("@CardStatus", SqlDbType.SmallInt,2),
					new SqlParameter("@IsMasterCard", SqlDbType.Bit,1),
					new SqlParameter("@HasPsw", SqlDbType.Bit,1),
					new SqlParameter("@Psw", SqlDbType.VarChar,6),
					new SqlParameter("@HolidayLevel", SqlDbType.SmallInt,2),
					new SqlParameter("@AllGrant", SqlDbType.Bit,1),
					new SqlParameter("@GrantID", SqlDbType.Int,4),
					new SqlParameter("@StartDate", SqlDbType.DateTime),
					new SqlParameter("@ExpiryDate", SqlDbType.DateTime),
					new SqlParameter("@IssueDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
                    new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                    new SqlParameter("@GrantStr", SqlDbType.VarChar, 250),
                    new SqlParameter("@AllCounsGrant", SqlDbType.Bit,1),
					new SqlParameter("@CounsGrantID", SqlDbType.Int,4)};
			parameters[0].Value = model.CardNo;
			parameters[1].Value = model.CardTypeID;
			parameters[2].Value = model.UserGroupID;
			parameters[3].Value = model.CardStatus;
			parameters[4].Value = model.IsMasterCard;
			parameters[5].Value = model.HasPsw;
			parameters[6].Value = model.Psw;
			parameters[7].Value = model.HolidayLevel;
			parameters[8].Value = model.AllGrant;
			parameters[9].Value = model.GrantID;
			parameters[10].Value = model.StartDate;
			parameters[11].Value = model.ExpiryDate;
			parameters[12].Value = model.IssueDateTime;
			parameters[13].Value = model.LMOperID;
            parameters[14].Value = model.LMDateTime;
            parameters[15].Value = model.GrantStr;
            parameters[16].Value = model.AllCounsGrant;
            parameters[17].Value = model.CounsGrantID;
            // Add returns nothing. Unlike Update and Delete, it gives the caller no success flag
            // based on the row count.
            DbHelperMSSQL.RunProcedure("Acss_CardInfo_ADD", parameters, out rows);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public bool Update(ALROREN.AM.Entity.Acss_CardInfo model)
		{
			int rows=0;
			// This list and its index order mirror Add exactly. A change to one must be copied to
			// the other, or values will be bound under the wrong names.
			SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@CardTypeID", SqlDbType.SmallInt,2),
					new SqlParameter("@UserGroupID", SqlDbType.SmallInt,2),
					new SqlParameter("@CardStatus", SqlDbType.SmallInt,2),
					new SqlParameter("@IsMasterCard", SqlDbType.Bit,1),
					new SqlParameter("@HasPsw", SqlDbType.Bit,1),
					new SqlParameter("@Psw", SqlDbType.VarChar,6),
					new SqlParameter("@HolidayLevel", SqlDbType.SmallInt,2),
					new SqlParameter("@AllGrant", SqlDbType.Bit,1),
					new SqlParameter("@GrantID", SqlDbType.Int,4),
					new SqlParameter("@StartDate", SqlDbType.DateTime),
					new SqlParameter("@ExpiryDate", SqlDbType.DateTime),
					new SqlParameter("@IssueDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
                    new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                    new SqlParameter("@GrantStr", SqlDbType.VarChar, 250),
                    new SqlParameter("@AllCounsGrant", SqlDbType.Bit,1),
					new SqlParameter("@CounsGrantID", SqlDbType.Int,4)};
			parameters[0].Value = model.CardNo;
			parameters[1].Value = model.CardTypeID;
			parameters[2].Value = model.UserGroupID;
			parameters[3].Value = model.CardStatus;
			parameters[4].Value = model.IsMasterCard;
			parameters[5].Value = model.HasPsw;
			parameters[6].Value = model.Psw;
			parameters[7].Value = model.HolidayLevel;
			parameters[8].Value = model.AllGrant;
			parameters[9].Value = model.GrantID;
			parameters[10].Value = model.StartDate;
			parameters[11].Value = model.ExpiryDate;
			parameters[12].Value = model.IssueDateTime;
			parameters[13].Value = model.LMOperID;
            parameters[14].Value = model.LMDateTime;
            parameters[15].Value = model.GrantStr;
            parameters[16].Value = model.AllCounsGrant;
            parameters[17].Value = model.CounsGrantID;

			DbHelperMSSQL.RunProcedure("Acss_CardInfo_Update",  parameters,out rows);
			// True only when the procedure reports at least one affected row. A CardNo that
			// matches nothing gives false.
			if(rows>0)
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
		public bool Delete(string CardNo)
		{
			int rows=0;
			SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20)			};
			// The card number is bound as VarChar(20), the same width Add and Update use for the
			// key.
			parameters[0].Value = CardNo;

			DbHelperMSSQL.RunProcedure("Acss_CardInfo_Delete",  parameters,out rows);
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
		public ALROREN.AM.Entity.Acss_CardInfo GetModel(string CardNo)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = CardNo;


            // Only the first row becomes an entity, and null comes back when the procedure returns
            // no row, so callers must check for null. The using block closes the reader on both
            // paths.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Acss_CardInfo_GetModel", parameters))
			{
				if (dataReader.Read())
				{
                    return new ALROREN.AM.Entity.Acss_CardInfo(dataReader);
				}
				else
				{
					return null;
				}
			}

		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<ALROREN.AM.Entity.Acss_CardInfo> GetList()
		{
			SqlParameter[] parameters = {
			};


            IList<ALROREN.AM.Entity.Acss_CardInfo> tList = new List<ALROREN.AM.Entity.Acss_CardInfo>();

            // Each row read becomes a new entity in order. An empty result gives an empty list.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Acss_CardInfo_GetList", parameters))
			{
				while (dataReader.Read())
				{
                    tList.Add(new ALROREN.AM.Entity.Acss_CardInfo(dataReader));
				}
			}
			return tList;
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public IList<ALROREN.AM.Entity.Acss_CardInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(Where))
            {
                // A blank filter becomes a condition that is always true and that carries its own
                // where keyword. A non-blank Where is sent to Pageation unchanged.
                Where = " where 2>1 ";
            }

            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)	};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Acss_CardInfo";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // CardNo is passed as @TableID, the key column that Pageation receives for this table.
            parameters[6].Value = "CardNo";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ALROREN.AM.Entity.Acss_CardInfo> tList = new List<ALROREN.AM.Entity.Acss_CardInfo>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    tList = ALROREN.AM.Entity.Acss_CardInfo.GetList(ds.Tables[0]);
                }
                // This line needs Tables[1] to exist and to have at least one row, because the
                // indexers throw otherwise. A null DataSet skips it and leaves RecordCount as the
                // caller passed it.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return tList;
        }

        /// <summary>
        /// This runs the same paging call as GetList, but against the VW_AcssCardInfo view. Rows
        /// are turned into MELTERIA.Entity.VW_AcssCardInfo objects by that type's static GetList.
        /// CardNo is still sent as the key column, so the view is expected to have a CardNo column.
        /// </summary>
        public IList<MELTERIA.Entity.VW_AcssCardInfo> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }

            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)	};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "VW_AcssCardInfo";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "CardNo";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<MELTERIA.Entity.VW_AcssCardInfo> tList = new List<MELTERIA.Entity.VW_AcssCardInfo>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    tList = MELTERIA.Entity.VW_AcssCardInfo.GetList(ds.Tables[0]);
                }
                // The total count comes from the first cell of the second result table, just as in
                // GetList.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return tList;
        }

        /// <summary>
        /// 判断卡片是否在回传数据中
        /// </summary>
        public bool CardIsInData(string cardId)
        {
            // The query counts Acss_InData rows for this card whose joined Pub_CardInfo row has a
            // CardStatus other than 6. An Acss_InData row with no Pub_CardInfo match has a null
            // CardStatus, which fails the <> test, so it is not counted.
            const string sql = @" SELECT count(A.CardID)
                            FROM Acss_InData A
                            LEFT JOIN Pub_CardInfo B ON A.CardID=B.CardID
                            WHERE B.CardStatus<>6 AND A.CardID=@CardID ";

            // The two-argument constructor infers the SQL type from the string value, so cardId is
            // sent as a Unicode string rather than the fixed VarChar used elsewhere.
            SqlParameter param = new SqlParameter("CardID", cardId);
            object retValue = DbHelperMSSQL.GetSingle(sql, new SqlParameter[] { param });

            // Convert.ToInt32 maps a null object to 0, so a null scalar reads as not present. Any
            // count above zero gives true.
            return Convert.ToInt32(retValue) > 0;
        }

    }
}
