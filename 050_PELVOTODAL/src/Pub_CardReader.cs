/*
 * Reads and writes card reader rows in the Pub_CardReader table through the static DbHelperMSSQL
 * helper, mixing inline parameterized SQL with stored procedures. Writes go through the
 * Pub_CardReader_ADD, _Update and _Delete procedures, which report their outcome either through an
 * output parameter or through the count RunProcedure hands back. Reads wrap each data reader row
 * in the entity's reader-taking constructor. Exists is the duplicate check on PCNo and Channel,
 * and the paged GetList hands the table name, key column and filter to a generic Pageation
 * procedure that returns both the rows and a total count. The class keeps no state of its own, so
 * its methods can be called in any order.
 */
using PELVOTO.Entity;
using PELVOTO.Interface;
using TordeNia.CardSystem.Function;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace PELVOTO.DAL
{
    /// <summary>
    /// 数据访问类:Pub_CardReader
    /// </summary>
    
    public class Pub_CardReader : PELVOTO.Interface.IPub_CardReader
    {
        #region  Method
        /// <summary>
        /// Reports whether a reader row already uses the same PCNo and Channel pair. A positive
        /// AutoID excludes that row, so a record being edited does not collide with itself; pass
        /// zero or less when checking a new record. For example, AutoID 7 adds "and
        /// AutoID&lt;&gt;7", so only rows other than 7 are counted.
        /// </summary>
        public bool Exists(string PCNo, string Channel,int AutoID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_CardReader");
            strSql.Append(" where ");
            strSql.Append(" PCNo = @PCNo  and Channel=@Channel ");
            SqlParameter[] parameters = {
					new SqlParameter("@PCNo", SqlDbType.VarChar,20),
					new SqlParameter("@Channel", SqlDbType.VarChar,16)			};
            parameters[0].Value = PCNo;
            parameters[1].Value = Channel;
            if (AutoID > 0)
            {
                // This clause is appended only when AutoID is positive, so the appended text is
                // plain digits, and the value is not part of the parameter list.
                strSql.Append(" and AutoID<>" + AutoID.ToString());
            }
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PELVOTO.Entity.Pub_CardReader model)
        {
            int _outResult = 0;
            // The order here must match the indexes assigned below, with the key at index 0.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@CenterCharge", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@CardReaderNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@PCNo", SqlDbType.VarChar,20),
					new SqlParameter("@CommType", SqlDbType.SmallInt,2),
					new SqlParameter("@Channel", SqlDbType.VarChar,16),
					new SqlParameter("@Address", SqlDbType.VarChar,16),
					new SqlParameter("@ReaderType", SqlDbType.SmallInt,2),
					new SqlParameter("@AutoSend", SqlDbType.Bit,1)};
            // AutoID is an output here: the procedure fills it with the new key, which is read
            // back after the call, so the model's own AutoID is never sent.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.CenterCharge;
            parameters[2].Value = model.Remark;
            parameters[3].Value = model.COperID;
            parameters[4].Value = model.CDateTime;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;
            parameters[7].Value = model.CardReaderNo;
            parameters[8].Value = model.DeviceID;
            parameters[9].Value = model.PCNo;
            parameters[10].Value = model.CommType;
            parameters[11].Value = model.Channel;
            parameters[12].Value = model.Address;
            parameters[13].Value = model.ReaderType;
            parameters[14].Value = model.AutoSend;
            DbHelperMSSQL.RunProcedure("Pub_CardReader_ADD", parameters, out _outResult);
            // The method returns the generated key from the output parameter rather than the count
            // in _outResult, narrowed from BigInt to int.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Pub_CardReader model)
        {
            int _outResult = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@CenterCharge", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@CardReaderNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@PCNo", SqlDbType.VarChar,20),
					new SqlParameter("@CommType", SqlDbType.SmallInt,2),
					new SqlParameter("@Channel", SqlDbType.VarChar,16),
					new SqlParameter("@Address", SqlDbType.VarChar,16),
					new SqlParameter("@ReaderType", SqlDbType.SmallInt,2),
					new SqlParameter("@AutoSend", SqlDbType.Bit,1)};
            // Unlike Add, AutoID is an input here and selects the row to update.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.CenterCharge;
            parameters[2].Value = model.Remark;
            parameters[3].Value = model.COperID;
            parameters[4].Value = model.CDateTime;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;
            parameters[7].Value = model.CardReaderNo;
            parameters[8].Value = model.DeviceID;
            parameters[9].Value = model.PCNo;
            parameters[10].Value = model.CommType;
            parameters[11].Value = model.Channel;
            parameters[12].Value = model.Address;
            parameters[13].Value = model.ReaderType;
            parameters[14].Value = model.AutoSend;
            DbHelperMSSQL.RunProcedure("Pub_CardReader_Update", parameters, out _outResult);
            // Success is judged only by the count RunProcedure returns through _outResult, so zero
            // means no row matched the AutoID.
            if (_outResult > 0)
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

            // The statement removes every row with this reader number, and the method returns true
            // when at least one row was deleted.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Pub_CardReader ");
            strSql.Append(" where CardReaderNo=@CardReaderNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@CardReaderNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = CardReaderNo;

            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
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
        /// Deleting by key goes through a stored procedure, and the method returns true only when
        /// the count it reports is positive.
        /// </summary>
        public bool Delete(long AutoID)
        {
            int _outResult = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = AutoID;

            DbHelperMSSQL.RunProcedure("Pub_CardReader_Delete", parameters, out _outResult);
            if (_outResult > 0)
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
        public PELVOTO.Entity.Pub_CardReader GetModel(long AutoID)
        {

           
            SqlParameter[] parameters = new SqlParameter[1];


            parameters[0] = new SqlParameter("@AutoID", System.Data.SqlDbType.BigInt);

            parameters[0].Value = AutoID;



            // Only the first row is read, and null comes back when the procedure returns nothing;
            // the using block disposes the reader on every path.
            using (IDataReader Reader = DbHelperMSSQL.RunProcedure("Pub_CardReader_GetModel", parameters))
                {
                    if (Reader.Read())
                    {
                        return new PELVOTO.Entity.Pub_CardReader(Reader);
                    }
                    return null;
                }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Pub_CardReader GetModel(string CardReaderNo)
        {

            StringBuilder strSql = new StringBuilder();
            // The column list is explicit and leaves out AutoID, so the reader handed to the
            // entity has no key column, unlike the procedure-based GetModel.
            strSql.Append("select CardReaderNo, DeviceID, PCNo, CommType, Channel, Address, ReaderType, AutoSend, CenterCharge, Remark, COperID, CDateTime, LMOperID, LMDateTime  ");
            strSql.Append("  from Pub_CardReader ");
            strSql.Append(" where CardReaderNo=@CardReaderNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@CardReaderNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = CardReaderNo;

            using (IDataReader Reader = DbHelperMSSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                // Only the first matching row is turned into an entity, and null means no row had
                // this reader number.
                if (Reader.Read())
                {
                    return new PELVOTO.Entity.Pub_CardReader(Reader);
                }
                return null;
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Pub_CardReader> GetList()
        {

            // The array is empty because Pub_CardReader_GetList is called without any parameters.
            SqlParameter[] parameters = new SqlParameter[0];
          
            IList<PELVOTO.Entity.Pub_CardReader> list = new List<PELVOTO.Entity.Pub_CardReader>();

            using (IDataReader Reader = DbHelperMSSQL.RunProcedure("Pub_CardReader_GetList", parameters))
            {
                // Each row becomes an entity in the order the reader yields them, so an empty
                // result gives an empty list rather than null.
                while (Reader.Read())
                {
                    list.Add(new PELVOTO.Entity.Pub_CardReader(Reader));
                }
            }
            return list;
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary> 
        public IList<PELVOTO.Entity.Pub_CardReader> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {

            // A blank filter is replaced with an always-true condition so that Pageation always
            // receives a where clause; a filter from the caller is expected to carry its own
            // "where" keyword in the same way.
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
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The table, selected columns and key column are fixed, so this call always pages the
            // whole Pub_CardReader table over all its columns, keyed on AutoID.
            parameters[3].Value = "Pub_CardReader";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            // The resulting DataSet is expected to hold the page rows in its first table and the
            // total row count in the first cell of its second table.
            DataSet Ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Pub_CardReader> list = new List<PELVOTO.Entity.Pub_CardReader>();
            if (Ds != null)
            {
                if (Ds.Tables[0] != null)
                {
                    // The entity's static GetList converts the DataTable into entities; if that
                    // table is missing, the list stays empty.
                    list = PELVOTO.Entity.Pub_CardReader.GetList(Ds.Tables[0]);
                }
                // RecordCount is overwritten only when a DataSet came back; otherwise the caller's
                // value is left as it was and the returned list is empty.
                RecordCount = Convert.ToInt32(Ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        #endregion  Method
    }
}
