/*
 * Stores upload-sync sub rows, each an AutoId with a Customer and an UploadStatus, through the
 * Pub_UploadSync_Sub_ADD and Pub_UploadSync_Sub_Update procedures. It reads them a page at a time
 * through the shared Pageation procedure. Add and Update send the same three parameters in the
 * same order and judge success only by the count the helper returns through its out argument.
 */
using System;
using System.Collections.Generic;
using MELTERIA.Interface;
using MELTERIA.Entity;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using System.Data;

namespace MELTERIA.DAL
{
   public class Pub_UploadSync_Sub: IPub_UploadSync_Sub, IBase<MELTERIA.Entity.Pub_UploadSync_Sub>
    {
        #region IPub_UploadSync_Sub 成员

        /// <summary>
        /// Returns 1 when the helper's out count is positive and 0 otherwise, so a count of 3 still
        /// yields 1. Callers learn only success or failure, not a generated key.
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_UploadSync_Sub model)
        {
            int result = 0;

            SqlParameter[] parameters = {
					        new SqlParameter("@AutoId", SqlDbType.BigInt,8),			            
                        new SqlParameter("@Customer", SqlDbType.VarChar,32),			            
                        new SqlParameter("@UploadStatus", SqlDbType.SmallInt,2)			             
              
              
                        };
            // AutoId is sent as an input, so the caller supplies the key rather than receiving one
            // back through an output parameter.
            parameters[0].Value = model.AutoId;
            parameters[1].Value = model.Customer;
            parameters[2].Value = model.UploadStatus;

            DbHelperMSSQL.RunProcedure("Pub_UploadSync_Sub_ADD", parameters, out result);
            if (result > 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        #endregion
        #region IBase<Pub_UploadSync_Sub> 成员

        /// <summary>
        /// Takes the same three parameters as Add, in the same order, and returns true only for a
        /// positive out count.
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_UploadSync_Sub model)
        {
            int result = 0;

            SqlParameter[] parameters = {
					        new SqlParameter("@AutoId", SqlDbType.BigInt,8),			            
                        new SqlParameter("@Customer", SqlDbType.VarChar,32),			            
                        new SqlParameter("@UploadStatus", SqlDbType.SmallInt,2)			             
                              
                        };
            parameters[0].Value = model.AutoId;
            parameters[1].Value = model.Customer;
            parameters[2].Value = model.UploadStatus;

            DbHelperMSSQL.RunProcedure("Pub_UploadSync_Sub_Update", parameters, out result);
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public MELTERIA.Entity.Pub_UploadSync_Sub GetModel(long AutoID)
        {
            return null;
        }

        public bool Delete(long AutoID)
        {
            return false;
        }

        /// <summary>
        /// Pages through Pub_UploadSync_Sub with AutoID as the key column. A blank Where becomes
        /// the always-true " where 2&gt;1 ", while a non-blank Where must start with its own where
        /// keyword. RecordCount is set from the first cell of the second result table and keeps the
        /// caller's value when no DataSet comes back.
        /// </summary>
        public IList<MELTERIA.Entity.Pub_UploadSync_Sub> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            //获取数据列表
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
            parameters[3].Value = "Pub_UploadSync_Sub";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";


            System.Data.DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<MELTERIA.Entity.Pub_UploadSync_Sub> list = new List<MELTERIA.Entity.Pub_UploadSync_Sub>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // Rows are mapped by the generic EntityBase GetList for this entity type,
                    // rather than by a static method on the entity itself.
                    list = EntityBase<MELTERIA.Entity.Pub_UploadSync_Sub>.GetList(ds.Tables[0]);
                }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        #endregion
    }
}
