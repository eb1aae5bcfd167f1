/*
 * Business-layer wrapper over the controller data-access object. Most methods forward straight to
 * dal, while the numbering helpers derive a next controller number, a free address and a prefilled
 * template from existing rows. GetAutoControllerNo and the sorted Hashtable GetList reuse the
 * paged GetList, and GetAutoController reuses the full list plus GetHasNodeAddress. Each instance
 * holds its own dal created at construction, and Instance() returns a new object on every call, so
 * no state is shared between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using TordeNia.CardSystem.Function;
using MELTERIA.Factory;
using MELTERIA.Interface;
using MELTERIA.Entity;
namespace MELTERIA.BLL
{
    /// <summary>
    /// Acss_Controller数据访问逻辑
    /// </summary>
    public class Acss_Controller
    {
        /// <summary>
        /// Acss_Controller实例化
        /// </summary>
        /// <returns>Acss_Controller实例化对象</returns>
        public static Acss_Controller Instance()
        {
            return new Acss_Controller();
        }
        #region 构造函数
        /// <summary>
        /// Built by the factory when the object is constructed; every data method here reads or
        /// writes through this field.
        /// </summary>
        private readonly IAcss_Controller dal = DataAccess.CreateAcss_Controller();
        /// <summary>
        /// 构造函数
        /// </summary>
        public Acss_Controller()
        { }
        #endregion

        /// <summary>
        /// <para>功能描述：是否存在该记录</para>
        /// <para>传入参数：实体</para>
        /// </summary>
        /// <param name="FullName">实体属性名，如:Name=%|=&Name like '%abc%',Name=abc|=&Name='abc'</param>
        /// <returns>存在返回true,否则返回false</returns>
        public bool Exists(string FullName, int Address, string NodeNo, int AutoID)
        {
            return dal.Exists(FullName, Address, NodeNo, AutoID);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Acss_Controller model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Acss_Controller model)
        {
            return dal.Update(model);
        }

        public bool Delete(string ControllerNo)
        {
            return dal.Delete(ControllerNo);
        }

        /// <summary>
        /// 根据ControllerNo获取Acss_Controller
        /// </summary>
        public MELTERIA.Entity.Acss_Controller GetModel(string ControllerNo)
        {
            return dal.GetModel(ControllerNo);
        }

        /// <summary>
        /// 获取Acss_Controller自动编号
        /// </summary>
        /// <returns>返回C0000001格式的自动编号</returns>
        public string GetAutoControllerNo()
        {
            int totalCount = 0;
            // Asks for one row (page size 1, page 1) among numbers starting with C, highest AutoID
            // first, so ControllerList[0] is the latest-created controller and totalCount tells
            // whether any exist.
            var ControllerList = GetList(1, 1, " where ControllerNo like 'C%' ", " order by AutoID  desc,ControllerNo desc ", ref totalCount);
            if (totalCount > 0)
            {
                // Removes every C, parses the rest and pads the increment to seven digits:
                // C0000041 gives 41, then 42, then C0000042. A remainder that is not an integer
                // makes Convert.ToInt32 throw.
                return "C" + (Convert.ToInt32(ControllerList[0].ControllerNo.ToUpper().Replace("C", "")) + 1).ToString("D7");
            }
            else
            {
                return "C0000001";
            }
        }


        /// <summary>
        /// 根据区域ID获取自动控制器
        /// </summary>
        /// <param name="NodeNo">区域ID</param>
        /// <returns></returns>
        public MELTERIA.Entity.Acss_Controller GetAutoController(string NodeNo)
        {
            var m = new MELTERIA.Entity.Acss_Controller();
            int iDeviceID = -1;
            // Sorts by ControllerNo as text, highest first, so index 0 holds the highest number; m
            // becomes that same object, so the edits below change the list entry itself.
            var ControllerList = Instance().GetList().OrderByDescending(a => a.ControllerNo).ToList();
            if (ControllerList != null && ControllerList.Count > 0)
            {
                m = ControllerList[0];
                // Only controllers of the requested node, highest address first; its first entry
                // supplies the base address and the DeviceID.
                var NodeControllerList = ControllerList.Where(a => a.NodeNo == NodeNo).OrderByDescending(a => a.Address).ToList();

                if (NodeControllerList != null && NodeControllerList.Count > 0)
                {
                    if (string.IsNullOrWhiteSpace(NodeNo))
                    {
                        // With a blank node the address follows the highest one with no upper
                        // limit, e.g. addresses 3 and 7 give 8.
                        m.Address = NodeControllerList[0].Address + 1;
                    }
                    else
                    {
                        //取出Node值候补
                        m.Address = GetHasNodeAddress(NodeControllerList);
                    }
                    // DeviceID comes from the node's highest-address controller; when the node has
                    // none it stays -1.
                    iDeviceID = NodeControllerList[0].DeviceID;
                }
                else
                {
                    m.Address = 1;
                }
                // The two branches leave different AutoID values, -1 here and -999 when no
                // controller exists, so a caller can tell them apart.
                m.AutoID = -1;
                m.DeviceID = iDeviceID;
                m.ControllerNo = TordeNia.CardSystem.Function.Common.GetAutoNo(ControllerList[0].ControllerNo);
                m.AreaIDSName=Acss_AreaParams.GetsAreaNoByIDS(m.AreaIDS);
                // LogicAddr is taken from the copied controller and raised by one.
                m.LogicAddr += 1;
            }
            else//无记录时设置为默认值
            {
                m.ControllerNo = "C0000001";
                m.Address = 1;
                m.AutoID = -999;
            }
            return m;
        }

        /// <summary>
        /// 地址从1到15 如果某地址没有被使用直接返回，如果都占用则返回1
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private int GetHasNodeAddress(IEnumerable<MELTERIA.Entity.Acss_Controller> list)
        {
            for (int i = 1; i < 16; i++)
            {
                // An address counts as taken only when an entry holds it with a positive AutoID;
                // SingleOrDefault throws if two entries share the same address.
                var v = list.SingleOrDefault(a => a.Address == i);
                if (v != null && v.AutoID > 0)
                {
                    continue;
                }
                // Example: entries at 1 and 2 with positive AutoIDs and none at 3 return 3.
                return i;
            }
            return 1;
        }



        /// <summary>
        /// 获取记录列表
        /// </summary>
        /// <returns>记录</returns>
        public IList<MELTERIA.Entity.Acss_Controller> GetList()
        {
            return dal.GetList();

        }

        /// <summary>
        /// 获取记录列表，按分页获取数据
        /// </summary>
        /// <returns>记录</returns>
        public IList<MELTERIA.Entity.Acss_Controller> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }


        /// <summary>
        /// 获取记录列表，按分页获取数据
        /// </summary>
        /// <returns>记录</returns>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int totalCount = 0;
            var NewsList = new Hashtable();
            // Only a name made of letters, digits, underscore, dot and square brackets goes into
            // the ORDER BY text; anything else drops sorting entirely.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[A-Za-z0-9_\.\[\]]+$"))
            {
                string direction = (sortOrder ?? string.Empty).Trim();
                // Direction is kept only when it is asc or desc in any case, so sortField Address
                // with sortOrder " DESC" becomes " order by Address DESC".
                if (!direction.Equals("asc", StringComparison.OrdinalIgnoreCase) && !direction.Equals("desc", StringComparison.OrdinalIgnoreCase))
                {
                    direction = "";
                }
                sortOrder = " order by " + sortField + " " + direction + "";
            }
            else
            {
                sortOrder = "";
            }
            IList<MELTERIA.Entity.Acss_Controller> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref totalCount);
            NewsList.Add("data", list);
            // A null list leaves the table with the data key only and no total.
            if (list != null)
            {
                NewsList.Add("total", totalCount);
            }
            return NewsList;
        }


        /// <summary>
        /// 获取设备信息
        /// </summary>
        /// <param name="ControllerNo">设备编号</param>
        /// <returns>设备信息</returns>
        public VW_Acss_ControllerAndNode GetControllerAndNode(string ControllerNo)
        {
           var v=new VW_Acss_ControllerAndNode(){ControllerNo=ControllerNo};
            int total = 0;
            // Single quotes in the number are doubled before it is placed into the where text; the
            // query asks for one row of the view keyed by ControllerNo.
            var list = Common.Instance().GetList(v, typeof(VW_Acss_ControllerAndNode).Name, "ControllerNo", 1, 1, string.Format(" where ControllerNo='{0}' ", (ControllerNo ?? string.Empty).Replace("'", "''")), "", ref total);
            if (total > 0)
            {
                // d[0] is the single row the query was limited to.
                var d = list as List<VW_Acss_ControllerAndNode>;
                return d[0];
            }
            return null;
        }
    }

}
