/*
 * Stores and fetches card rows in Elev_CardInfo, keyed by a card number string that the caller
 * supplies. Each row carries eight grant IDs, issue, start and expiry dates, type, status, a
 * default-group flag, a holiday level and a room id. Add and Update pass every one of these
 * columns as a stored procedure parameter. Parameter arrays are built per call, so no state links
 * one call to another. Rows that come back become entities through the entity's reader
 * constructor, or through its GetList over a DataTable. Because the key comes from the caller, Add
 * reads no value back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Dapper;
using TordeNia.CardSystem.Function;
using MELTERIA.Entity;
using MELTERIA.Interface;
namespace MELTERIA.DAL
{
    /// <summary>
    /// 数据访问类:Elev_CardInfo
    /// <summary>

	public class Elev_CardInfo:IElev_CardInfo
	{
		/// <summary>
		/// No fields; each call stands alone.
		/// </summary>
		public Elev_CardInfo()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string CardNo)
		{
			// No row is excluded here, so any stored card with this number counts toward the
			// answer from DbHelperMSSQL.Exists.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Elev_CardInfo");
            strSql.Append(" where ");
            strSql.Append(" CardNo = @CardNo  ");
            SqlParameter[] parameters =
            {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20)			};
            // CardNo is sent as a VarChar(20) parameter.
            parameters[0].Value = CardNo;
            return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(MELTERIA.Entity.Elev_CardInfo model)
        {
            // Add returns nothing, and the out value set by RunProcedure is never read.
            int result = 0;
            SqlParameter[] parameters =
            {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@GrantID3", SqlDbType.Int,4),
					new SqlParameter("@GrantID4", SqlDbType.Int,4),
					new SqlParameter("@GrantID5", SqlDbType.Int,4),
					new SqlParameter("@GrantID6", SqlDbType.Int,4),
					new SqlParameter("@GrantID7", SqlDbType.Int,4),
					new SqlParameter("@GrantID8", SqlDbType.Int,4),
					new SqlParameter("@IssueDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@CardTypeID", SqlDbType.SmallInt,2),
					new SqlParameter("@CardStatus", SqlDbType.SmallInt,2),
					new SqlParameter("@DefGroup", SqlDbType.Bit,1),
					new SqlParameter("@StartDate", SqlDbType.DateTime),
					new SqlParameter("@ExpiryDate", SqlDbType.DateTime),
					new SqlParameter("@HolidayLevel", SqlDbType.SmallInt,2),
					new SqlParameter("@GrantID1", SqlDbType.Int,4),
					new SqlParameter("@GrantID2", SqlDbType.Int,4),
					new SqlParameter("@RoomId", SqlDbType.VarChar,20)};

            // Values are assigned by array index. The array lists GrantID3 through GrantID8 first
            // and GrantID1 and GrantID2 near the end, so indexes 16 and 17 hold GrantID1 and
            // GrantID2. When a column is added or moved, its index here must change with its
            // declaration.
            parameters[0].Value = model.CardNo;
            parameters[1].Value = model.GrantID3;
            parameters[2].Value = model.GrantID4;
            parameters[3].Value = model.GrantID5;
            parameters[4].Value = model.GrantID6;
            parameters[5].Value = model.GrantID7;
            parameters[6].Value = model.GrantID8;
            parameters[7].Value = model.IssueDateTime;
            parameters[8].Value = model.LMOperID;
            parameters[9].Value = model.LMDateTime;
            parameters[10].Value = model.CardTypeID;
            parameters[11].Value = model.CardStatus;
            parameters[12].Value = model.DefGroup;
            parameters[13].Value = model.StartDate;
            parameters[14].Value = model.ExpiryDate;
            parameters[15].Value = model.HolidayLevel;
            parameters[16].Value = model.GrantID1;
            parameters[17].Value = model.GrantID2;
            parameters[18].Value = model.RoomId;
            // No parameter is marked as output, because CardNo already identifies the new row.
            DbHelperMSSQL.RunProcedure("Elev_CardInfo_ADD", parameters, out result);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(MELTERIA.Entity.Elev_CardInfo model)
        {
            int result = 0;
            SqlParameter[] parameters =
            {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@GrantID3", SqlDbType.Int,4),
					new SqlParameter("@GrantID4", SqlDbType.Int,4),
					new SqlParameter("@GrantID5", SqlDbType.Int,4),
					new SqlParameter("@GrantID6", SqlDbType.Int,4),
					new SqlParameter("@GrantID7", SqlDbType.Int,4),
					new SqlParameter("@GrantID8", SqlDbType.Int,4),
					new SqlParameter("@IssueDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@CardTypeID", SqlDbType.SmallInt,2),
					new SqlParameter("@CardStatus", SqlDbType.SmallInt,2),
					new SqlParameter("@DefGroup", SqlDbType.Bit,1),
					new SqlParameter("@StartDate", SqlDbType.DateTime),
					new SqlParameter("@ExpiryDate", SqlDbType.DateTime),
					new SqlParameter("@HolidayLevel", SqlDbType.SmallInt,2),
					new SqlParameter("@GrantID1", SqlDbType.Int,4),
					new SqlParameter("@GrantID2", SqlDbType.Int,4),
					new SqlParameter("@RoomId", SqlDbType.VarChar,20)};
            // The layout and indexes are the same as in Add. CardNo selects the card, and every
            // other column is overwritten with the model's values, including ones the caller did
            // not change.
            parameters[0].Value = model.CardNo;
            parameters[1].Value = model.GrantID3;
            parameters[2].Value = model.GrantID4;
            parameters[3].Value = model.GrantID5;
            parameters[4].Value = model.GrantID6;
            parameters[5].Value = model.GrantID7;
            parameters[6].Value = model.GrantID8;
            parameters[7].Value = model.IssueDateTime;
            parameters[8].Value = model.LMOperID;
            parameters[9].Value = model.LMDateTime;
            parameters[10].Value = model.CardTypeID;
            parameters[11].Value = model.CardStatus;
            parameters[12].Value = model.DefGroup;
            parameters[13].Value = model.StartDate;
            parameters[14].Value = model.ExpiryDate;
            parameters[15].Value = model.HolidayLevel;
            parameters[16].Value = model.GrantID1;
            parameters[17].Value = model.GrantID2;
            parameters[18].Value = model.RoomId;
            DbHelperMSSQL.RunProcedure("Elev_CardInfo_Update", parameters, out result);
            // Update returns true only when the out result is above zero; any other value gives
            // false.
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
		public bool Delete(string CardNo)
		{
			int result=0;
			SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20)			};
			// Delete returns true only when the procedure's out result is above zero.
			parameters[0].Value = CardNo;
			DbHelperMSSQL.RunProcedure("Elev_CardInfo_Delete",parameters,out result);
			if (result>0)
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
		public MELTERIA.Entity.Elev_CardInfo GetModel(string CardNo)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = CardNo;

            // The reader is disposed when the block exits, whichever branch returns.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Elev_CardInfo_GetModel", parameters))
            {
                if (dataReader.Read())
                {
                    // Only the first row becomes an entity. A null return means no card has this
                    // number.
                    return new MELTERIA.Entity.Elev_CardInfo(dataReader);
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
		public IList<MELTERIA.Entity.Elev_CardInfo> GetList()
        {
            SqlParameter[] parameters =
            {

            };
            // Elev_CardInfo_GetList is called with no arguments. The list starts empty, so a query
            // returning no rows yields an empty list rather than null.
            IList<MELTERIA.Entity.Elev_CardInfo> list = new List<MELTERIA.Entity.Elev_CardInfo>();

            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Elev_CardInfo_GetList", parameters))
            {
                while (dataReader.Read())
                {
                    list.Add(new MELTERIA.Entity.Elev_CardInfo(dataReader));

                }

            }
            return list;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Elev_CardInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(Where))
            {
                // A blank filter is replaced by an always-true clause. Any filter the caller
                // passes must therefore start with the where keyword itself.
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters =
            {
                    new SqlParameter("@PageSize",SqlDbType.Int,4),
                    new SqlParameter("@PageIndex",SqlDbType.Int,4),
                    new SqlParameter("@Condition",SqlDbType.VarChar,8000),
                    new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
                     new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
                     new SqlParameter("@TableID",SqlDbType.VarChar,8000),
            };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Pageation reads every column of Elev_CardInfo and uses CardNo as the key column. The
            // caller's OrderBy text is passed in as given.
            parameters[3].Value = "Elev_CardInfo";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "CardNo";

            IList<MELTERIA.Entity.Elev_CardInfo> list = new List<MELTERIA.Entity.Elev_CardInfo>();
            // Table 0 of the DataSet carries the page rows, and table 1 carries the total count in
            // its first row and column.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                    list = MELTERIA.Entity.Elev_CardInfo.GetList(ds.Tables[0]);
                // When no DataSet is returned, RecordCount keeps the value the caller passed in,
                // and the empty list is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

		#endregion

	}
} 
