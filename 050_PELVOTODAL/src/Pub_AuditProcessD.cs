/*
 * Maps Pub_AuditProcessD records onto stored procedures, one for each operation, plus the shared
 * Pageation procedure for paged reads. Each method builds a positional SqlParameter array, fills
 * it from the entity or the arguments, and runs the procedure through DbHelperMSSQL. Write methods
 * read their outcome either from the RecordCount that the helper passes back by reference or from
 * an output parameter. Read methods hand each reader row or result table to the entity's own
 * constructor or its GetList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Odbc;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using PELVOTO.Entity;

namespace PELVOTO.DAL
{
    /// <summary>
    /// 数据访问类:Pub_AuditProcessD
    /// </summary>
    public class Pub_AuditProcessD : IPub_AuditProcessD
    {
        public Pub_AuditProcessD()
        { }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            // No lookup is made, and the answer is always false.
            return false;
        }



        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PELVOTO.Entity.Pub_AuditProcessD model)
        {
            // Sends the model's fields to the add procedure and returns the new AutoId taken from
            // the output parameter; RecordCount is required by the helper's signature but is not
            // used here.
            int RecordCount = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4),
					new SqlParameter("@CheckProcessId", SqlDbType.Int,4),
					new SqlParameter("@PrjNo", SqlDbType.VarChar,20),
					new SqlParameter("@CheckOrder", SqlDbType.Int,4),
					new SqlParameter("@OperId", SqlDbType.Int,4),
					new SqlParameter("@SystemId", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,100),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@HRMobile",SqlDbType.VarChar,30)};
            // AutoId is marked as output and given no value, so the procedure fills it. If it
            // comes back null or non-numeric, the conversion on the return line throws.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.CheckProcessId;
            parameters[2].Value = model.PrjNo;
            parameters[3].Value = model.CheckOrder;
            parameters[4].Value = model.OperId;
            parameters[5].Value = model.SystemId;
            parameters[6].Value = model.Remark;
            parameters[7].Value = model.COperID;
            parameters[8].Value = model.CDateTime;
            parameters[9].Value = model.LMOperID;
            parameters[10].Value = model.LMDateTime;
            parameters[11].Value = model.HRMobile;

            DbHelperMSSQL.RunProcedure("Pub_AuditProcessD_ADD", parameters, ref RecordCount);
            return Convert.ToInt32(parameters[0].Value.ToString());
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Pub_AuditProcessD model)
        {
            // Unlike Add, AutoId is sent as an input value that selects the row, using the same
            // twelve parameters in the same order.
            int RecordCount = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4),
					new SqlParameter("@CheckProcessId", SqlDbType.Int,4),
					new SqlParameter("@PrjNo", SqlDbType.VarChar,20),
					new SqlParameter("@CheckOrder", SqlDbType.Int,4),
					new SqlParameter("@OperId", SqlDbType.Int,4),
					new SqlParameter("@SystemId", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,100),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@HRMobile",SqlDbType.VarChar,30)};
            parameters[0].Value = model.AutoId;
            parameters[1].Value = model.CheckProcessId;
            parameters[2].Value = model.PrjNo;
            parameters[3].Value = model.CheckOrder;
            parameters[4].Value = model.OperId;
            parameters[5].Value = model.SystemId;
            parameters[6].Value = model.Remark;
            parameters[7].Value = model.COperID;
            parameters[8].Value = model.CDateTime;
            parameters[9].Value = model.LMOperID;
            parameters[10].Value = model.LMDateTime;
            parameters[11].Value = model.HRMobile;

            DbHelperMSSQL.RunProcedure("Pub_AuditProcessD_Update", parameters, ref RecordCount);
            // The result is true only when the helper reports at least one affected row, so an
            // unknown AutoId gives false.
            if (RecordCount > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoId)
        {
            int RecordCount = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4)			};
            parameters[0].Value = AutoId;

            // RecordCount is filled by the helper; zero means no row had that AutoId, so false is
            // returned.
            DbHelperMSSQL.RunProcedure("Pub_AuditProcessD_Delete", parameters, ref RecordCount);
            if (RecordCount > 0)
                return true;
            else
                return false;
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Pub_AuditProcessD GetModel(int AutoId)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4)			};
            parameters[0].Value = AutoId;
            // The using block disposes the reader on both paths; only the first row is read, and a
            // missing row returns null.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_AuditProcessD_GetModel", parameters))
            {
                if (dr.Read())
                    return new PELVOTO.Entity.Pub_AuditProcessD(dr);
            }
            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Pub_AuditProcessD> GetList()
        {
            SqlParameter[] parameters = { };
            IList<PELVOTO.Entity.Pub_AuditProcessD> models = new List<PELVOTO.Entity.Pub_AuditProcessD>();
            // Every row of the reader becomes one entity, built by the entity's reader
            // constructor; no rows give an empty list.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_AuditProcessD_GetList", parameters))
            {
                while (dr.Read())
                {
                    models.Add(new PELVOTO.Entity.Pub_AuditProcessD(dr));
                }
            }
            return models;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Pub_AuditProcessD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank Where is replaced by an always-true condition that carries its own where
            // keyword, so a caller's Where is expected in that same form.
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
					new SqlParameter("@TableID",SqlDbType.VarChar,8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The table name, the * field list and AutoId as the key column are fixed; only the
            // page size, page index, condition and order come from the caller.
            parameters[3].Value = "Pub_AuditProcessD";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoId";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Pub_AuditProcessD> models = new List<PELVOTO.Entity.Pub_AuditProcessD>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    models = PELVOTO.Entity.Pub_AuditProcessD.GetList(ds.Tables[0]);
                }
                // The second result set holds the total count in its first cell. It is read
                // whenever a data set comes back, even if the first table is missing, and
                // RecordCount keeps the caller's value when the data set is null.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return models;
        }
        #endregion  BasicMethod
    }
}
