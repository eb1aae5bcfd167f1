/*
 * Manages node down status records through an IPLS_NodeDownStatus object from the factory. Besides
 * plain delegation it offers two status setters. Update(nodeid, status) updates with operator 0.
 * UpdateStatus first checks whether the node has a record, then either updates it or inserts a new
 * record holding the node and status.
 */
using System.Data;
using System.Collections.Generic;

using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Interface;
namespace TordeNia.ParkLotSystem.BLL
{
	/// <summary>
	/// 业务逻辑类PLS_NodeDownStatus 的摘要说明。
	/// </summary>
    public  class PLS_NodeDownStatus
    {
        /// <summary>
        /// Returns a new object, with its own data-access object, on every call.
        /// </summary>
        public static PLS_NodeDownStatus Instance()
        {
            return new PLS_NodeDownStatus();
        }

        readonly IPLS_NodeDownStatus dal = DataAccess.CreatePLS_NodeDownStatus();

        #region  BasicMethod

        /// <summary>
        /// 构造函数
        /// </summary>
        public PLS_NodeDownStatus()
		{
		}

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int NodeID)
        {
            // Checks by NodeID, not by the AutoID that Delete and GetModel use.
            return dal.Exists(NodeID);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TordeNia.ParkLotSystem.Entity.PLS_NodeDownStatus model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_NodeDownStatus model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新状态
        /// </summary>
        public bool Update(int nodeid, int status)
        {
            // Passes 0 as the operator and does not check first that the node has a record.
            return dal.Update(nodeid, status, 0);
        }

        /// <summary>
        /// 更新状态
        /// </summary>
        public bool UpdateStatus(int nodeid, int status, int Operator = 0)
        {
            // Exists runs before choosing between update and insert, so this makes two separate
            // database calls.
            if (Exists(nodeid))
            {
                return dal.Update(nodeid, status, Operator);
            }
            else
            {
                // On the insert path only NodeID and Status are set, so the Operator argument is
                // not stored.
                TordeNia.ParkLotSystem.Entity.PLS_NodeDownStatus model = new TordeNia.ParkLotSystem.Entity.PLS_NodeDownStatus();
                model.NodeID = nodeid;
                model.Status = status;
                var effect = Add(model);
                // An Add result greater than zero counts as success. For example, 1 returns true,
                // while 0 or a negative value returns false.
                if (effect > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {
            
			// Deletes by AutoID, not by NodeID.
			return dal.Delete(AutoID);
        }
      

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_NodeDownStatus GetModel(int AutoID)
        {
            
	        return dal.GetModel(AutoID);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_NodeDownStatus> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_NodeDownStatus> GetList(int PageSize, int PageIndex, string Where, string OrderBy,ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
       

        #endregion  BasicMethod
    }
}
