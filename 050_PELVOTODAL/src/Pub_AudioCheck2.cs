/*
 * Reads and writes Pub_AudioCheck2 audio check records entirely through stored procedures, with
 * the shared Pageation procedure for paged lists. Add gets the new key back through an output
 * parameter. Update and Delete judge success by the helper's integer out value being positive.
 * Exists always answers false without querying. Each method builds its own parameters, and no
 * state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using PELVOTO.Entity;
using PELVOTO.Interface;

using TordeNia.CardSystem.Function;

namespace PELVOTO.DAL
{
    /// <summary>
    /// 数据层Pub_AudioCheck2。
    /// </summary>
    public class Pub_AudioCheck2 : IPub_AudioCheck2
    {
        #region 方法实现
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            // Always false whatever the data; no query runs.
            return false;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PELVOTO.Entity.Pub_AudioCheck2 model)
        {
            int Result = 0;
            // The parameters are matched by name to Pub_AudioCheck2_ADD. AutoId is declared first
            // but given no value, because the procedure fills it.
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
					new SqlParameter("@SmsTime", SqlDbType.VarChar,20)
            };
            // Marking AutoId as Output lets the procedure hand back the key of the new row, which
            // is read after the call.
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

            DbHelperMSSQL.RunProcedure("Pub_AudioCheck2_ADD", parameters, out Result);

            // The key returned is the @AutoId output converted through ToString, not Result. For
            // example, a new row with key 12 makes Add return 12.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Pub_AudioCheck2 model)
        {
            int Result = 0;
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
            // Here AutoId is an input that picks the row to update, and all ten data fields are
            // rewritten from the model.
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

            DbHelperMSSQL.RunProcedure("Pub_AudioCheck2_Update", parameters, out Result);

            // Success means the helper's out value is above zero; zero or a negative value gives
            // false.
            if (Result > 0)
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
            int Result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4)			};
            parameters[0].Value = AutoId;

            DbHelperMSSQL.RunProcedure("Pub_AudioCheck2_Delete", parameters, out Result);
            // The same rule applies: a positive out value from Pub_AudioCheck2_Delete means the
            // record was removed.
            if(Result>0)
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
        public PELVOTO.Entity.Pub_AudioCheck2 GetModel(int AutoId)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4)			};
            parameters[0].Value = AutoId;

            // The using block disposes the reader even when the return inside it runs first. Only
            // the first row is read, and null comes back when none is found.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Pub_AudioCheck2_GetModel", parameters))
            {
                if (dataReader.Read())
                {
                    return new PELVOTO.Entity.Pub_AudioCheck2(dataReader);
                }
            }
            return null;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Pub_AudioCheck2> GetList()
        {
            // An empty array is passed because the list procedure takes no arguments.
            SqlParameter[] parameters = { };
            IList<PELVOTO.Entity.Pub_AudioCheck2> model = new List<PELVOTO.Entity.Pub_AudioCheck2>();
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Pub_AudioCheck2_GetList", parameters))
            {
                while (dataReader.Read())
                {
                    model.Add(new PELVOTO.Entity.Pub_AudioCheck2(dataReader));
                }
            }

            return model;
        }

        /// <summary>
        /// 分页数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Pub_AudioCheck2> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A null or whitespace-only Where becomes an always-true condition, so the paging
            // procedure gets a condition that filters out nothing.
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
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)            };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The table, all columns and AutoId as the key are fixed here; callers choose only the
            // filter, the order and the page.
            parameters[3].Value = "Pub_AudioCheck2";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoId";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Pub_AudioCheck2> model = new List<PELVOTO.Entity.Pub_AudioCheck2>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // Tables[0] holds the page rows, which the entity's static GetList turns into
                    // a list.
                    model = PELVOTO.Entity.Pub_AudioCheck2.GetList(ds.Tables[0]);
                }
                // The first cell of Tables[1] gives the total match count. For example, 45 matches
                // with PageSize 10 mean five pages.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return model;
        }

        #endregion 方法实现
    }
}
