/*
 * Reads and writes parking entry records in SQL Server through the DbHelperMSSQL helper, keeping
 * no state between calls. Writes go through stored procedures built from typed SqlParameter
 * arrays. Add reports the new key through an output parameter, while Update and the deletes report
 * success from the out value RunProcedure returns. Single-record and full-list reads walk an
 * IDataReader and build one entity per row. The four paged queries share one pattern: they call
 * the Pageation procedure with a table or view name, a key column and a caller-built condition,
 * then read the page rows from the first result table and the total count from the second.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using TordeNia.CardSystem.Function;
using PELVOTO.Entity;
using PELVOTO.Interface;
using System.Data.SqlClient;

namespace PELVOTO.DAL
{
	/// <summary>
	/// 数据访问类:入场记录
	/// </summary>
	public class Park_InData:IPark_InData
	{
		public Park_InData()
		{}



        /// <summary>
        /// The parameterless overload does no lookup and always returns false.
        /// </summary>
        public bool Exists()
        {
            return false;
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string plateNo)
        {
            // Counts rows whose LicensePlate equals plateNo. The plate is bound as a VarChar(20)
            // parameter rather than spliced into the text, and DbHelperMSSQL.Exists decides what
            // count means true.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Park_InData");
            strSql.Append(" where ");
            strSql.Append(" (LicensePlate = @plateNo )");
            SqlParameter[] parameters = {
					new SqlParameter("@plateNo", SqlDbType.VarChar,20)};
            parameters[0].Value = plateNo;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public Int64 Add(PELVOTO.Entity.Park_InData model)
		{
            // result receives RunProcedure's out value but is never read here; the returned id
            // comes only from the output parameter.
            int result = 0;
            // Values are assigned by array position below, so the order of this list must stay in
            // step with those assignments; inserting a parameter in the middle shifts every later
            // index.
            SqlParameter[] parameters = {
					new SqlParameter("@CardInID", SqlDbType.BigInt,8),
					new SqlParameter("@Charge", SqlDbType.Decimal,9),
					new SqlParameter("@CounterAct", SqlDbType.Decimal,9),
					new SqlParameter("@Amount", SqlDbType.Decimal,9),
					new SqlParameter("@Remark", SqlDbType.VarChar,100),
					new SqlParameter("@CurChargeSeqNo", SqlDbType.SmallInt,2),
					new SqlParameter("@Confirmed", SqlDbType.Bit,1),
					new SqlParameter("@CarType", SqlDbType.SmallInt,2),
					new SqlParameter("@Checked", SqlDbType.Bit,1),
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@HasEdit", SqlDbType.Bit,1),
					new SqlParameter("@HwPlate", SqlDbType.VarChar,50),
					new SqlParameter("@CarPlace", SqlDbType.VarChar,200),
					new SqlParameter("@HasSend", SqlDbType.Bit,1),
					new SqlParameter("@CustomerCode", SqlDbType.VarChar,50),
					new SqlParameter("@CardMaterial", SqlDbType.SmallInt,2),
					new SqlParameter("@LicensePlate", SqlDbType.VarChar,50),
					new SqlParameter("@InDateTime", SqlDbType.DateTime),
					new SqlParameter("@AreaID", SqlDbType.SmallInt,2), 
					new SqlParameter("@ParkTime", SqlDbType.BigInt,8),
					new SqlParameter("@PresentTime", SqlDbType.BigInt,8),
					new SqlParameter("@TariffID", SqlDbType.SmallInt,2)};
            // CardInID is marked Output and left without a value, so the procedure supplies the
            // new key; it is read back after the call.
            parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.Charge;
			parameters[2].Value = model.CounterAct;
			parameters[3].Value = model.Amount;
			parameters[4].Value = model.Remark;
			parameters[5].Value = model.CurChargeSeqNo;
			parameters[6].Value = model.Confirmed;
			parameters[7].Value = model.CarType;
			parameters[8].Value = model.Checked;
			parameters[9].Value = model.CardNo;
			parameters[10].Value = model.HasEdit;
			parameters[11].Value = model.HwPlate;
			parameters[12].Value = model.CarPlace;
			parameters[13].Value = model.HasSend;
			parameters[14].Value = model.CustomerCode;
			parameters[15].Value = model.CardMaterial;
			parameters[16].Value = model.LicensePlate;
			parameters[17].Value = model.InDateTime;
			parameters[18].Value = model.AreaID;
			parameters[19].Value = model.ParkTime;
			parameters[20].Value = model.PresentTime;
			parameters[21].Value = model.TariffID;

            DbHelperMSSQL.RunProcedure("Park_InData_ADD", parameters, out result);
            // The output value is read only after RunProcedure returns, converted through its
            // string form to Int32 and widened to the Int64 return type.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_InData model)
		{
            // Same 22 parameters as Add, in the same order. Here CardInID is an input value that
            // names the row to change rather than an output.
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@CardInID", SqlDbType.BigInt,8),
					new SqlParameter("@Charge", SqlDbType.Decimal,9),
					new SqlParameter("@CounterAct", SqlDbType.Decimal,9),
					new SqlParameter("@Amount", SqlDbType.Decimal,9),
					new SqlParameter("@Remark", SqlDbType.VarChar,100),
					new SqlParameter("@CurChargeSeqNo", SqlDbType.SmallInt,2),
					new SqlParameter("@Confirmed", SqlDbType.Bit,1),
					new SqlParameter("@CarType", SqlDbType.SmallInt,2),
					new SqlParameter("@Checked", SqlDbType.Bit,1),
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@HasEdit", SqlDbType.Bit,1),
					new SqlParameter("@HwPlate", SqlDbType.VarChar,50),
					new SqlParameter("@CarPlace", SqlDbType.VarChar,200),
					new SqlParameter("@HasSend", SqlDbType.Bit,1),
					new SqlParameter("@CustomerCode", SqlDbType.VarChar,50),
					new SqlParameter("@CardMaterial", SqlDbType.SmallInt,2),
					new SqlParameter("@LicensePlate", SqlDbType.VarChar,50),
					new SqlParameter("@InDateTime", SqlDbType.DateTime),
					new SqlParameter("@AreaID", SqlDbType.SmallInt,2), 
					new SqlParameter("@ParkTime", SqlDbType.BigInt,8),
					new SqlParameter("@PresentTime", SqlDbType.BigInt,8),
					new SqlParameter("@TariffID", SqlDbType.SmallInt,2)};
			parameters[0].Value = model.CardInID;
			parameters[1].Value = model.Charge;
			parameters[2].Value = model.CounterAct;
			parameters[3].Value = model.Amount;
			parameters[4].Value = model.Remark;
			parameters[5].Value = model.CurChargeSeqNo;
			parameters[6].Value = model.Confirmed;
			parameters[7].Value = model.CarType;
			parameters[8].Value = model.Checked;
			parameters[9].Value = model.CardNo;
			parameters[10].Value = model.HasEdit;
			parameters[11].Value = model.HwPlate;
			parameters[12].Value = model.CarPlace;
			parameters[13].Value = model.HasSend;
			parameters[14].Value = model.CustomerCode;
			parameters[15].Value = model.CardMaterial;
			parameters[16].Value = model.LicensePlate;
			parameters[17].Value = model.InDateTime;
			parameters[18].Value = model.AreaID;
			parameters[19].Value = model.ParkTime;
			parameters[20].Value = model.PresentTime;
			parameters[21].Value = model.TariffID;

            DbHelperMSSQL.RunProcedure("Park_InData_Update", parameters, out result);
            // Success means RunProcedure reported a positive out value; zero or a negative value
            // gives false.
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
		public bool Delete(long CardInID)
		{
			
            // Deletes a single entry by its CardInID and returns true only when RunProcedure's out
            // value is positive.
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@CardInID", SqlDbType.BigInt)			};
			parameters[0].Value = CardInID;

            DbHelperMSSQL.RunProcedure("Park_InData_Delete", parameters, out result);
            return result > 0;
		}


	    /// <summary>
	    /// Hands autoId and operId to a procedure named for deleting a detail row and keeping a
	    /// backup of it; true only when the reported out value is positive.
	    /// </summary>
	    public bool DeleteAndBackupDetail(long autoId, int operId)
	    {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@autoId", SqlDbType.BigInt),
					new SqlParameter("@operId", SqlDbType.Int)
			        };
            parameters[0].Value = autoId;
            parameters[1].Value = operId;

            DbHelperMSSQL.RunProcedure("Park_InDataDetail_DeleteAndBackup", parameters, out result);
            return result > 0;
	    }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PELVOTO.Entity.Park_InData GetModel(string CardNo)
		{
			
            // Looks the record up by card number. Only the first row the procedure returns is
            // used, and null means no match. The using block disposes the reader on every path.
            SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = CardNo;


            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Park_InData_GetModel", parameters))
            {
                if (dataReader.Read())
                {

                    return new PELVOTO.Entity.Park_InData(dataReader);
                }
                else
                {
                    return null;
                }
            }
		}
        /// <summary>
        /// 得到对象实体列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_InData> GetList()
        {

            // The procedure takes no arguments, so an empty parameter array is passed. Each row
            // read becomes one entity, so an empty result gives an empty list rather than null.
            SqlParameter[] parameters = {
			    };
            IList<PELVOTO.Entity.Park_InData> model = new List<PELVOTO.Entity.Park_InData>();

            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Park_InData_GetList", parameters))
            {
                while (dataReader.Read())
                {
                    model.Add(new PELVOTO.Entity.Park_InData(dataReader));
                }
            }
            return model;
        }


        /// <summary>
        /// The caller's where text, including its leading "where" keyword, is passed to Pageation
        /// as the condition. A blank or null value is replaced by an always-true condition so that
        /// every row is paged.
        /// </summary>
        public IList<PELVOTO.Entity.Park_InData> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            if (string.IsNullOrWhiteSpace(where))
            {
                where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
			    new SqlParameter("@PageSize", SqlDbType.Int, 4),
				new SqlParameter("@PageIndex", SqlDbType.Int, 4) ,
				new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
				new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
				new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
				new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
				new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
			    };
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = where;
            // These fixed values pick the table, all columns, and CardInID as the key column the
            // paging procedure works from.
            parameters[3].Value = "Park_InData";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            parameters[6].Value = "CardInID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Park_InData> pisc = new List<PELVOTO.Entity.Park_InData>();


            // If no DataSet comes back, an empty list is returned and recordCount keeps whatever
            // value the caller passed in.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    pisc = PELVOTO.Entity.Park_InData.GetList(ds.Tables[0]);
                }
                // The total row count is taken from the first cell of the second result table,
                // converted through its string form to Int32.
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return pisc;
        }

        /// <summary>
        /// Same paging pattern as GetList, but it reads detail rows from the
        /// vw_Park_InDataDetail_ext view, still keyed on CardInID, and maps them to
        /// Park_InDataDetail entities.
        /// </summary>
        public IList<PELVOTO.Entity.Park_InDataDetail> GetDetailList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            if (string.IsNullOrWhiteSpace(where))
            {
                where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
			    new SqlParameter("@PageSize", SqlDbType.Int, 4),
				new SqlParameter("@PageIndex", SqlDbType.Int, 4) ,
				new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
				new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
				new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
				new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
				new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
			    };
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = where;
            parameters[3].Value = "vw_Park_InDataDetail_ext";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            parameters[6].Value = "CardInID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Park_InDataDetail> pisc = new List<PELVOTO.Entity.Park_InDataDetail>();


            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    pisc = PELVOTO.Entity.Park_InDataDetail.GetList(ds.Tables[0]);
                }
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return pisc;
        }

        /// <summary>
        /// Same paging pattern over the VW_Park_InDataAll view, keyed on AutoID rather than
        /// CardInID, with each row mapped through VW_Park_InDataList.GetList.
        /// </summary>
        public IList<VW_Park_InDataList> GetListVM(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
			    new SqlParameter("@PageSize", SqlDbType.Int, 4),
				new SqlParameter("@PageIndex", SqlDbType.Int, 4) ,
				new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
				new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
				new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
				new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
				new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
			    };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "VW_Park_InDataAll";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<VW_Park_InDataList> pisc = new List<VW_Park_InDataList>();


            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    pisc = VW_Park_InDataList.GetList(ds.Tables[0]);
                }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return pisc;
        }

        /// <summary>
        /// Same paging pattern over the VW_Park_IOMonitor view, keyed on AutoID. A null result
        /// leaves RecordCount unchanged and returns an empty list.
        /// </summary>
        public IList<VW_Park_IOMonitor> GetListForIoMonitor(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
			    new SqlParameter("@PageSize", SqlDbType.Int, 4),
				new SqlParameter("@PageIndex", SqlDbType.Int, 4) ,
				new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
				new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
				new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
				new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
				new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
			    };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "VW_Park_IOMonitor";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<VW_Park_IOMonitor> pisc = new List<VW_Park_IOMonitor>();


            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    pisc = VW_Park_IOMonitor.GetList(ds.Tables[0]);
                }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return pisc;
        }

	}
}
