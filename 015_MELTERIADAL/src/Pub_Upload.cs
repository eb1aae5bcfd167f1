/*
 * Queues an upload record naming a table, its key column and key value, an action code and a data
 * payload, by passing them to the Pub_Upload_ADD procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using MELTERIA.Entity;
using MELTERIA.Interface;

namespace MELTERIA.DAL
{
	/// <summary>
	/// 统一上传 数据访问类:Pub_Upload
	/// </summary>
	public class Pub_Upload : IPub_Upload
	{
		#region 生成
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(MELTERIA.Entity.Pub_Upload model)
        {
            int rows = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.VarChar,32),
					new SqlParameter("@PK", SqlDbType.VarChar,32),
					new SqlParameter("@PKV", SqlDbType.VarChar,32),
					new SqlParameter("@Action", SqlDbType.SmallInt,2),
					new SqlParameter("@Data", SqlDbType.VarChar,1024)};
			parameters[0].Value = model.TableName;
			parameters[1].Value = model.PK;
			parameters[2].Value = model.PKV;
			parameters[3].Value = model.Action;
			parameters[4].Value = model.Data;

			// Returns the procedure call's own result, not the rows count written to the out
			// variable.
			return DbHelperMSSQL.RunProcedure("Pub_Upload_ADD", parameters, out rows);
		}

		#endregion
	}
}
