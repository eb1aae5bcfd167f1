/*
 * Stores and reads card-reader records in Acss_CardReader, keyed by CardReaderNo. Existence is
 * checked with an inline parameterized count query. Add, update, delete, single reads and full
 * lists call Acss_CardReader_ stored procedures, and paged reads call the shared Pageation
 * procedure with the table name, key column and the caller's condition and sort text. Each method
 * builds its own parameters, so calls share no state and need no set order.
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
    /// 数据访问类:Acss_CardReader
	/// </summary>
	public class Acss_CardReader :IAcss_CardReader
	{
        public bool Exists(string CardReaderNo)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Acss_CardReader");
			strSql.Append(" where ");
			// The count is limited to one reader number. That number is bound with the same
			// VarChar(20) width as in Add, Update and Delete, so this check matches the key those
			// procedures receive.
			strSql.Append(" CardReaderNo = @CardReaderNo  ");
			SqlParameter[] parameters = {
					new SqlParameter("@CardReaderNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = CardReaderNo;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(ALROREN.AM.Entity.Acss_CardReader model)
		{
			int rows=0;
			// The thirteen parameters are assigned by index below, so array order and index must
			// stay in step. A new field goes at the end with the next index, here and in Update
			// alike.
			SqlParameter[] parameters = {
					new SqlParameter("@CardReaderNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@CommType", SqlDbType.SmallInt,2),
					new SqlParameter("@Channel", SqlDbType.VarChar,16),
					new SqlParameter("@Address", SqlDbType.VarChar,16),
					new SqlParameter("@ReaderType", SqlDbType.SmallInt,2),
					new SqlParameter("@AutoSend", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.CardReaderNo;
			parameters[1].Value = model.DeviceID;
			parameters[2].Value = model.WorkStationNo;
			parameters[3].Value = model.CommType;
			parameters[4].Value = model.Channel;
			parameters[5].Value = model.Address;
			parameters[6].Value = model.ReaderType;
			parameters[7].Value = model.AutoSend;
			parameters[8].Value = model.Remark;
			parameters[9].Value = model.COperID;
			parameters[10].Value = model.CDateTime;
			parameters[11].Value = model.LMOperID;
			parameters[12].Value = model.LMDateTime;

			// Add returns nothing, so the caller gets no row-count result from it, unlike Update
			// and Delete.
			DbHelperMSSQL.RunProcedure("Acss_CardReader_ADD",  parameters,out rows);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public bool Update(ALROREN.AM.Entity.Acss_CardReader model)
		{
			int rows=0;
			// This layout is identical to Add, with CardReaderNo first. Any change to one list
			// must be copied to the other.
			SqlParameter[] parameters = {
					new SqlParameter("@CardReaderNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@CommType", SqlDbType.SmallInt,2),
					new SqlParameter("@Channel", SqlDbType.VarChar,16),
					new SqlParameter("@Address", SqlDbType.VarChar,16),
					new SqlParameter("@ReaderType", SqlDbType.SmallInt,2),
					new SqlParameter("@AutoSend", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.CardReaderNo;
			parameters[1].Value = model.DeviceID;
			parameters[2].Value = model.WorkStationNo;
			parameters[3].Value = model.CommType;
			parameters[4].Value = model.Channel;
			parameters[5].Value = model.Address;
			parameters[6].Value = model.ReaderType;
			parameters[7].Value = model.AutoSend;
			parameters[8].Value = model.Remark;
			parameters[9].Value = model.COperID;
			parameters[10].Value = model.CDateTime;
			parameters[11].Value = model.LMOperID;
			parameters[12].Value = model.LMDateTime;

			DbHelperMSSQL.RunProcedure("Acss_CardReader_Update",  parameters,out rows);
			// Returns true only when the procedure reports at least one affected row. A reader
			// number that matches nothing gives false.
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
		public bool Delete(string CardReaderNo)
		{
			int rows=0;
			SqlParameter[] parameters = {
					new SqlParameter("@CardReaderNo", SqlDbType.VarChar,20)			};
			// The key is bound as VarChar(20), the width used for CardReaderNo throughout this
			// class.
			parameters[0].Value = CardReaderNo;

			DbHelperMSSQL.RunProcedure("Acss_CardReader_Delete",  parameters,out rows);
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
		public ALROREN.AM.Entity.Acss_CardReader GetModel(string CardReaderNo)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@CardReaderNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = CardReaderNo;


            // Only the first row is mapped, and null comes back when no row is returned. The using
            // block closes the reader on either path.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Acss_CardReader_GetModel", parameters))
			{
				if (dataReader.Read())
				{
                    return new ALROREN.AM.Entity.Acss_CardReader(dataReader);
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
        public IList<ALROREN.AM.Entity.Acss_CardReader> GetList()
		{
			SqlParameter[] parameters = {
			};


            IList<ALROREN.AM.Entity.Acss_CardReader> tList = new List<ALROREN.AM.Entity.Acss_CardReader>();

            // Each row read becomes an entity in order. No rows gives an empty list.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Acss_CardReader_GetList", parameters))
			{
				while (dataReader.Read())
				{
                    tList.Add(new ALROREN.AM.Entity.Acss_CardReader(dataReader));
				}
			}
			return tList;
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public IList<ALROREN.AM.Entity.Acss_CardReader> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(Where))
            {
                // A blank filter becomes a condition that is always true and already contains the
                // where keyword.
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
            parameters[3].Value = "Acss_CardReader";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // CardReaderNo is passed as @TableID, the key column that Pageation receives for this
            // table.
            parameters[6].Value = "CardReaderNo";

            // The DataSet is read with the page rows in Tables[0] and the total count in
            // Tables[1].
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ALROREN.AM.Entity.Acss_CardReader> tList = new List<ALROREN.AM.Entity.Acss_CardReader>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    tList = ALROREN.AM.Entity.Acss_CardReader.GetList(ds.Tables[0]);
                }
                // This line needs a second table with at least one row, because the indexers throw
                // otherwise. When no DataSet comes back, RecordCount keeps the caller's value and
                // the returned list is empty.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return tList;
        }

    }
}
