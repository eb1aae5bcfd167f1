/*
 * Stores and fetches voice file records in the Pub_AudioFile table, including the file contents as
 * a binary Image parameter. Every operation builds a positional SqlParameter array, runs a stored
 * procedure through DbHelperMSSQL, and maps rows back through either the entity's reader
 * constructor or its table-based GetList. Paged reads go through the shared Pageation procedure
 * with AudoId as the key column. Nothing is cached between calls.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using TordeNia.CardSystem.Function;
using PELVOTO.Entity;
using PELVOTO.Interface;
using PELVOTO.Common;

namespace PELVOTO.DAL
{
    /// <summary>
    /// 语音文件表。
    /// </summary>
    public class Pub_AudioFile : IPub_AudioFile
    {
        /// <summary>
        /// Always reports false and never queries the table.
        /// </summary>
        public bool Exists()
        {
            return false;
        }

        #region  BasicMethod


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int  Add(PELVOTO.Entity.Pub_AudioFile model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AudoId", SqlDbType.Int,4),
					new SqlParameter("@AudioNo", SqlDbType.VarChar,30),
					new SqlParameter("@FileName", SqlDbType.NVarChar,50),
					new SqlParameter("@FileInfo", SqlDbType.Image)
					};
            // The procedure assigns AudoId and writes it back through this output, and Add returns
            // that value parsed as an int.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.AudioNo;
            parameters[2].Value = model.FileName;
            parameters[3].Value = model.FileInfo;

            DbHelperMSSQL.RunProcedure("Pub_AudioFile_ADD", parameters, out result);
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Pub_AudioFile model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AudoId", SqlDbType.Int,4),
					new SqlParameter("@AudioNo", SqlDbType.VarChar,30),
					new SqlParameter("@FileName", SqlDbType.NVarChar,50),
					new SqlParameter("@FileInfo", SqlDbType.Image)};
            // The existing AudoId identifies the row, and every other column, including the file
            // content, is overwritten from the model.
            parameters[0].Value = model.AudoId;
            parameters[1].Value = model.AudioNo;
            parameters[2].Value = model.FileName;
            parameters[3].Value = model.FileInfo;


            DbHelperMSSQL.RunProcedure("Pub_AudioFile_Update", parameters, out result);
            // Success depends only on the helper's result being above zero.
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
        public bool Delete(int AudoId)
        {
            int result = 0;
            SqlParameter[] parameters ={
					new SqlParameter("@AudoId", SqlDbType.Int,4)			};
            parameters[0].Value = AudoId;

            // Deletion follows the same rule: a result of zero, for example when no row has this
            // AudoId, yields false.
            DbHelperMSSQL.RunProcedure("Pub_AudioFile_Delete", parameters, out result);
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
        /// 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Pub_AudioFile  GetModel(int AudoId)
        {
            SqlParameter[] parameters ={
					new SqlParameter("@AudoId", SqlDbType.Int,4)			};
            parameters[0].Value = AudoId;

            using (IDataReader reader = DbHelperMSSQL.RunProcedure("Pub_AudioFile_GetModel", parameters))
            {
                // A missing row gives null rather than an exception, so callers must check the
                // return value.
                if (reader.Read())
                {
                    return new PELVOTO.Entity.Pub_AudioFile(reader);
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
        public IList<PELVOTO.Entity.Pub_AudioFile > GetList()
        {
		    SqlParameter[] parameters = new SqlParameter[]{};
            IList<PELVOTO.Entity.Pub_AudioFile > list = new List<PELVOTO.Entity.Pub_AudioFile>();
            using (IDataReader reader = DbHelperMSSQL.RunProcedure("Pub_AudioFile_GetList", parameters))
            {
                while (reader.Read())
                {
                    list.Add(new PELVOTO.Entity.Pub_AudioFile (reader));
                }
            }
            return list;
        }

        /// <summary>
        /// 获得数据列表（分页）
        /// </summary>
        public IList<PELVOTO.Entity.Pub_AudioFile> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // The substituted clause already includes where, matching the raw form expected of a
            // caller's condition.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }

            SqlParameter[] parameters ={
new SqlParameter("@PageSize", SqlDbType.Int ,4),
new SqlParameter("@PageIndex", SqlDbType.Int ,4),
new SqlParameter("@Condition", SqlDbType.VarChar ,8000),
new SqlParameter("@TheTable", SqlDbType.VarChar ,8000),
new SqlParameter("@SelectField", SqlDbType.VarChar ,8000),
new SqlParameter("@OrderBy", SqlDbType.VarChar ,8000),
new SqlParameter("@TableID",SqlDbType.VarChar,8000)
				};

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Pub_AudioFile";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AudoId";


            // Pageation returns the page rows in its first table and a single total count in its
            // second.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<PELVOTO.Entity.Pub_AudioFile> list = new List<PELVOTO.Entity.Pub_AudioFile>();


            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = PELVOTO.Entity.Pub_AudioFile.GetList(ds.Tables[0]);
                }
                // If the count table is absent or empty, the indexing throws; a null DataSet
                // instead leaves RecordCount as the caller passed it.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        #endregion  BasicMethod
    }
}
