/*
 * Reads and writes the free-period rules attached to a tariff in SQL Server, translating between
 * the Park_FreePeriod entity and stored-procedure parameters. Exists runs an inline parameterized
 * count query, while Add, Update and Delete each call a dedicated procedure through
 * DbHelperMSSQL.RunProcedure and judge the outcome from the ref integer it fills. GetModel and the
 * plain GetList build entities straight from a data reader through the entity's reader
 * constructor. The paged GetList instead calls a generic paging procedure and reads the page rows
 * from the first result table and the total count from the second. The class holds no fields, so
 * calls need no particular order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using PELVOTO.Entity;

namespace PELVOTO.DAL
{
    /// <summary>
    /// Park_FreePeriod
    /// </summary>
   public class Park_FreePeriod:IPark_FreePeriod
    {
        #region Exists
        /// <summary>
        /// 判断是否存在该名称 
        /// </summary>
        /// <param name="TariffID"></param>
        /// <param name="FreePeriodName"></param>
        /// <returns></returns>
        public bool Exists(int TariffID, string FreePeriodName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Park_FreePeriod");
            strSql.Append(" where ");
            strSql.Append(" TariffID = @TariffID and  ");
            strSql.Append(" FreePeriodName = @FreePeriodName  ");
            // Both parameters carry fixed types: TariffID goes out as SmallInt, so the int
            // argument has to fit its range of -32768 to 32767, and the name goes out as VarChar
            // of size 10.
            SqlParameter[] parameters = {
					new SqlParameter("@TariffID", SqlDbType.SmallInt,2),
					new SqlParameter("@FreePeriodName", SqlDbType.VarChar,10)			};
            parameters[0].Value = TariffID;
            parameters[1].Value = FreePeriodName;

            // The name check is scoped to one tariff, so the same FreePeriodName may exist under
            // different TariffIDs.
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        #endregion

        #region Add
        /// <summary>
        /// 新增免费规则
        /// </summary>
        /// <param name="model">免费规则实体</param>
        /// <returns></returns>
        public int Add(PELVOTO.Entity.Park_FreePeriod model)
        {
            // iTrueVar is filled by RunProcedure through ref, but Add ignores it and relies on the
            // output parameter instead.
            int iTrueVar = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@TariffID", SqlDbType.SmallInt,2),
					new SqlParameter("@FreePeriodName", SqlDbType.VarChar,10),
					new SqlParameter("@StTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // AutoID is not sent but marked Output, so the procedure supplies the new record's key
            // and it is read back only after RunProcedure returns.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.TariffID;
            parameters[2].Value = model.FreePeriodName;
            parameters[3].Value = model.StTime;
            parameters[4].Value = model.EndTime;
            parameters[5].Value = model.Remark;
            parameters[6].Value = model.COperID;
            parameters[7].Value = model.CDateTime;
            parameters[8].Value = model.LMOperID;
            parameters[9].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Park_FreePeriod_ADD", parameters, ref iTrueVar);
            // The output value is turned into a string and then parsed, so the returned int is
            // whatever key the procedure wrote into @AutoID.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        #endregion

        #region Update
        /// <summary>
        /// 更新免费规则
        /// </summary>
        /// <param name="model">免费规则实体</param>
        /// <returns></returns>
        public bool Update(PELVOTO.Entity.Park_FreePeriod model)
        {
            int iTrueVar = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@TariffID", SqlDbType.SmallInt,2),
					new SqlParameter("@FreePeriodName", SqlDbType.VarChar,10),
					new SqlParameter("@StTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // Unlike Add, AutoID is an input here and identifies which record the procedure
            // updates; every other column is overwritten from the model.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.TariffID;
            parameters[2].Value = model.FreePeriodName;
            parameters[3].Value = model.StTime;
            parameters[4].Value = model.EndTime;
            parameters[5].Value = model.Remark;
            parameters[6].Value = model.COperID;
            parameters[7].Value = model.CDateTime;
            parameters[8].Value = model.LMOperID;
            parameters[9].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Park_FreePeriod_Update", parameters, ref iTrueVar);
            // Success means RunProcedure reported a count above zero through iTrueVar; a value of
            // zero, for example when no row has that AutoID, comes back as false rather than an
            // exception.
            if (iTrueVar > 0)
            {
                return true;
            }
            else {
                return false;
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// 删除免费规则
        /// </summary>
        /// <param name="AutoID">免费规则编号</param>
        /// <returns></returns>
        public bool Delete(int AutoID)
        {
            int iTrueVar = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)};
            parameters[0].Value = AutoID;

            // Delete reports its result the same way as Update, so a missing AutoID yields false.
            DbHelperMSSQL.RunProcedure("Park_FreePeriod_Delete", parameters, ref iTrueVar);
            if (iTrueVar > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region GetModel
        /// <summary>
        /// 获取一条免费规则记录
        /// </summary>
        /// <param name="AutoID">免费规则编号</param>
        /// <returns></returns>
        public PELVOTO.Entity.Park_FreePeriod GetModel(int AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)};
            parameters[0].Value = AutoID;

            // The using block disposes the reader even when the model is returned from inside it.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_FreePeriod_GetModel", parameters))
            {
                if (dr.Read())
                {
                    PELVOTO.Entity.Park_FreePeriod model = new PELVOTO.Entity.Park_FreePeriod(dr);                    
                    return model;
                }
            }
            // Reached when the procedure returns no row, so callers must expect null for an
            // unknown AutoID.
            return null;
        }

        #endregion

        #region GetList
        /// <summary>
        /// 获取免费规则列表
        /// </summary>
        /// <returns></returns>
        public IList<PELVOTO.Entity.Park_FreePeriod> GetList()
        {
            SqlParameter[] parameters = new SqlParameter[] {};
             IList<PELVOTO.Entity.Park_FreePeriod> ListModel = new List<PELVOTO.Entity.Park_FreePeriod>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_FreePeriod_GetList", parameters))
            {
                while (dr.Read())
                {
                    // Rows are turned into entities in the order the procedure returns them, and
                    // the list is empty rather than null when there are none.
                    ListModel.Add(new PELVOTO.Entity.Park_FreePeriod(dr));
                }
            }
            return ListModel;
        }
        //获取分页列表
        public IList<PELVOTO.Entity.Park_FreePeriod> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Where is passed to the procedure verbatim, so callers must include the "where"
            // keyword themselves; when it is blank the always-true " where 2>1 " stands in so the
            // condition is never empty.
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
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)
                     };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Table, selected columns and key column are fixed, so only the page size, page index,
            // filter and ordering vary between calls.
            parameters[3].Value = "Park_FreePeriod";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            // The dataset is expected to hold two tables: the requested page of rows first, then a
            // one-cell table with the total matching record count.
            DataSet ds =  DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Park_FreePeriod> ListModel = new List<PELVOTO.Entity.Park_FreePeriod>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    ListModel = PELVOTO.Entity.Park_FreePeriod.GetList(ds.Tables[0]); 
                }
                // RecordCount is overwritten only when a dataset came back; otherwise it keeps the
                // caller's value, and with a null dataset the method returns an empty list.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
           
            return ListModel;
        }
        #endregion
    }
}
