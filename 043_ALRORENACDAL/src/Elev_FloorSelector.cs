/*
 * Reads and writes Elev_FloorSelector rows, which tie an address code and a name to a controller
 * number. It mixes inline SQL for existence checks and the highest address with stored procedures
 * for insert, update, delete and single or full reads. ExistsAddress and ExistsName test whether
 * another row on the same controller already uses an address or name, leaving out the row whose
 * AutoID is given, so a caller can check for a clash before saving. GetMaxAddress reports the
 * highest address in use per controller. Paging goes through the shared Pageation procedure, and
 * Add fills creator fields while Update fills last-modified fields.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using TordeNia.CardSystem.Function;
using ALROREN.AC.Entity;
using ALROREN.AC.Interface;
using System.Collections.Generic;

namespace ALROREN.AC.DAL
{
	/// <summary>
	/// 数据访问类:Elev_FloorSelector
	/// </summary>
	public class Elev_FloorSelector : ALROREN.AC.Interface.IElev_FloorSelector
	{
        #region  BasicMethod 默认使用存储过程

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists()
		{
			// Exists always binds AutoID 0, so it reports only whether a row with key 0 is
			// present; nothing the caller passes reaches this query.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Elev_FloorSelector");
			strSql.Append(" where AutoID=@AutoID ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = 0;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}

        /// <summary>
        /// 是否存在该地址码
        /// </summary>
        public bool ExistsAddress(int autoId,string controllerNo,int address)
        {
            // Counts rows on the given controller that use the same address; any count found means
            // the address is taken.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Elev_FloorSelector");
            strSql.Append(" where ControllerNo = @ControllerNo");
            strSql.Append(" and Address = @Address");
            // Leaving out the given AutoID lets an edited row keep its own address: checking row 7
            // with its current address 3 ignores row 7 itself, so only another row with address 3
            // makes the result true.
            strSql.Append(" and AutoID!='"+autoId+"'");
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
                    new SqlParameter("@Address", SqlDbType.SmallInt)
                                        };
            parameters[0].Value = controllerNo;
            parameters[1].Value = address;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 是否存在该层号名称
        /// </summary>
        public bool ExistsName(int autoId,string controllerNo, string name)
        {
            // The same pattern as ExistsAddress, but it compares Name, so names are only unique
            // within a single controller.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Elev_FloorSelector");
            strSql.Append(" where ControllerNo = @ControllerNo");
            strSql.Append(" and Name = @Name");
            strSql.Append(" and AutoID!='" + autoId + "'");
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
                    new SqlParameter("@Name", SqlDbType.VarChar,20)
                                        };
            parameters[0].Value = controllerNo;
            parameters[1].Value = name;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(ALROREN.AC.Entity.Elev_FloorSelector model)
        {
            int returnValue = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@Address", SqlDbType.SmallInt,2),
					new SqlParameter("@Name", SqlDbType.VarChar,20),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime)};
            // @AutoID is output only; the procedure returns the key it assigned.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.ControllerNo;
            parameters[2].Value = model.Address;
            parameters[3].Value = model.Name;
            // Add sends only the creator operator and time; the last-modified fields are not
            // passed here.
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;

            DbHelperMSSQL.RunProcedure("Elev_FloorSelector_ADD", parameters, out returnValue);
            // The assigned key is read back through its string form and converted to int.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AC.Entity.Elev_FloorSelector model)
		{
			
			int returnValue = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@Address", SqlDbType.SmallInt,2),
					new SqlParameter("@Name", SqlDbType.VarChar,20),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			// The row is found by model.AutoID, so the entity must already hold a stored key.
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.ControllerNo;
			parameters[2].Value = model.Address;
			parameters[3].Value = model.Name;
			// Update sends the last-modified operator and time instead of the creator fields,
			// which the procedure therefore never receives.
			parameters[4].Value = model.LMOperID;
			parameters[5].Value = model.LMDateTime;

			DbHelperMSSQL.RunProcedure("Elev_FloorSelector_Update", parameters, out returnValue);
			// True only when the helper's out value is positive; zero, such as for an unknown
			// AutoID, gives false.
			if (returnValue > 0) 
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
		public bool Delete(int autoID)
		{
			
			int returnValue = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = autoID;

			DbHelperMSSQL.RunProcedure("Elev_FloorSelector_Delete", parameters,out returnValue);
			// A delete that matches no row reports false in the same way.
			if (returnValue > 0) 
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
		public ALROREN.AC.Entity.Elev_FloorSelector GetModel(int autoID)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = autoID;

			// The reader is disposed by using even when a row is returned early.
			using(IDataReader dr = DbHelperMSSQL.RunProcedure("Elev_FloorSelector_GetModel", parameters))
			{
				// Only the first row counts, and an unknown key returns null.
				if(dr.Read())
				{
					return new ALROREN.AC.Entity.Elev_FloorSelector(dr);
				}
				return null;
			}
		}

        /// <summary>
        /// 获取最大的地址码
        /// </summary>
        /// <param name="controllerNo"></param>
        /// <returns></returns>
        public int GetMaxAddress(string controllerNo)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar, 20) };
            parameters[0].Value = controllerNo;

            // An aggregate without group by always returns exactly one row, so Rows[0] exists; its
            // value is DBNull when the controller has no selectors.
            DataSet ds = DbHelperMSSQL.Query("select max(address) from Elev_FloorSelector where ControllerNo=@ControllerNo",parameters);
            // The first row's cell is checked for DBNull before converting, so a controller with
            // no rows does not throw.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows[0][0] != DBNull.Value)
            {
                return Convert.ToInt32(ds.Tables[0].Rows[0][0]);
            }
            else
            {
                // With no selectors the result is -1, below any stored address: addresses 1, 4 and
                // 5 give 5, while none gives -1.
                return -1;
            }
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<ALROREN.AC.Entity.Elev_FloorSelector> GetList()
        {
            // The list procedure takes no arguments, so an empty array is passed.
            SqlParameter[] parameters = { };
            IList<ALROREN.AC.Entity.Elev_FloorSelector> list = new List<ALROREN.AC.Entity.Elev_FloorSelector>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Elev_FloorSelector_GetList", parameters))
            {
                // Each row becomes an entity, and the using block closes the reader before the
                // list is returned.
                while (dr.Read())
                {
                    list.Add(new ALROREN.AC.Entity.Elev_FloorSelector(dr));
                }
            }
            return list;
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="pageSize">每页大小</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="where">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="recordCount">数据总数</param>
        /// <returns></returns>
        public IList<ALROREN.AC.Entity.Elev_FloorSelector> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            //构建查询条件
            if (string.IsNullOrWhiteSpace(where))
            {
                where = " where 2>1 ";
            }
            // Parameters are bound by name, covering page size, page index, condition, table,
            // columns, order and key column.
            SqlParameter[] parameters ={
                                           new SqlParameter("@PageSize", SqlDbType.Int,4), 
                                           new SqlParameter("@PageIndex", SqlDbType.Int, 4), 
                                           new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
                                           new SqlParameter("@TheTable", SqlDbType.VarChar, 8000), 
                                           new SqlParameter("@SelectField", SqlDbType.VarChar, 8000), 
                                           new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000), 
                                           new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
                                       };
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = where;
            parameters[3].Value = "Elev_FloorSelector";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            parameters[6].Value = "AutoID";
            // The procedure is expected to return the page rows first and the total count in the
            // second table.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            // A null DataSet leaves this empty list and the caller's recordCount unchanged.
            IList<ALROREN.AC.Entity.Elev_FloorSelector> modelList = new List<Entity.Elev_FloorSelector>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    modelList = ALROREN.AC.Entity.Elev_FloorSelector.GetList(ds.Tables[0]);
                }
                // recordCount receives the total number of matches across all pages through the
                // ref argument.
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return modelList;
        }

		#endregion  BasicMethod
	}
}
