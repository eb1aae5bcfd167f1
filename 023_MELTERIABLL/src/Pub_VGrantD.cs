/*
 * Forwards Pub_VGrantD operations to a data access object from DataAccess and converts DataSet
 * results into entity lists. GetModelList fetches a DataSet for a where string and turns its first
 * table into entities through DataTableToList, which calls dal.DataRowToModel for each row. There
 * is no Instance() factory, so callers create the wrapper with new.
 */
using MELTERIA.Factory;
using MELTERIA.Interface;
using System.Data;
namespace MELTERIA.BLL
{
    /// <summary>
	/// Pub_VGrantD
	/// </summary>
	public class Pub_VGrantD
	{
        private readonly IPub_VGrantD dal = DataAccess.CreatePub_VGrantD();
		public Pub_VGrantD()
		{}

        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int AutoID)
        {
            return dal.Exists(AutoID);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_VGrantD model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_VGrantD model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {
            
            return dal.Delete(AutoID);
        }

        /// <summary>
        /// 根据GrantID删除
        /// </summary>
        /// <param name="grantID"></param>
        /// <returns></returns>
        public bool DeleteByGrantID(int grantID)
        {

            return dal.DeleteByGrantID(grantID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_VGrantD GetModel(int AutoID)
        {
            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            return dal.GetList(Top, strWhere, filedOrder);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.List<MELTERIA.Entity.Pub_VGrantD> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // Only the first table of the DataSet is converted; any others are ignored.
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
		/// 获得数据列表
		/// </summary>
        public System.Collections.Generic.List<MELTERIA.Entity.Pub_VGrantD> DataTableToList(DataTable dt)
		{
            System.Collections.Generic.List<MELTERIA.Entity.Pub_VGrantD> modelList = new System.Collections.Generic.List<MELTERIA.Entity.Pub_VGrantD>();
			int rowsCount = dt.Rows.Count;
			// An empty table skips the loop and returns an empty list, never null.
			if (rowsCount > 0)
			{
                MELTERIA.Entity.Pub_VGrantD model;
				for (int n = 0; n < rowsCount; n++)
				{
                    model = dal.DataRowToModel(dt.Rows[n]);
					// Rows for which DataRowToModel returns null are skipped, so the result can be
					// shorter than the row count: 5 rows with one null model give 4 entities.
					if (model != null)
					{
						modelList.Add(model);
					}
				}
			}
			return modelList;
		}

		/// <summary>
        /// 获得全部数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Goes through GetList(string) rather than calling dal directly, so any change to that
			// method applies here too.
			return GetList("");
		}

        public System.Collections.Generic.List<MELTERIA.Entity.Pub_VGrantD> GetListByGrantID(int grantID)
        {
            // Unlike GetModelList, this returns dal's list as is, without DataTableToList.
            return dal.GetListByGrantID(grantID);
        }

    }
}
