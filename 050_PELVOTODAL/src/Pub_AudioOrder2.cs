/*
 * Maps Pub_AudioOrder2 entities to and from SQL Server through stored procedures called with
 * DbHelperMSSQL.RunProcedure. Add and Update send the same 35-entry parameter array. The only
 * difference is the last slot, @AutoId: in Add it is an output that returns the new key, and in
 * Update it is an input that selects the row to change. Delete and GetModel take only that key,
 * and GetList turns every returned row into an entity. The paged GetList hands table, key and
 * filter text to the shared Pageation procedure and reads the total count from its second result
 * table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using PELVOTO.Interface;
using TordeNia.CardSystem.Function;
namespace PELVOTO.DAL
{
	/// <summary>
	/// 数据访问类:Pub_AudioOrder2
	/// </summary>
	public class Pub_AudioOrder2:IPub_AudioOrder2
	{

#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists()
		{
            return false;
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(PELVOTO.Entity.Pub_AudioOrder2 model)
		{
            int OpResult = 0;
			// Each parameter is filled by its array index below, so this order must match those
			// indices and the procedure's parameter list; inserting an entry here shifts every
			// later index.
			SqlParameter[] parameters = {
					new SqlParameter("@AudioNo", SqlDbType.VarChar,30),
					new SqlParameter("@ApplyDate", SqlDbType.SmallDateTime),
					new SqlParameter("@UsefulDate", SqlDbType.DateTime),
					new SqlParameter("@InvaliDate", SqlDbType.DateTime),
					new SqlParameter("@ApplyComp", SqlDbType.VarChar,100),
					new SqlParameter("@ApplyPerson", SqlDbType.VarChar,20),
					new SqlParameter("@Telphone", SqlDbType.VarChar,40),
					new SqlParameter("@ApplyCausation", SqlDbType.VarChar,100),
					new SqlParameter("@CertificateType", SqlDbType.VarChar,20),
					new SqlParameter("@CertificateNo", SqlDbType.VarChar,40),
					new SqlParameter("@PlateNo", SqlDbType.NVarChar,10),
					new SqlParameter("@CardId", SqlDbType.VarChar,20),
					new SqlParameter("@LinkType", SqlDbType.SmallInt,2),
					new SqlParameter("@CheckPressNo", SqlDbType.VarChar,30),
					new SqlParameter("@CheckPass", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@InCheckCode", SqlDbType.SmallInt,2),
					new SqlParameter("@InCheckRemark", SqlDbType.NVarChar,500),
					new SqlParameter("@OutCheckCode", SqlDbType.SmallInt,2),
					new SqlParameter("@OutCheckRemark", SqlDbType.NVarChar,500),
					new SqlParameter("@InControlNo", SqlDbType.NVarChar,50),
					new SqlParameter("@InDateTime", SqlDbType.DateTime),
					new SqlParameter("@OutControlNo", SqlDbType.NVarChar,50),
					new SqlParameter("@OutDateTime", SqlDbType.DateTime),
					new SqlParameter("@InOperName", SqlDbType.NVarChar,50),
					new SqlParameter("@OutOperName", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderClose", SqlDbType.Bit,1),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@Driver", SqlDbType.VarChar,50),
					new SqlParameter("@Destination", SqlDbType.VarChar,200),
					new SqlParameter("@SendHRSms", SqlDbType.Bit,1),
					new SqlParameter("@AutoId", SqlDbType.Int,4)};
			parameters[0].Value = model.AudioNo;
			parameters[1].Value = model.ApplyDate;
			parameters[2].Value = model.UsefulDate;
			parameters[3].Value = model.InvaliDate;
			parameters[4].Value = model.ApplyComp;
			parameters[5].Value = model.ApplyPerson;
			parameters[6].Value = model.Telphone;
			parameters[7].Value = model.ApplyCausation;
			parameters[8].Value = model.CertificateType;
			parameters[9].Value = model.CertificateNo;
			parameters[10].Value = model.PlateNo;
			parameters[11].Value = model.CardId;
			parameters[12].Value = model.LinkType;
			parameters[13].Value = model.CheckPressNo;
			parameters[14].Value = model.CheckPass;
			parameters[15].Value = model.Remark;
			parameters[16].Value = model.InCheckCode;
			parameters[17].Value = model.InCheckRemark;
			parameters[18].Value = model.OutCheckCode;
			parameters[19].Value = model.OutCheckRemark;
			parameters[20].Value = model.InControlNo;
			parameters[21].Value = model.InDateTime;
			parameters[22].Value = model.OutControlNo;
			parameters[23].Value = model.OutDateTime;
			parameters[24].Value = model.InOperName;
			parameters[25].Value = model.OutOperName;
			parameters[26].Value = model.OrderClose;
			parameters[27].Value = model.COperID;
			parameters[28].Value = model.CDateTime;
			parameters[29].Value = model.LMOperID;
			parameters[30].Value = model.LMDateTime;
			parameters[31].Value = model.Driver;
			parameters[32].Value = model.Destination;
			parameters[33].Value = model.SendHRSms;
			// @AutoId gets no input value; as an output it carries back the key that
			// Pub_AudioOrder2_ADD assigns to the inserted row.
			parameters[34].Direction = ParameterDirection.Output;
			DbHelperMSSQL.RunProcedure("Pub_AudioOrder2_ADD", parameters, ref OpResult);
			// The key is read from the output parameter only after the call has run, through its
			// string form; an output of 1024, for example, returns 1024.
			return Convert.ToInt32(parameters[34].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Pub_AudioOrder2 model)
		{
            int rowsAffected = 0;
			// Same 35 parameters in the same order as Add, so both procedures receive one shape;
			// here index 34 is an input naming the row to change.
			SqlParameter[] parameters = {
					new SqlParameter("@AudioNo", SqlDbType.VarChar,30),
					new SqlParameter("@ApplyDate", SqlDbType.SmallDateTime),
					new SqlParameter("@UsefulDate", SqlDbType.DateTime),
					new SqlParameter("@InvaliDate", SqlDbType.DateTime),
					new SqlParameter("@ApplyComp", SqlDbType.VarChar,100),
					new SqlParameter("@ApplyPerson", SqlDbType.VarChar,20),
					new SqlParameter("@Telphone", SqlDbType.VarChar,40),
					new SqlParameter("@ApplyCausation", SqlDbType.VarChar,100),
					new SqlParameter("@CertificateType", SqlDbType.VarChar,20),
					new SqlParameter("@CertificateNo", SqlDbType.VarChar,40),
					new SqlParameter("@PlateNo", SqlDbType.NVarChar,10),
					new SqlParameter("@CardId", SqlDbType.VarChar,20),
					new SqlParameter("@LinkType", SqlDbType.SmallInt,2),
					new SqlParameter("@CheckPressNo", SqlDbType.VarChar,30),
					new SqlParameter("@CheckPass", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@InCheckCode", SqlDbType.SmallInt,2),
					new SqlParameter("@InCheckRemark", SqlDbType.NVarChar,500),
					new SqlParameter("@OutCheckCode", SqlDbType.SmallInt,2),
					new SqlParameter("@OutCheckRemark", SqlDbType.NVarChar,500),
					new SqlParameter("@InControlNo", SqlDbType.NVarChar,50),
					new SqlParameter("@InDateTime", SqlDbType.DateTime),
					new SqlParameter("@OutControlNo", SqlDbType.NVarChar,50),
					new SqlParameter("@OutDateTime", SqlDbType.DateTime),
					new SqlParameter("@InOperName", SqlDbType.NVarChar,50),
					new SqlParameter("@OutOperName", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderClose", SqlDbType.Bit,1),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@Driver", SqlDbType.VarChar,50),
					new SqlParameter("@Destination", SqlDbType.VarChar,200),
					new SqlParameter("@SendHRSms", SqlDbType.Bit,1),
					new SqlParameter("@AutoId", SqlDbType.Int,4)};
			parameters[0].Value = model.AudioNo;
			parameters[1].Value = model.ApplyDate;
			parameters[2].Value = model.UsefulDate;
			parameters[3].Value = model.InvaliDate;
			parameters[4].Value = model.ApplyComp;
			parameters[5].Value = model.ApplyPerson;
			parameters[6].Value = model.Telphone;
			parameters[7].Value = model.ApplyCausation;
			parameters[8].Value = model.CertificateType;
			parameters[9].Value = model.CertificateNo;
			parameters[10].Value = model.PlateNo;
			parameters[11].Value = model.CardId;
			parameters[12].Value = model.LinkType;
			parameters[13].Value = model.CheckPressNo;
			parameters[14].Value = model.CheckPass;
			parameters[15].Value = model.Remark;
			parameters[16].Value = model.InCheckCode;
			parameters[17].Value = model.InCheckRemark;
			parameters[18].Value = model.OutCheckCode;
			parameters[19].Value = model.OutCheckRemark;
			parameters[20].Value = model.InControlNo;
			parameters[21].Value = model.InDateTime;
			parameters[22].Value = model.OutControlNo;
			parameters[23].Value = model.OutDateTime;
			parameters[24].Value = model.InOperName;
			parameters[25].Value = model.OutOperName;
			parameters[26].Value = model.OrderClose;
			parameters[27].Value = model.COperID;
			parameters[28].Value = model.CDateTime;
			parameters[29].Value = model.LMOperID;
			parameters[30].Value = model.LMDateTime;
			parameters[31].Value = model.Driver;
			parameters[32].Value = model.Destination;
			parameters[33].Value = model.SendHRSms;
			parameters[34].Value = model.AutoId;
			DbHelperMSSQL.RunProcedure("Pub_AudioOrder2_Update", parameters, ref rowsAffected);
			// True only when the helper reports a positive affected-row count; an AutoId that
			// matches no row gives 0 and so false.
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
		/// 删除一条数据
		/// </summary>
		public bool Delete(int AutoId)
		{
            int rowsAffected = 0;
			SqlParameter[] parameters = {					
					new SqlParameter("@AutoId", SqlDbType.Int,4)			};
			parameters[0].Value = AutoId;
			// Delete reports success the same way as Update, so deleting the same AutoId twice
			// gives true and then false if the second call affects no row.
			DbHelperMSSQL.RunProcedure("Pub_AudioOrder2_Delete", parameters, ref rowsAffected);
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
		/// 得到一个对象实体
		/// </summary>
		public PELVOTO.Entity.Pub_AudioOrder2 GetModel(int AutoId)
		{
			
			SqlParameter[] parameters = {					
					new SqlParameter("@AutoId", SqlDbType.Int,4)			};
			parameters[0].Value = AutoId;
           // The using block disposes the reader even when returning from inside it; only the
           // first row is mapped, and null is returned when the procedure yields no rows.
           using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Pub_AudioOrder2_GetModel", parameters)) 
            { 
               if (dataReader.Read()) 
               { 
                  return new PELVOTO.Entity.Pub_AudioOrder2(dataReader); 
               }
			}
			return null;
		}


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Pub_AudioOrder2> GetList()
		{
            SqlParameter[] parameters = new SqlParameter[] { };
            IList<PELVOTO.Entity.Pub_AudioOrder2> mList = new List<PELVOTO.Entity.Pub_AudioOrder2>();
            // Builds one entity per row in the order the reader yields them; an empty result gives
            // an empty list, never null.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Pub_AudioOrder2_GetList", parameters)) 
            { 
               while(dataReader.Read()) 
               {
                  mList.Add(new PELVOTO.Entity.Pub_AudioOrder2(dataReader)); 
               }
			}
			return mList;
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public IList<PELVOTO.Entity.Pub_AudioOrder2> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			// The filter is passed whole as @Condition, and the blank-input default is itself a
			// where clause, so callers include the where keyword too, e.g. " where CheckPass=1 ".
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
			// Table name, selected columns and key column are fixed; only page size, page index,
			// filter and ordering come from the caller.
			parameters[3].Value = "Pub_AudioOrder2";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "AutoId";
			
      // The DataSet is expected to hold the page rows in its first table and the total count in
      // its second.
      DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
          IList<PELVOTO.Entity.Pub_AudioOrder2> mList = new List<PELVOTO.Entity.Pub_AudioOrder2>();

			// With no DataSet, the method returns an empty list and leaves RecordCount at the
			// value the caller passed in.
			if (ds != null)
			{
               if (ds.Tables[0] != null)
				{
					mList = PELVOTO.Entity.Pub_AudioOrder2.GetList(ds.Tables[0]);
				}
				// The total is taken from the first cell of the second table, so that result set
				// must be present even when the page itself is empty.
				RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
			}
			return mList;
		}

		#endregion  BasicMethod
	}
}
