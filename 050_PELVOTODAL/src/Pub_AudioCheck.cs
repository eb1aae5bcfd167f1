/*
 * Maps Pub_AudioCheck entities to and from the database through stored procedures run by
 * DbHelperMSSQL, implementing IPub_AudioCheck. Each write method builds a SqlParameter array,
 * copies entity properties into it by index, and runs the matching procedure. Add reads the new
 * key back from an output parameter, while Update and Delete turn the integer the helper writes to
 * result into a bool. Reads pass each IDataReader row or DataTable to the entity's constructor or
 * static GetList, so column mapping lives in the entity class. The class keeps no state, so its
 * methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using PELVOTO.Interface;
using PELVOTO.Common;
using PELVOTO.Entity;
using TordeNia.CardSystem.Function;
namespace PELVOTO.DAL
{
    /// <summary>
    /// 数据表Pub_AudioCheck的数据访问对象基类
    /// </summary>
    public class Pub_AudioCheck : IPub_AudioCheck 
    {
        #region 公用方法
        /// <summary>
        /// 3.是否存在该记录
        /// </summary>
        /// <returns>bool</returns>
        public bool Exists()
        {
            return false;
        }
        /// <summary>
        /// 4.新增记录
        /// </summary>
        /// <returns>Int32</returns>
        public Int32 Add(PELVOTO.Entity.Pub_AudioCheck model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4),
					new SqlParameter("@AudioNo", SqlDbType.VarChar,30),
					new SqlParameter("@CheckPortNo", SqlDbType.NVarChar,50),
					new SqlParameter("@CheckPerson", SqlDbType.Int,4),
					new SqlParameter("@CheckMemo", SqlDbType.VarChar,1000),
					new SqlParameter("@HasChecked", SqlDbType.Bit,1),
					new SqlParameter("@CheckPass", SqlDbType.Bit,1),
					new SqlParameter("@HasSendSms", SqlDbType.Bit,1),
					new SqlParameter("@HasGetSms", SqlDbType.Bit,1),
					new SqlParameter("@Sms", SqlDbType.VarChar,100),
					new SqlParameter("@SmsTime", SqlDbType.VarChar,20)};
            // The caller does not supply the key: marking @AutoId as Output lets
            // Pub_AudioCheck_ADD write the generated id, which is read back after the call, and
            // model.AutoId is never sent.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.AudioNo;
            parameters[2].Value = model.CheckPortNo;
            parameters[3].Value = model.CheckPerson;
            parameters[4].Value = model.CheckMemo;
            parameters[5].Value = model.HasChecked;
            parameters[6].Value = model.CheckPass;
            parameters[7].Value = model.HasSendSms;
            parameters[8].Value = model.HasGetSms;
            parameters[9].Value = model.Sms;
            parameters[10].Value = model.SmsTime;

            DbHelperMSSQL.RunProcedure("Pub_AudioCheck_ADD", parameters, out result);
            // The id comes from the output parameter, not from result, and is converted through
            // its string form, so the procedure must set @AutoId for this conversion to succeed.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 5.修改记录
        /// </summary>
        /// <returns>bool</returns>
        public bool Update(PELVOTO.Entity.Pub_AudioCheck model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4),
					new SqlParameter("@AudioNo", SqlDbType.VarChar,30),
					new SqlParameter("@CheckPortNo", SqlDbType.NVarChar,50),
					new SqlParameter("@CheckPerson", SqlDbType.Int,4),
					new SqlParameter("@CheckMemo", SqlDbType.VarChar,1000),
					new SqlParameter("@HasChecked", SqlDbType.Bit,1),
					new SqlParameter("@CheckPass", SqlDbType.Bit,1),
					new SqlParameter("@HasSendSms", SqlDbType.Bit,1),
					new SqlParameter("@HasGetSms", SqlDbType.Bit,1),
					new SqlParameter("@Sms", SqlDbType.VarChar,100),
					new SqlParameter("@SmsTime", SqlDbType.VarChar,20)};
            // Unlike Add, @AutoId is an input here and selects the row. The ten other fields are
            // always sent with whatever the entity holds, so the caller should start from a fully
            // loaded entity.
            parameters[0].Value = model.AutoId;
            parameters[1].Value = model.AudioNo;
            parameters[2].Value = model.CheckPortNo;
            parameters[3].Value = model.CheckPerson;
            parameters[4].Value = model.CheckMemo;
            parameters[5].Value = model.HasChecked;
            parameters[6].Value = model.CheckPass;
            parameters[7].Value = model.HasSendSms;
            parameters[8].Value = model.HasGetSms;
            parameters[9].Value = model.Sms;
            parameters[10].Value = model.SmsTime;

            DbHelperMSSQL.RunProcedure("Pub_AudioCheck_Update", parameters, out result);
            // Only a positive value in result counts as success; zero or any negative value
            // returns false without an exception.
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
        /// 6.删除记录
        /// </summary>
        /// <param name="AutoId">AutoId</param>
        /// <returns>bool</returns>
        public bool Delete(Int32 AutoId)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4)};

            parameters[0].Value = AutoId;

            // Deletion is keyed only by AutoId, and the bool below follows the same rule as
            // Update: true only for a positive result.
            DbHelperMSSQL.RunProcedure("Pub_AudioCheck_Delete", parameters, out result);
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
        /// 6.得到一个对象实体
        /// </summary>
        /// <param name="AutoId">AutoId</param>
        /// <returns>实体Pub_AudioCheck</returns>
        public PELVOTO.Entity.Pub_AudioCheck GetModel(Int32 AutoId)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4)};
            parameters[0].Value = AutoId;


            // The using block disposes the reader even when the method returns from inside it, so
            // both the found and the not-found paths release it.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Pub_AudioCheck_GetModel", parameters))
            {
                // Only the first row is read. If the procedure returns more than one row for this
                // AutoId, the others are ignored.
                if (dataReader.Read())
                {
                    return new PELVOTO.Entity.Pub_AudioCheck(dataReader);
                }
            }
            // Reached when the reader has no row, so callers must check for null.
            return null;
        }
        /// <summary>
        /// 获得数据列表-查询列表
        /// </summary>
        /// <returns>Pub_AudioCheck的列表</returns>
        public IList<PELVOTO.Entity.Pub_AudioCheck> GetList()
        {
            SqlParameter[] parameters = new SqlParameter[] { };
            IList<PELVOTO.Entity.Pub_AudioCheck> result = new List<PELVOTO.Entity.Pub_AudioCheck>();
            // Every returned row is loaded into memory in one pass. An empty result gives an empty
            // list, never null.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Pub_AudioCheck_GetList", parameters))
            {
                while (dataReader.Read())
                {
                    result.Add(new PELVOTO.Entity.Pub_AudioCheck(dataReader));
                }
            }
            return result;
        }
        /// <summary>
        /// 7.获得前几行数据
        /// </summary>
        /// <returns>Pub_AudioCheck的列表</returns>
        public IList<PELVOTO.Entity.Pub_AudioCheck> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {            
            // An empty or whitespace filter becomes an always-true clause, so Pageation always
            // receives a complete condition. A Where supplied by the caller is passed as written
            // and must therefore include the where keyword itself.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }

            // Values are assigned by array index below, so inserting a parameter here shifts every
            // later index.
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
                    new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)};

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;//当前页面
            parameters[2].Value = Where;//查询条件
            // The table, the column list and the key column are fixed to Pub_AudioCheck, all
            // columns and AutoId. Only page size, page index, filter and order come from the
            // caller.
            parameters[3].Value = "Pub_AudioCheck";//表名
            parameters[4].Value = "*";//查询字段
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoId";

            // The same Pageation procedure also pages Sys_InfoSet. The code below reads the page
            // rows from its first table and the total count from its second.
            DataSet dataSet = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Pub_AudioCheck> result = new List<PELVOTO.Entity.Pub_AudioCheck>();

            if (dataSet != null)
            {
                if (dataSet.Tables[0] != null)
                {
                    // The entity's static GetList converts the page rows and replaces the empty
                    // list created above.
                    result = PELVOTO.Entity.Pub_AudioCheck.GetList(dataSet.Tables[0]);
                }
                // The total is taken from the first cell of the second table and does not depend
                // on PageSize. For example, a filter matching 53 rows with PageSize 20 sets
                // RecordCount to 53, while result holds at most 20 entities. RecordCount is left
                // unchanged if dataSet is null.
                RecordCount = Convert.ToInt32(dataSet.Tables[1].Rows[0][0].ToString());
            }
            return result;
        }


        #endregion
    }
}
