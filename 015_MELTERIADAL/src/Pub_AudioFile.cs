/*
 * Stores and reads Pub_AudioFile rows, each holding an audio number, a file name and binary file
 * content keyed by AudoId. Add, Update, Delete, GetModel and the full list call named stored
 * procedures through DbHelperMSSQL and build entities from the reader's rows. The paged list goes
 * through the shared Pageation procedure and converts its first table with
 * Entity.Pub_AudioFile.GetList. No state is kept between calls.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using MELTERIA.Entity;
using MELTERIA.Interface;
namespace MELTERIA.DAL
{
    /// <summary>
    /// 数据访问类:Pub_AudioFile
    /// </summary>
    public class Pub_AudioFile : IPub_AudioFile
    {
        #region # Exists 是否存在该记录
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            return false;
        }
        #endregion
        #region # Add 增加一条数据
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.Pub_AudioFile model)
        {
            int _result = 0;
            SqlParameter[] parameters ={
					new SqlParameter("@AudoId", SqlDbType.Int,4),
					new SqlParameter("@AudioNo", SqlDbType.VarChar,30),
					new SqlParameter("@FileName", SqlDbType.NVarChar,50),
					new SqlParameter("@FileInfo", SqlDbType.Image)};
            // AudoId is an output parameter here: the procedure fills in the new key, and Add
            // returns that key rather than _result.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.AudioNo;
            parameters[2].Value = model.FileName;
            // The file content is sent as an Image value, that is, a byte payload stored with the
            // row.
            parameters[3].Value = model.FileInfo;

            DbHelperMSSQL.RunProcedure("Pub_AudioFile_ADD", parameters, out _result);

            // The output value is read only after the procedure has run. If it comes back as
            // DBNull, ToString yields an empty string and Convert.ToInt32 throws.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        #endregion
        #region # Update 更新一条数据
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Pub_AudioFile model)
        {
            int _result = 0;
            SqlParameter[] parameters ={
					new SqlParameter("@AudoId", SqlDbType.Int,4),
					new SqlParameter("@AudioNo", SqlDbType.VarChar,30),
					new SqlParameter("@FileName", SqlDbType.NVarChar,50),
					new SqlParameter("@FileInfo", SqlDbType.Image)};
            // AudoId selects the row to change, and AudioNo, FileName and FileInfo are all
            // overwritten, so callers must fill every field.
            parameters[0].Value = model.AudoId;
            parameters[1].Value = model.AudioNo;
            parameters[2].Value = model.FileName;
            parameters[3].Value = model.FileInfo;

            DbHelperMSSQL.RunProcedure("Pub_AudioFile_Update", parameters, out _result);

            // Only a positive out value from the procedure gives true.
            if (_result > 0)
            {
                return true;
            }
            return false;
        }
        #endregion
        #region # Delete 删除一条数据
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AudoId)
        {
            int _result = 0;
            SqlParameter[] parameters ={new SqlParameter("@AudoId", SqlDbType.Int,4)};
            parameters[0].Value = AudoId;

            // The delete succeeds by the same rule: a positive out value means true.
            DbHelperMSSQL.RunProcedure("Pub_AudioFile_Delete", parameters, out _result);

            if (_result > 0)
            {
                return true;
            }
            return false;
        }
        #endregion
        #region # GetModel 得到一个对象实体
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Pub_AudioFile GetModel(int AudoId)
        {
            SqlParameter[] parameters ={new SqlParameter("@AudoId", SqlDbType.Int,4)};
            parameters[0].Value = AudoId;
            
            // The reader is disposed by the using block whether or not a row is found, and only
            // the first row is used.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_AudioFile_GetModel", parameters))
            {
                if (dr.Read())
                {
                    Entity.Pub_AudioFile _entity = new Entity.Pub_AudioFile(dr);
                    return _entity;
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion
        #region # GetList 获得数据列表
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.Pub_AudioFile> GetList()
        {
            // The procedure takes no arguments, so an empty array is passed.
            SqlParameter[] parameters ={};
            IList<Entity.Pub_AudioFile> _list = new List<Entity.Pub_AudioFile>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_AudioFile_GetList", parameters))
            {
                // One entity is built per row, and the reader is disposed after the loop ends.
                while (dr.Read())
                {
                    _list.Add(new Entity.Pub_AudioFile(dr));
                }
            }
            return _list;
        }
        #endregion
        #region # GetList 分页数据列表
        /// <summary>
        /// 分页数据列表
        /// </summary>
        public IList<Entity.Pub_AudioFile> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(Where))
            {
                // Where must include the "where" keyword. A blank value becomes an always-true
                // condition so the procedure still receives a clause.
                Where = " where 2>1 ";
            }

            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition",SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
					new SqlParameter("@TableID",SqlDbType.VarChar,8000)
				};

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Pub_AudioFile";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // AudoId is passed as the key column the paging procedure works with.
            parameters[6].Value = "AudoId";

            DataSet _DS = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<Entity.Pub_AudioFile> _list = new List<Entity.Pub_AudioFile>();
            if (_DS != null)
            {
                if (_DS.Tables[0] != null)
                {
                    // Row-to-entity mapping for the page is done by the entity's static GetList
                    // rather than row by row here.
                    _list = Entity.Pub_AudioFile.GetList(_DS.Tables[0]);
                }
                // The total count is read from the first cell of the second table and is set only
                // when a data set came back.
                RecordCount = Convert.ToInt32(_DS.Tables[1].Rows[0][0].ToString());
            }
            return _list;
        }
        #endregion
    }
}
