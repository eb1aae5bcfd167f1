/*
 * Reads and writes parking card records between the Park_CardInfo entity and SQL Server,
 * implementing IPark_CardInfo. Inserts, updates, deletes and single-record reads go through stored
 * procedures via DbHelperMSSQL. Duplicate checks and the tariff update use inline parameterised
 * SQL. Add and Update share one 40-entry parameter layout, so array positions, procedure parameter
 * names and model properties must stay aligned. Reads hand each data reader row, or the paged
 * DataTable, to the entity to fill itself. The class holds no state, and each method builds its
 * own parameters, so calls can come in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using PELVOTO.Entity;

namespace PELVOTO.DAL{
	///<summary>
    ///数据访问类:Park_CardInfo
    ///</summary>
    public class Park_CardInfo:IPark_CardInfo
    {

        /// <summary>
        /// Checks whether a card number is already taken; AutoID is the record to ignore, so an
        /// existing card being edited is not counted as its own duplicate.
        /// </summary>
        public bool Exists(string CardNo, int AutoID)
        {
            // Builds a count query; the result is true when at least one matching row remains
            // after the optional exclusion.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Park_CardInfo");
            strSql.Append(" where ");
            strSql.Append(" (CardNo = @CardNo  )");
            // Only a positive AutoID adds the exclusion, so 0 (a new card) checks every row. For
            // example, Exists("A100", 5) counts rows with CardNo A100 other than row 5.
            if (AutoID > 0)
            {
                // AutoID is an int, so it is appended as digits rather than bound as a parameter.
                strSql.Append(" and AutoID<>" + AutoID.ToString());
            }
            SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = CardNo;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Returns true when the plate belongs to a card of type 26 whose expiry date is still in
        /// the future.
        /// </summary>
        public bool Exists(string licensePlate)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select 1 from park_cardInfo a");
            // The plate is stored on Park_CarInfo, so the card is reached through the shared
            // CardNo; a card with several cars matches on any of their plates.
            strSql.Append(" inner join Park_CarInfo b on b.CardNo=a.CardNo ");
            // getdate() is the database server's clock, so "not yet expired" is judged by server
            // time rather than the caller's.
            strSql.Append(" where a.ParkCardTypeID=26 and a.ExpiryDate>getdate() and	b.LicensePlateNo= @LicensePlateNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@LicensePlateNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = licensePlate;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PELVOTO.Entity.Park_CardInfo model)
        {
            // Passed as the out argument to RunProcedure, but the returned id is read from the
            // @AutoID output parameter instead.
            int AutoID = 0;
            // Order matters: each index below is filled from the model by position, so inserting
            // or removing a parameter means shifting every later assignment. The layout must also
            // match Park_CardInfo_ADD.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)
					,new SqlParameter("@CardGrade", SqlDbType.SmallInt,2)
					,new SqlParameter("@Reserved", SqlDbType.Bit,1)
					,new SqlParameter("@ParkingArea", SqlDbType.VarChar,20)
					,new SqlParameter("@AreaTimeRatio", SqlDbType.Decimal,9)
					,new SqlParameter("@TimeGroupID", SqlDbType.TinyInt,1)
					,new SqlParameter("@GrantID", SqlDbType.Int,4)
					,new SqlParameter("@IfOwe", SqlDbType.Bit,1)
					,new SqlParameter("@Photo", SqlDbType.VarChar,100)
					,new SqlParameter("@ColorID", SqlDbType.Int,4)
					,new SqlParameter("@ModelID", SqlDbType.Int,4)
					,new SqlParameter("@CardNo", SqlDbType.VarChar,20)
					,new SqlParameter("@BrandID", SqlDbType.Int,4)
					,new SqlParameter("@ExpiryDate", SqlDbType.DateTime)
					,new SqlParameter("@AreaTime", SqlDbType.Int,4)
					,new SqlParameter("@MonthTariff", SqlDbType.SmallInt,2)
					,new SqlParameter("@HasPsw", SqlDbType.Bit,1)
					,new SqlParameter("@Psw", SqlDbType.VarChar,6)
					,new SqlParameter("@SuspendDateTime", SqlDbType.DateTime)
					,new SqlParameter("@AllGrant", SqlDbType.Bit,1)
					,new SqlParameter("@HasBasement", SqlDbType.Bit,1)
					,new SqlParameter("@BasementExpiry", SqlDbType.DateTime)
					,new SqlParameter("@ParkCardTypeID", SqlDbType.SmallInt,2)
					,new SqlParameter("@RelateCardNo", SqlDbType.VarChar,20)
					,new SqlParameter("@SumFree", SqlDbType.Int,4)
					,new SqlParameter("@CurFree", SqlDbType.Int,4)
					,new SqlParameter("@ClearDateTime", SqlDbType.DateTime)
					,new SqlParameter("@TimeLtdCarTypeID", SqlDbType.Int,4)
					,new SqlParameter("@ParkCardStatusID", SqlDbType.SmallInt,2)
					,new SqlParameter("@CardGroupType", SqlDbType.SmallInt,2)
					,new SqlParameter("@CardGroupName", SqlDbType.VarChar,20)
					,new SqlParameter("@UserGroupID", SqlDbType.SmallInt,2)
					,new SqlParameter("@IsMasterCard", SqlDbType.Bit,1)
					,new SqlParameter("@AlleyWays", SqlDbType.VarChar,256)
					,new SqlParameter("@StoredLtdCarTypeID", SqlDbType.Int,4)
					,new SqlParameter("@DiscountSetAutoID", SqlDbType.SmallInt)
					,new SqlParameter("@UseReserved", SqlDbType.Bit,1)
					,new SqlParameter("@ParkLotName", SqlDbType.VarChar,20)
					,new SqlParameter("@StoredCardMaxDeductionAmount", SqlDbType.Decimal,9)
					,new SqlParameter("@GrantIdCombination", SqlDbType.VarChar,100)};
            // The procedure generates the new key and returns it through @AutoID, so no input
            // value is assigned at index 0.
            parameters[0].Direction = ParameterDirection.Output;

            // Indices 1 to 39 follow the declaration order above exactly; the same mapping is
            // repeated in Update.
            parameters[1].Value = model.CardGrade;
            parameters[2].Value = model.Reserved;
            parameters[3].Value = model.ParkingArea;
            parameters[4].Value = model.AreaTimeRatio;
            parameters[5].Value = model.TimeGroupID;
            parameters[6].Value = model.GrantID;
            parameters[7].Value = model.IfOwe;
            parameters[8].Value = model.Photo;
            parameters[9].Value = model.ColorID;
            parameters[10].Value = model.ModelID;
            parameters[11].Value = model.CardNo;
            parameters[12].Value = model.BrandID;
            parameters[13].Value = model.ExpiryDate;
            parameters[14].Value = model.AreaTime;
            parameters[15].Value = model.MonthTariff;
            parameters[16].Value = model.HasPsw;
            parameters[17].Value = model.Psw;
            parameters[18].Value = model.SuspendDateTime;
            parameters[19].Value = model.AllGrant;
            parameters[20].Value = model.HasBasement;
            parameters[21].Value = model.BasementExpiry;
            parameters[22].Value = model.ParkCardTypeID;
            parameters[23].Value = model.RelateCardNo;
            parameters[24].Value = model.SumFree;
            parameters[25].Value = model.CurFree;
            parameters[26].Value = model.ClearDateTime;
            parameters[27].Value = model.TimeLtdCarTypeID;
            parameters[28].Value = model.ParkCardStatusID;
            parameters[29].Value = model.CardGroupType;
            parameters[30].Value = model.CardGroupName;
            parameters[31].Value = model.UserGroupID;
            parameters[32].Value = model.IsMasterCard;
            parameters[33].Value = model.AlleyWays;
            parameters[34].Value = model.StoredLtdCarTypeID;
            parameters[35].Value = model.DiscountSetAutoID;
            parameters[36].Value = model.UseReserved;
            parameters[37].Value = model.ParkLotName;
            parameters[38].Value = model.StoredCardMaxDeductionAmount;
            parameters[39].Value = model.GrantIdCombination;
            // Any database error is rethrown unchanged with its original stack, so callers see the
            // failure and no id is returned.
            try
            {
                DbHelperMSSQL.RunProcedure("Park_CardInfo_ADD", parameters, out AutoID);
            }
            catch (Exception ex)
            {
                string s = ex.Message;
                throw;
            }
            // The new record's key, read back from the output parameter after the procedure has
            // run.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Park_CardInfo model)
        {
            // Set by RunProcedure; the method reports success only when this value is positive.
            int Result;
            // Same layout as Add, except that @AutoID is an input here identifying the row to
            // change.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)
					,new SqlParameter("@CardGrade", SqlDbType.SmallInt,2)
					,new SqlParameter("@Reserved", SqlDbType.Bit,1)
					,new SqlParameter("@ParkingArea", SqlDbType.VarChar,20)
					,new SqlParameter("@AreaTimeRatio", SqlDbType.Decimal,9)
					,new SqlParameter("@TimeGroupID", SqlDbType.TinyInt,1)
					,new SqlParameter("@GrantID", SqlDbType.Int,4)
					,new SqlParameter("@IfOwe", SqlDbType.Bit,1)
					,new SqlParameter("@Photo", SqlDbType.VarChar,100)
					,new SqlParameter("@ColorID", SqlDbType.Int,4)
					,new SqlParameter("@ModelID", SqlDbType.Int,4)
					,new SqlParameter("@CardNo", SqlDbType.VarChar,20)
					,new SqlParameter("@BrandID", SqlDbType.Int,4)
					,new SqlParameter("@ExpiryDate", SqlDbType.DateTime)
					,new SqlParameter("@AreaTime", SqlDbType.Int,4)
					,new SqlParameter("@MonthTariff", SqlDbType.SmallInt,2)
					,new SqlParameter("@HasPsw", SqlDbType.Bit,1)
					,new SqlParameter("@Psw", SqlDbType.VarChar,6)
					,new SqlParameter("@SuspendDateTime", SqlDbType.DateTime)
					,new SqlParameter("@AllGrant", SqlDbType.Bit,1)
					,new SqlParameter("@HasBasement", SqlDbType.Bit,1)
					,new SqlParameter("@BasementExpiry", SqlDbType.DateTime)
					,new SqlParameter("@ParkCardTypeID", SqlDbType.SmallInt,2)
					,new SqlParameter("@RelateCardNo", SqlDbType.VarChar,20)
					,new SqlParameter("@SumFree", SqlDbType.Int,4)
					,new SqlParameter("@CurFree", SqlDbType.Int,4)
					,new SqlParameter("@ClearDateTime", SqlDbType.DateTime)
					,new SqlParameter("@TimeLtdCarTypeID", SqlDbType.Int,4)
					,new SqlParameter("@ParkCardStatusID", SqlDbType.SmallInt,2)
					,new SqlParameter("@CardGroupType", SqlDbType.SmallInt,2)
					,new SqlParameter("@CardGroupName", SqlDbType.VarChar,20)
					,new SqlParameter("@UserGroupID", SqlDbType.SmallInt,2)
					,new SqlParameter("@IsMasterCard", SqlDbType.Bit,1)
					,new SqlParameter("@AlleyWays", SqlDbType.VarChar,256)
					,new SqlParameter("@StoredLtdCarTypeID", SqlDbType.Int,4)
					,new SqlParameter("@DiscountSetAutoID", SqlDbType.SmallInt)
					,new SqlParameter("@UseReserved", SqlDbType.Bit,1)
					,new SqlParameter("@ParkLotName", SqlDbType.VarChar,20)
					,new SqlParameter("@StoredCardMaxDeductionAmount", SqlDbType.Decimal,9)
					,new SqlParameter("@GrantIdCombination", SqlDbType.VarChar,100)};
            // The key chooses which record Park_CardInfo_Update rewrites; every other column is
            // overwritten with the model's values, so callers must pass a fully loaded model.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.CardGrade;
            parameters[2].Value = model.Reserved;
            parameters[3].Value = model.ParkingArea;
            parameters[4].Value = model.AreaTimeRatio;
            parameters[5].Value = model.TimeGroupID;
            parameters[6].Value = model.GrantID;
            parameters[7].Value = model.IfOwe;
            parameters[8].Value = model.Photo;
            parameters[9].Value = model.ColorID;
            parameters[10].Value = model.ModelID;
            parameters[11].Value = model.CardNo;
            parameters[12].Value = model.BrandID;
            parameters[13].Value = model.ExpiryDate;
            parameters[14].Value = model.AreaTime;
            parameters[15].Value = model.MonthTariff;
            parameters[16].Value = model.HasPsw;
            parameters[17].Value = model.Psw;
            parameters[18].Value = model.SuspendDateTime;
            parameters[19].Value = model.AllGrant;
            parameters[20].Value = model.HasBasement;
            parameters[21].Value = model.BasementExpiry;
            parameters[22].Value = model.ParkCardTypeID;
            parameters[23].Value = model.RelateCardNo;
            parameters[24].Value = model.SumFree;
            parameters[25].Value = model.CurFree;
            parameters[26].Value = model.ClearDateTime;
            parameters[27].Value = model.TimeLtdCarTypeID;
            parameters[28].Value = model.ParkCardStatusID;
            parameters[29].Value = model.CardGroupType;
            parameters[30].Value = model.CardGroupName;
            parameters[31].Value = model.UserGroupID;
            parameters[32].Value = model.IsMasterCard;
            parameters[33].Value = model.AlleyWays;
            parameters[34].Value = model.StoredLtdCarTypeID;
            parameters[35].Value = model.DiscountSetAutoID;
            parameters[36].Value = model.UseReserved;
            parameters[37].Value = model.ParkLotName;
            parameters[38].Value = model.StoredCardMaxDeductionAmount;
            parameters[39].Value = model.GrantIdCombination;
            DbHelperMSSQL.RunProcedure("Park_CardInfo_Update", parameters, out Result);
            // Any value of zero or less, such as an unknown AutoID, gives false rather than an
            // exception.
            if (Result > 0)
            {
                return true;
            }
            else
            {
                return false;
            };
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {
            // Filled by RunProcedure; a positive value means the delete took effect.
            int Result;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;
            // Removal is done entirely by the Park_CardInfo_Delete procedure, keyed only by
            // AutoID.
            DbHelperMSSQL.RunProcedure("Park_CardInfo_Delete", parameters, out Result);
            if (Result > 0)
            {
                return true;
            }
            else
            {
                return false;
            };

        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Park_CardInfo GetModel(int AutoID)
        {
            // Looks up one card by its primary key through Park_CardInfo_GetModel.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // The using block disposes the reader even on the early return inside it.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_CardInfo_GetModel", parameters))
            {
                // Only the first row is turned into an entity; when the reader has no rows, the
                // method falls through and returns null.
                if (dr.Read())
                {
                    return new PELVOTO.Entity.Park_CardInfo(dr);
                }
            }
            return null;
        }
        /// <summary>
        /// Same pattern as GetModel but keyed by card number; if several rows came back, only the
        /// first is used.
        /// </summary>
        public PELVOTO.Entity.Park_CardInfo GetModelByCardNo(string CardNo)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = CardNo;

            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_CardInfo_GetModelByCardNo", parameters))
            {
                if (dr.Read())
                {
                    return new PELVOTO.Entity.Park_CardInfo(dr);
                }
            }
            return null;
        }

        /// <summary>
        /// 更新严管命中值
        /// </summary>
        public bool UpdateMonthTariff(string cardNo, int monthTariff)
        {
            // Changes MonthTariff on every row with this card number and touches no other column.
            var sqlCommand =
                "update Park_CardInfo set MonthTariff = @MonthTariff where CardNo = @CardNo";
            SqlParameter[] parameters = {
					new SqlParameter("@MonthTariff", SqlDbType.Int,4),
					new SqlParameter("@CardNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = monthTariff;
            // A null card number is bound as an empty string rather than null.
            parameters[1].Value = cardNo ?? string.Empty;

            var i = DbHelperMSSQL.ExecuteSql(sqlCommand, parameters);
            // True when at least one row was updated; an unknown card number gives false.
            return i > 0;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_CardInfo> GetList()
        {
            // Empty array because Park_CardInfo_GetList takes no inputs.
            SqlParameter[] parameters = {
					};

            // Starts empty, so a procedure returning no rows gives an empty list, never null.
            IList<PELVOTO.Entity.Park_CardInfo> entitys = new List<PELVOTO.Entity.Park_CardInfo>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_CardInfo_GetList", parameters))
            {
                // Each row becomes one entity, in the order the procedure returns them.
                while (dr.Read())
                {
                    entitys.Add(new PELVOTO.Entity.Park_CardInfo(dr));
                }
            }
            return entitys;
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_CardInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Where must be a full clause including the word "where", since the default below has
            // that shape.
            if (string.IsNullOrWhiteSpace(Where))
            {
                // An always-true condition, so the paging procedure receives a valid clause that
                // selects every row.
                Where = " where 2>1 ";
            }

            // These are the inputs of the generic Pageation procedure; the table, column list and
            // key column below are fixed for this class, and only page, filter and order come from
            // the caller.
            SqlParameter[] parameters = {
                    new SqlParameter("@PageSize",SqlDbType.Int,4),
					new SqlParameter("@PageIndex",SqlDbType.Int,4),
					new SqlParameter("@Condition",SqlDbType.VarChar,8000),
                    new SqlParameter("@TheTable",SqlDbType.VarChar,8000), 
                    new SqlParameter("@SelectField",SqlDbType.VarChar,8000), 
                    new SqlParameter("@OrderBy",SqlDbType.VarChar,8000), 
                    new SqlParameter("@TableID",SqlDbType.VarChar,8000)
			};

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            // Where and OrderBy are passed as raw SQL text into the procedure.
            parameters[2].Value = Where;
            parameters[3].Value = "Park_CardInfo";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // AutoID is named as the table's key column for the paging procedure.
            parameters[6].Value = "AutoID";

            // The DataSet is expected to hold the page rows in table 0 and the total count in
            // table 1.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Park_CardInfo> entitys = new List<PELVOTO.Entity.Park_CardInfo>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // The entity converts the whole DataTable itself; this replaces the empty list
                    // made above.
                    entitys = PELVOTO.Entity.Park_CardInfo.GetList(ds.Tables[0]);
                }
                // The total match count, taken from the first cell of the second table. For
                // example, PageSize 20 with a count of 45 means three pages. When ds is null,
                // RecordCount keeps the caller's value and an empty list is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }

            return entitys;
        }

    }
}
