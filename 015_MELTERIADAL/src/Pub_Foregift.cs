/*
 * Stores and reads card payment and refund records in the Pub_Foregift table through
 * DbHelperMSSQL. The basic operations identify a record by all ten of its columns rather than by
 * one key, and each builds a typed SqlParameter array whose values are filled by position. Add,
 * Update, Delete, GetModel and the unpaged GetList call stored procedures named after the table.
 * Exists runs a count query. The paged GetList hands table name, filter and order to a shared
 * Pageation procedure that returns one page of rows and a total. Rows read back become entities
 * through Entity.Pub_Foregift's reader constructor and its GetList over a DataTable, and no state
 * is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using MELTERIA.Interface;
using System.Data.SqlTypes;
using MELTERIA.Entity;
using TordeNia.CardSystem.Function;

namespace MELTERIA.DAL
{
	/// <summary>
	/// 数据访问类:Pub_Foregift
	/// </summary>
	public class Pub_Foregift:IPub_Foregift
	{
		public Pub_Foregift()
		{}
		#region BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string CardNo,DateTime PayDateTime,int TollOperID,decimal Foregift,DateTime RefundDateTime,int BackOperID,decimal RefundAmount,int CurrencyID,string Remark,string CardID)
		{
			// Every one of the ten columns must equal its argument, so only an exact full match
			// counts. With ANSI_NULLS on, a column holding NULL never equals a parameter, so such
			// rows are never found.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Pub_Foregift");
			strSql.Append(" where ");

			strSql.Append(" CardNo = @CardNo and  ");
			strSql.Append(" PayDateTime = @PayDateTime and  ");
			strSql.Append(" TollOperID = @TollOperID and  ");
			strSql.Append(" Foregift = @Foregift and  ");
			strSql.Append(" RefundDateTime = @RefundDateTime and  ");
			strSql.Append(" BackOperID = @BackOperID and  ");
			strSql.Append(" RefundAmount = @RefundAmount and  ");
			strSql.Append(" CurrencyID = @CurrencyID and  ");
			strSql.Append(" Remark = @Remark and  ");
			strSql.Append(" CardID = @CardID  ");
			// These types bound the accepted values: TollOperID and BackOperID are sent as
			// SmallInt, so they must fit in -32768 to 32767, and CurrencyID as TinyInt, so it must
			// lie between 0 and 255.
			SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@PayDateTime", SqlDbType.DateTime),
					new SqlParameter("@TollOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@Foregift", SqlDbType.Decimal,5),
					new SqlParameter("@RefundDateTime", SqlDbType.DateTime),
					new SqlParameter("@BackOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@RefundAmount", SqlDbType.Decimal,5),
					new SqlParameter("@CurrencyID", SqlDbType.TinyInt,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@CardID", SqlDbType.VarChar,20)			};
			// Values are set by index, so they must follow the order of the array above, where
			// CardID is last.
			parameters[0].Value = CardNo;
			parameters[1].Value = PayDateTime;
			parameters[2].Value = TollOperID;
			parameters[3].Value = Foregift;
			parameters[4].Value = RefundDateTime;
			parameters[5].Value = BackOperID;
			parameters[6].Value = RefundAmount;
			parameters[7].Value = CurrencyID;
			parameters[8].Value = Remark;
			parameters[9].Value = CardID;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Entity.Pub_Foregift model)
		{
            int outRows;
            // Here CardID is the second entry, unlike in Exists and Delete, so the index
            // assignments below follow this array's order and not theirs.
            SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@CardID", SqlDbType.VarChar,20),
					new SqlParameter("@PayDateTime", SqlDbType.DateTime),
					new SqlParameter("@TollOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@Foregift", SqlDbType.Decimal,5),
					new SqlParameter("@RefundDateTime", SqlDbType.DateTime),
					new SqlParameter("@BackOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@RefundAmount", SqlDbType.Decimal,5),
					new SqlParameter("@CurrencyID", SqlDbType.TinyInt,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50)};
			parameters[0].Value = model.CardNo;
			parameters[1].Value = model.CardID;
			parameters[2].Value = model.PayDateTime;
			parameters[3].Value = model.TollOperID;
			parameters[4].Value = model.Foregift;
			parameters[5].Value = model.RefundDateTime;
			parameters[6].Value = model.BackOperID;
			parameters[7].Value = model.RefundAmount;
			parameters[8].Value = model.CurrencyID;
			parameters[9].Value = model.Remark;

            // Add returns nothing and ignores outRows, so callers can't tell from it how many rows
            // the procedure touched.
            DbHelperMSSQL.RunProcedure("Pub_Foregift_ADD", parameters, out outRows);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Entity.Pub_Foregift model)
		{
            // Only the ten record values are sent, with no separate key, so the choice of which
            // row changes is left to Pub_Foregift_Update.
            int outRows = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@CardID", SqlDbType.VarChar,20),
					new SqlParameter("@PayDateTime", SqlDbType.DateTime),
					new SqlParameter("@TollOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@Foregift", SqlDbType.Decimal,5),
					new SqlParameter("@RefundDateTime", SqlDbType.DateTime),
					new SqlParameter("@BackOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@RefundAmount", SqlDbType.Decimal,5),
					new SqlParameter("@CurrencyID", SqlDbType.TinyInt,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50)};
			parameters[0].Value = model.CardNo;
			parameters[1].Value = model.CardID;
			parameters[2].Value = model.PayDateTime;
			parameters[3].Value = model.TollOperID;
			parameters[4].Value = model.Foregift;
			parameters[5].Value = model.RefundDateTime;
			parameters[6].Value = model.BackOperID;
			parameters[7].Value = model.RefundAmount;
			parameters[8].Value = model.CurrencyID;
			parameters[9].Value = model.Remark;

            DbHelperMSSQL.RunProcedure("Pub_Foregift_Update", parameters, out outRows);
            // True only when the procedure reports at least one affected row; zero affected rows
            // yields false.
            if (outRows > 0)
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
		public bool Delete(string CardNo,DateTime PayDateTime,int TollOperID,decimal Foregift,DateTime RefundDateTime,int BackOperID,decimal RefundAmount,int CurrencyID,string Remark,string CardID)
		{
            int outRows = 0;
            // As in Exists, CardID is the last entry here, so index 9 holds CardID.
            SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@PayDateTime", SqlDbType.DateTime),
					new SqlParameter("@TollOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@Foregift", SqlDbType.Decimal,5),
					new SqlParameter("@RefundDateTime", SqlDbType.DateTime),
					new SqlParameter("@BackOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@RefundAmount", SqlDbType.Decimal,5),
					new SqlParameter("@CurrencyID", SqlDbType.TinyInt,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@CardID", SqlDbType.VarChar,20)};
			parameters[0].Value = CardNo;
			parameters[1].Value = PayDateTime;
			parameters[2].Value = TollOperID;
			parameters[3].Value = Foregift;
			parameters[4].Value = RefundDateTime;
			parameters[5].Value = BackOperID;
			parameters[6].Value = RefundAmount;
			parameters[7].Value = CurrencyID;
			parameters[8].Value = Remark;
			parameters[9].Value = CardID;

            DbHelperMSSQL.RunProcedure("Pub_Foregift_Delete", parameters, out outRows);
            // As with Update, false means the procedure reported no row removed.
            if (outRows > 0)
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
		public Entity.Pub_Foregift GetModel(string CardNo,DateTime PayDateTime,int TollOperID,decimal Foregift,DateTime RefundDateTime,int BackOperID,decimal RefundAmount,int CurrencyID,string Remark,string CardID)
		{
			
			// These are the same ten values in the same order as Exists, so a record is found only
			// when every field matches.
			SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@PayDateTime", SqlDbType.DateTime),
					new SqlParameter("@TollOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@Foregift", SqlDbType.Decimal,5),
					new SqlParameter("@RefundDateTime", SqlDbType.DateTime),
					new SqlParameter("@BackOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@RefundAmount", SqlDbType.Decimal,5),
					new SqlParameter("@CurrencyID", SqlDbType.TinyInt,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@CardID", SqlDbType.VarChar,20)			};
			parameters[0].Value = CardNo;
			parameters[1].Value = PayDateTime;
			parameters[2].Value = TollOperID;
			parameters[3].Value = Foregift;
			parameters[4].Value = RefundDateTime;
			parameters[5].Value = BackOperID;
			parameters[6].Value = RefundAmount;
			parameters[7].Value = CurrencyID;
			parameters[8].Value = Remark;
			parameters[9].Value = CardID;

			using (IDataReader dataReader=DbHelperMSSQL.RunProcedure("Pub_Foregift_GetModel",parameters))
			{
				// Only the first row read is used. The using block disposes the reader whether or
				// not a row came back, and null means no match.
				if(dataReader.Read())
				{
					return new Entity.Pub_Foregift(dataReader);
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
		public IList<Entity.Pub_Foregift> GetList()
		{
			// Pub_Foregift_GetList takes no arguments, so an empty parameter array is passed.
			SqlParameter[] esqlParameters=new SqlParameter[]
                                              {};
			IList<Entity.Pub_Foregift> ret = new List<Entity.Pub_Foregift>();
			using (IDataReader dataReader=DbHelperMSSQL.RunProcedure("Pub_Foregift_GetList",esqlParameters))
			{
				// Each row becomes one entity through the reader constructor, in the order the
				// procedure returns them; no rows gives an empty list.
				while (dataReader.Read())
				{
                    ret.Add(new Entity.Pub_Foregift(dataReader));
				}
			}
			return ret;
		}
		#endregion  BasicMethod
		#region  ExtensionMethod
        /// <summary>
        /// 获得数据列表-自定义分页存储过程
        /// </summary>
        public IList<Entity.Pub_Foregift> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank filter becomes " where 2>1 ", which is always true. Because this default
            // includes the where keyword, a caller's filter is expected in the same form.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            // Pageation serves any table: this call fixes Pub_Foregift, all columns and CardNo as
            // the table ID, while page size, page number, filter and order come from the caller.
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Pub_Foregift";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "CardNo";
            // The returned DataSet is read as page rows in its first table and the total count in
            // its second.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<Entity.Pub_Foregift> ret = new List<Entity.Pub_Foregift>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    ret = Entity.Pub_Foregift.GetList(ds.Tables[0]);
                }
                // The total is read from the first cell of the second table and parsed through
                // ToString, so any numeric column type works. When no DataSet comes back,
                // RecordCount keeps the caller's value and the list stays empty.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return ret;
        }
		#endregion  ExtensionMethod
	}
}
