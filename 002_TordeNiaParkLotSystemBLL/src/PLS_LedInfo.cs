/*
 * Business-layer access to LED records: most methods pass straight through to a factory-supplied
 * data-access object, while a few work in memory on lists supplied by the caller or the data
 * layer. GetList(NodeNo) and GetLedNames load lists through the data layer and then filter or join
 * them here. The two list-based GetModel overloads search a list already in memory without
 * touching storage. Instance() returns a new object on each call, each with its own data-access
 * object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.BLL
{
    /// <summary>
    /// PLS_LedInfo
    /// </summary>
    public class PLS_LedInfo
    {
        private readonly IPLS_LedInfo dal = DataAccess.CreatePLS_LedInfo();
        public PLS_LedInfo()
        { }

        public static PLS_LedInfo Instance()
        {
            return new PLS_LedInfo();
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string MapNo, string LedName, int AutoID = 0)
        {
            return dal.Exists(MapNo, LedName, AutoID);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string LedName = "", string LedNo = "")
        {
            return dal.Exists(LedName, LedNo);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string LedName, int AutoID = 0, string LedNo = "")
        {
            return dal.Exists(LedName, AutoID);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool ExistsIP(string LedIP, int AutoID = 0)
        {
            return dal.ExistsIP(LedIP, AutoID);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.PLS_LedInfo model)
        {
            return dal.Add(model);
        }

        public int Add(Entity.PLS_LedInfo model, Entity.PLS_AreaInfo modelArea)
        {
            // The LED and its area model go to the data layer in a single call, and the int it
            // returns is passed back unchanged.
            return dal.Add(model, modelArea);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.PLS_LedInfo model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新明通灯
        /// </summary>
        public bool UpdateByLedNoOrLedName(int arrowAspect, int arrowToLeft, string leftShow, string rightShow, string ledName = "", string ledNo = "")
        {
            return dal.UpdateByLedNoOrLedName(arrowAspect, arrowToLeft,leftShow, rightShow, ledName, ledNo);
        }

        /// <summary>
        /// 更新明通灯
        /// </summary>
        /// <param name="ledno">序列号</param>
        /// <param name="arrowAspect">标志类型</param>
        /// <param name="arrowColor">显示颜色</param>
        /// <param name="arrowAction">显示特效</param>
        /// <param name="remain">保留字段</param>
        /// <returns></returns>
        public bool UpdateByLedNo(string ledno, int arrowAspect, int arrowColor, int arrowAction, int remain)
        {
            return dal.UpdateByLedNo(ledno, arrowAspect, arrowColor, arrowAction, remain);
        }

        public bool Update(Entity.PLS_LedInfo model, Entity.PLS_AreaInfo entityArea)
        {
            return dal.Update(model,entityArea);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {
            return dal.Delete(AutoID);
        }

        public bool Delete(string LedNo)
        {
            return dal.Delete(LedNo);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.PLS_LedInfo GetModel(int AutoID)
        {
            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// Both keys default to empty, so a caller can pass only a LedNo, only a name, or both;
        /// both values are handed on as given.
        /// </summary>
        public Entity.PLS_LedInfo GetModel(string LedNo = "", string ledName = "")
        {
            return dal.GetModel(LedNo, ledName);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.PLS_LedInfo GetModel(string NodeNo, int NodePlace)
        {

            return dal.GetModel(NodeNo, NodePlace);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.PLS_LedInfo GetModel(IList<Entity.PLS_LedInfo> list, int AutoID)
        {
            // Linear scan of a list the caller already holds: returns the first entry whose AutoID
            // matches, or null when none does or the list is empty, with no database call.
            foreach (Entity.PLS_LedInfo model in list)
            {
                if (model.AutoID.Equals(AutoID))
                {
                    return model;
                }
            }
            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.PLS_LedInfo> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获得车位数据列表
        /// </summary>
        public IList<Entity.PLS_LedInfo> GetList(string NodeNo)
        {
            // Loads every LED record and filters here rather than in the query, lower-casing both
            // sides so "N01" matches "n01". Neither the argument nor any stored NodeNo may be
            // null, since ToLower is called on each.
            IList<Entity.PLS_LedInfo> outList = dal.GetList();
            IList<Entity.PLS_LedInfo> list = new List<Entity.PLS_LedInfo>();
            foreach (Entity.PLS_LedInfo item in outList)
            {
                if (item.NodeNo.ToLower() == NodeNo.ToLower())
                    list.Add(item);            
            }
            // A new list is returned, empty when nothing matches.
            return list;
        }

        /// <summary>
        /// 获取指定停车场的明通灯
        /// </summary>
        /// <param name="ParkLotNo">停车场id</param>
        /// <returns></returns>
        public IList<Entity.PLS_LedInfo> GetListByParkLotNo(string ParkLotNo)
        {
            return dal.GetListByParkLotNo(ParkLotNo);
        }

        /// <summary>
        /// 获取指定停车场的明通灯指示的出口
        /// </summary>
        /// <param name="ParkLotNo">停车场id</param>
        /// <returns></returns>
        public string GetLedNames(string ParkLotNo)
        {
            //获取明通灯名称
            var listLedInfo = Instance().GetListByParkLotNo(ParkLotNo).Where(a => a.LedType == 0||a.LedType==6).ToList();
            // The list above comes from a fresh instance's GetListByParkLotNo, keeping only LED
            // types 0 and 6 in the order the data layer returned them.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < listLedInfo.Count; i++)
            {
                // A separator goes before every name but the first, so names A, B and C give "A |
                // B | C"; a single match gives just its name and no match gives an empty string.
                if (i > 0)
                {
                    sb.Append(" | ");
                }

                sb.Append(listLedInfo[i].LedName);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取指定地图的明通灯
        /// </summary>
        /// <param name="MapNo">地图编号</param>
        /// <returns></returns>
        public IList<Entity.PLS_LedInfo> GetListByMapNo(string MapNo)
        {
            return dal.GetListByMapNo(MapNo);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.PLS_LedInfo GetModel(IList<Entity.PLS_LedInfo> list, string NodeNo, int NodePlace)
        {
            // Returns the first entry whose NodeNo and NodePlace both match; unlike
            // GetList(NodeNo) this NodeNo comparison is case-sensitive, and null comes back when
            // nothing matches. An entry with a null NodeNo throws here.
            foreach (Entity.PLS_LedInfo model in list)
            {
                if (model.NodeNo.Equals(NodeNo) && model.NodePlace.Equals(NodePlace))
                {
                    return model;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据节点编号得到明通灯信息
        /// </summary>
        /// <param name="NodeNo"></param>
        /// <returns></returns>
        public IList<Entity.PLS_LedInfo> GetListByNodeNo(string NodeNo)
        {
            return dal.GetListByNodeNo(NodeNo);
        }

        /// <summary>
        /// 根据区域编号得到明通灯信息
        /// </summary>
        /// <param name="AreaNo"></param>
        /// <returns></returns>
        public IList<Entity.PLS_LedInfo> GetListByAreaNo(string AreaNo)
        {
            return dal.GetListByAreaNo(AreaNo);
        }
        #endregion  BasicMethod

        #region ExtensionMethod

        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public IList<Entity.PLS_LedInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy,
            ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public IList<Entity.VM_LedInfo> GetListVM(int PageSize, int PageIndex, string Where, string OrderBy,
            ref int RecordCount)
        {
            // Same paging call as GetList but yields VM_LedInfo view models; RecordCount receives
            // the total of matching rows.
            return dal.GetListVM(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        #endregion  ExtensionMethod
    }
}
