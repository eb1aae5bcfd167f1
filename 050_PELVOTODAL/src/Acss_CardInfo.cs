/*
 * Reads and writes card records in the Acss_CardInfo table. Each call builds a SqlParameter array
 * and passes it, with a stored procedure name, to DbHelperMSSQL. Single-row writes go through the
 * Acss_CardInfo_ADD, _Update and _Delete procedures, and Update and Delete turn the procedure's
 * return value into a bool. Reads wrap the returned data reader in using blocks and build one
 * Acss_CardInfo entity per row. The two paged methods share the generic Pageation procedure: they
 * name the table or view, key column and select list as string parameters, then read rows from the
 * first result table and the total count from the second. No state is kept between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PELVOTO.Interface;
using PELVOTO.Entity;
using System.Collections.Generic;
using TordeNia.CardSystem.Function;
namespace PELVOTO.DAL
{
	/// <summary>
	/// 数据访问类:Acss_CardInfo
	/// </summary>
	public class Acss_CardInfo:IAcss_CardInfo
	{
		#region  BasicMethod

            /// <summary>
            /// The where 1=1 clause holds for every row, so the count covers the whole table and
            /// the result depends only on whether Acss_CardInfo has any row. The empty parameter
            /// array is there only because the helper takes one.
            /// </summary>
            public  bool Exists()
            {
                System.Text.StringBuilder strSql=new System.Text.StringBuilder();
                strSql.Append("select count(1) from Acss_CardInfo");
                strSql.Append(" where 1=1 ");
                SqlParameter[] parameters = {
                                           };

                return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
            }
            /// <summary>
            /// 增加一条数据
            /// </summary>
            public void Add(PELVOTO.Entity.Acss_CardInfo model)
            {
                int RetVal = 0;
                // These fifteen parameters must keep this order, because the values below are
                // assigned by index. A new column needs both a parameter here and a matching index
                // assignment, and each name must match the procedure's own parameter name.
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
					        new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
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

                // Add returns nothing to its caller, so a failed insert is never turned into a
                // result value here.
                DbHelperMSSQL.RunProcedure("Acss_CardInfo_ADD", parameters, out RetVal);
                int i;
                int.TryParse(parameters[0].Value.ToString(), out i);
            }

            /// <summary>
            /// 更新一条数据
            /// </summary>
            public bool Update(PELVOTO.Entity.Acss_CardInfo model)
            {
                int RetVal = 0;
                // These are the same fifteen parameters in the same order as Add, so the procedure
                // receives the full record. CardNo at index 0 is the value that Delete and
                // GetModel use on their own to pick a card.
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
					        new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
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

                DbHelperMSSQL.RunProcedure("Acss_CardInfo_Update", parameters, out RetVal);
                // The procedure's return value comes back through RetVal, and only a positive
                // value counts as success. For example, RetVal 1 gives true, while 0 or a negative
                // value gives false.
                if (RetVal > 0)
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
			int RetVal = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = CardNo;

			DbHelperMSSQL.RunProcedure("Acss_CardInfo_Delete",parameters,out RetVal);
            // Success is judged as in Update: a positive return value gives true, and 0 or below
            // gives false.
            if (RetVal > 0)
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
		public PELVOTO.Entity.Acss_CardInfo GetModel(string CardNo)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = CardNo;

			
			// The using block disposes the reader on both exits, including the return from inside
			// it. Only the first row is read, and a CardNo with no matching row gives null.
			using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_CardInfo_GetModel",parameters))
			{
				if(dr.Read())
				{
					return new  PELVOTO.Entity.Acss_CardInfo(dr);
				}
			}
			return null;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Acss_CardInfo> GetList()
		{
		  SqlParameter[] parameters = {};
            // When the procedure returns no rows, the caller gets this empty list, never null.
            IList<PELVOTO.Entity.Acss_CardInfo> list = new List<PELVOTO.Entity.Acss_CardInfo>();
			
			using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_CardInfo_GetList", parameters))
			{
				while (dr.Read())
				{
                    list.Add(new PELVOTO.Entity.Acss_CardInfo(dr));
				}
			}
			return list;
		}
 
		/// <summary>
		/// 分页
		/// </summary>
		public IList<PELVOTO.Entity.Acss_CardInfo> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{
			// A blank filter is replaced by a clause that is true for every row, so @Condition
			// always carries a complete clause that includes the where keyword. A caller who
			// supplies a filter must also start it with where.
			if (string.IsNullOrWhiteSpace(Where)) { Where = " where 2>1 "; }
			
			// Pageation is generic: the table, the selected columns and the key column travel as
			// strings in @TheTable, @SelectField and @TableID, so the same seven parameters serve
			// every paged query.
			SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
					new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
                    };
			parameters[0].Value = PageSize;
			parameters[1].Value = PageIndex;
			parameters[2].Value = Where;
			parameters[3].Value = "Acss_CardInfo";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "CardNo";


            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Acss_CardInfo> list = new List<PELVOTO.Entity.Acss_CardInfo>();
            // If the helper returns no DataSet, the list stays empty and RecordCount keeps the
            // value the caller passed in, which is why it is passed by ref rather than out.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = PELVOTO.Entity.Acss_CardInfo.GetList(ds.Tables[0]);
                }

                // The total comes from the first cell of the second result table, while the rows
                // come from the first table. RecordCount can therefore exceed the list's length;
                // for example, 45 matching rows read with a page size of 20 still report 45.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        /// <summary>
        /// 分页（视图）
        /// </summary>
        public IList<PELVOTO.Entity.VW_AcssCardInfo> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // This pages the same way as GetList above, but against the VW_AcssCardInfo view, maps
            // rows into VW_AcssCardInfo entities and still uses CardNo as the key.
            if (string.IsNullOrWhiteSpace(Where)) { Where = " where 2>1 "; }
			
			SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
					new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
                    };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "VW_AcssCardInfo";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "CardNo";


            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
			IList<PELVOTO.Entity.VW_AcssCardInfo> list=new List<PELVOTO.Entity.VW_AcssCardInfo>();
			if (ds != null)
			{
				if (ds.Tables[0] != null)
				{
                    list = PELVOTO.Entity.VW_AcssCardInfo.GetList(ds.Tables[0]);
				}

              // The count is read whether or not the first table was null, so RecordCount is set
              // for every DataSet that comes back.
              RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
			}
			return list;
        }
		#endregion  BasicMethod
	}
}
