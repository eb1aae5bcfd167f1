/*
 * Business layer for access controllers. Most methods pass straight through to a factory-made
 * data-access object, while a few build their own where clauses, generate the next controller
 * number, or prepare a new, unsaved controller record from the existing ones. GetAutoController
 * loads all controllers, uses the highest-numbered one as a template, picks an address within the
 * requested node, and falls back to fixed defaults when the table is empty. Paged reads share one
 * pattern: an optional where text, an order clause and a ref count filled in by the data layer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TordeNia.CardSystem.Function;

namespace ALROREN.AM.BLL {
	/// <summary>
	/// 数据访问类:Acss_Controller
	/// </summary>
	public class Acss_Controller {
		public static Acss_Controller Instance() {
			return new Acss_Controller();
		}
		/// <summary>
		/// Made by the factory when the wrapper is constructed; every pass-through method of this
		/// wrapper uses it.
		/// </summary>
		private readonly ALROREN.AM.Interface.IAcss_Controller dal=ALROREN.AM.Factory.DataAccess.CreateAcss_Controller();
		public Acss_Controller() { }
		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string FullName, int Address,string NodeNo, int AutoID)
		{
            return dal.Exists(FullName, Address, NodeNo,AutoID);
		}
        /// <summary>
        /// 检测IP是否存在
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="autoID"></param>
        /// <returns></returns>
        public bool ExistsIP(string ip, int autoID)
        {
            return dal.ExistsIP(ip, autoID);
        }
        /// <summary>
        /// 检测硬件序列号是否存在
        /// </summary>
        /// <param name="seqno"></param>
        /// <param name="autoID"></param>
        /// <returns></returns>
        public bool ExistsSeqNo(string seqno,int autoID)
        {
            return dal.ExistsSeqNo(seqno,autoID);
        }
        /// <summary>
        /// 检测指定控制器是否存在报警事件
        /// </summary>
        /// <param name="controllerNo">控制器编号</param>
        /// <returns></returns>
        public bool HasFireAlert(string controllerNo)
        {
            return dal.HasFireAlert(controllerNo);
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ALROREN.AM.Entity.Acss_Controller model)
		{
            return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AM.Entity.Acss_Controller model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// Forwards the controller number and a last-record index to the data layer's matching
        /// overload; the next overload does the same with a fire-alert flag.
        /// </summary>
        public bool Update(string controllerNo,long controllerLastRecordIndex)
        {
            return dal.Update(controllerNo, controllerLastRecordIndex);
        }
        public bool Update(string controllerNo, bool fireAlert)
        {
            return dal.Update(controllerNo, fireAlert);
        }

        /// <summary>
        /// 设置指定控制器所有门的开门延时时间（秒）
        /// </summary>
        /// <param name="controllerNo">控制器编号</param>
        /// <param name="openDelay">时间（1-255）</param>
        /// <returns></returns>
        public bool UpdateDelapTime(string controllerNo, int openDelay)
        {
            return dal.UpdateDelapTime(controllerNo, openDelay);
        }
        /// <summary>
        /// 统一修改门磁状态查询时间
        /// </summary>
        /// <param name="queryInterval"></param>
        /// <returns></returns>
        public bool UnifyQueryInterval(int queryInterval)
        {
            return dal.UnifyQueryInterval(queryInterval);
        }
        public bool ClearOldSysPsw(string controllerNo)
        {
            return dal.ClearOldSysPsw(controllerNo);
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string ControllerNo)
		{
			return dal.Delete(ControllerNo);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ALROREN.AM.Entity.Acss_Controller GetModel(string ControllerNo)
		{
			return dal.GetModel(ControllerNo);
		}
        /// <summary>
        /// 根据监视点ID获取控制器设置(记录当前指定监视信号关联控制器的决策输出)
        /// </summary>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public ALROREN.AM.Entity.Acss_Controller GetModelByRoomID(int roomId)
        {
            int RecordCount = 0;
            // Asks for page 1 with page size 1 among controllers that have a door-set row in the
            // given room. roomId is an int, so only digits are formatted into the subquery. No
            // order is given, so which of several matches comes back is left to the data layer.
            IList<ALROREN.AM.Entity.Acss_Controller> AreaConfig = GetList(1,1,string.Format("where ControllerNo in (select ControllerNo from Acss_DoorSet where RoomID={0})", roomId),"",ref RecordCount);
            // RecordCount, not the list length, decides between the first row and null.
            return RecordCount > 0 ? AreaConfig[0] : null;
        }

        /// <summary>
        /// 自动生成控制器编号
        /// </summary>
        /// <returns></returns>
        public string GetAutoControllerNo()
        {
            int RecordCount = 0;
            // Only the top row among C-prefixed numbers is read, ordered by AutoID first, so the
            // row with the largest AutoID is used even if another row has a higher number.
            IList<ALROREN.AM.Entity.Acss_Controller> list = GetList(1, 1, " where ControllerNo like 'C%' ", " order by AutoID  desc,ControllerNo desc ", ref RecordCount);
            if (RecordCount > 0)
            {
                // Uppercases, strips every C, parses the rest and pads the successor to seven
                // digits: C0000041 gives 41, then 42, then C0000042. A remainder that is not an
                // integer makes Convert.ToInt32 throw FormatException, and successors from
                // 10000000 upward get more than seven digits.
                return "C" + (Convert.ToInt32(list[0].ControllerNo.ToUpper().Replace("C", "")) + 1).ToString("D7");
            }
            else
            {
                return "C0000001";
            }

        }
        /// <summary>
        /// 自动生成新的控制器(根据拓扑结构自动生成地址信息)
        /// </summary>
        /// <param name="NodeNo">服务器编号</param>
        /// <returns></returns>
        public ALROREN.AM.Entity.Acss_Controller GetAutoController(String NodeNo)
        {
            ALROREN.AM.Entity.Acss_Controller newController = new ALROREN.AM.Entity.Acss_Controller();
            int MaxDevID = -1;
            //获取控制器集合，按照编号进行降序排序
            List<ALROREN.AM.Entity.Acss_Controller> list = Acss_Controller.Instance().GetList().OrderByDescending(a => a.ControllerNo).ToList<ALROREN.AM.Entity.Acss_Controller>();
            if (list != null && list.Count > 0)
            {
                #region 设置自动生成的控制器
                // newController is the very object at list[0], not a copy. It keeps the template's
                // other fields, such as AreaIDS and LogicAddr (the latter is raised by one below),
                // and changes to it show through list.
                newController = list[0];
                newController.Channel = null;//控制器串口
                newController.CompanyName = "";//控制器名称可以设置
                newController.Remark = "";
                //新控制器地址为  最大控制器地址的同节点记录 加1             
                List<ALROREN.AM.Entity.Acss_Controller> nodeControllers = list.Where(a => a.NodeNo == NodeNo).OrderByDescending(a => a.Address).ToList<ALROREN.AM.Entity.Acss_Controller>();
                if (nodeControllers != null && nodeControllers.Count > 0)
                {
                    // With no node, the address is one above the highest in use: addresses 3 and 7
                    // give 8.
                    if (string.IsNullOrWhiteSpace(NodeNo))
                    {
                        newController.Address = nodeControllers[0].Address + 1;
                    }
                    else//新增
                    {
                        // With a node, the lowest free slot is reused instead, so addresses 1, 2
                        // and 4 give 3.
                        newController.Address = GetHasNodeAddress(nodeControllers);
                    }
                    // DeviceID comes from the same-node controller with the highest address; with
                    // no such controller it stays -1.
                    MaxDevID = nodeControllers[0].DeviceID;
                }
                else
                {
                    newController.Address = 1;
                }

                newController.CommType = 1;//通讯方式以无线通讯为主
                newController.AutoID = -1;
                newController.DeviceID = MaxDevID; //设置最大的设备ID
                // The right side reads list[0].ControllerNo before this assignment changes it.
                // This matters because list[0] and newController are one object.
                newController.ControllerNo = TordeNia.CardSystem.Function.Common.GetAutoNo(list[0].ControllerNo);
                // AreaIDSName is recomputed from the AreaIDS carried over from the template.
                newController.AreaIDSName = Acss_AreaParams.GetsAreaNoByIDS(newController.AreaIDS);
                //设置新逻辑地址
                newController.LogicAddr += 1;
                #endregion
            }
            else
            {//没有控制器时的初始化
                //编号 C0000001
                newController.ControllerNo = "C0000001";
                // Empty table: the record starts from the entity's own defaults plus these fixed
                // number, address and network values.
                newController.Address = 1;
                newController.AutoID = -999;
                newController.NetMask = "255.255.255.0";
                newController.DnsMain = "202.96.134.133";
                newController.DnsBakup = "8.8.8.8";
            }

            // Applied in both branches, overriding any interval copied from the template.
            newController.DoorStatusQueryInterval = 5;
            return newController;
        }
        /// <summary>
        /// 从当前集合中，检查不存在于指定网络节点中的地址。
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private int GetHasNodeAddress(IEnumerable<ALROREN.AM.Entity.Acss_Controller> list)
        {
            //地址从1-16中查询控制器集使用情况
            for (int i = 1; i < 16; i++)
            {
                // Tries addresses 1 to 15 in order, since i < 16 stops before 16. SingleOrDefault
                // throws InvalidOperationException if two controllers in the list share the
                // address being tried.
                ALROREN.AM.Entity.Acss_Controller acssController = list.SingleOrDefault(a =>
                {
                    return a.Address == i;
                });

                // A slot counts as taken only when its controller has a positive AutoID; a record
                // with AutoID 0 or below leaves the slot free.
                if (acssController != null && acssController.AutoID > 0)
                {
                    continue;
                }
                else
                {
                    return i;
                }
            }
            // When addresses 1 to 15 are all taken, the result falls back to 1.
            return 1;
        }
        /// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AM.Entity.Acss_Controller> GetList()
		{
			return dal.GetList();
		}
        
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AM.Entity.Acss_Controller> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{
			return dal.GetList(PageSize,PageIndex,Where,OrderBy, ref RecordCount);
		}

        /// <summary>
        /// 查询控制器关联节点视图
        /// </summary>
        /// <param name="PageSize"></param>
        /// <param name="PageIndex"></param>
        /// <param name="Where"></param>
        /// <param name="OrderBy"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        public IList<ALROREN.AM.Entity.VW_Acss_ControllerAndNode> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetListVW(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

		/// <summary>
		/// 获取记录条数
		/// </summary>
		public Hashtable GetList(int PageSize,int PageIndex,string Where,string sortField,string sortOrder)
		{
            int RecordCount = 0;
            Hashtable ht = new Hashtable();
            // sortOrder is replaced by the built clause: sortField "Address" with sortOrder "asc "
            // gives " order by Address asc".
            sortOrder = BuildOrderBy(sortField, sortOrder);
            IList<ALROREN.AM.Entity.Acss_Controller> cb = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            // data is always set, possibly to null; total only when a list is returned.
            ht.Add("data", cb);
            if (cb != null) 
            {
                ht.Add("total", RecordCount);
            }
            return ht;
		}

		/// <summary>
		/// Empty unless the trimmed field is a single word or word.word such as "c.NodeNo". Any
		/// direction other than asc or desc, in any letter case, is dropped, leaving a clause with
		/// no direction.
		/// </summary>
		private static string BuildOrderBy(string sortField, string sortOrder)
		{
            if (string.IsNullOrWhiteSpace(sortField) || !Regex.IsMatch(sortField.Trim(), @"^\w+(\.\w+)?$"))
            {
                return "";
            }
            string direction = sortOrder == null ? "" : sortOrder.Trim().ToLowerInvariant();
            if (direction != "asc" && direction != "desc")
            {
                direction = "";
            }
            return " order by " + sortField.Trim() + " " + direction;
		}
		#endregion  BasicMethod

        /// <summary>
        /// 查询指定控制器关联节点信息
        /// </summary>
        /// <param name="ControllerNo"></param>
        /// <returns></returns>
        public ALROREN.AM.Entity.VW_Acss_ControllerAndNode GetControllerAndNode(string ControllerNo)
        {
            ALROREN.AM.Entity.VW_Acss_ControllerAndNode e = new ALROREN.AM.Entity.VW_Acss_ControllerAndNode();
            e.ControllerNo = ControllerNo;
            int RecordCount = 0;
            // Single quotes in the number are doubled and null becomes empty, so C'1 is searched
            // as 'C''1'. The entity e, with only ControllerNo set, is passed along with the view
            // and key names.
            object list = Common.Instance().GetList(e,"VW_Acss_ControllerAndNode", "ControllerNo", 1, 1, 
                string.Format(" where ControllerNo='{0}' ",(ControllerNo ?? "").Replace("'", "''")),"",ref RecordCount);
            // RecordCount decides; the result object is cast to a List of the view type and its
            // first row returned.
            if (RecordCount > 0)
            {
                return (list as System.Collections.Generic.List<ALROREN.AM.Entity.VW_Acss_ControllerAndNode>)[0];
            }
            return null;
        }

        /// <summary>
        /// 检测16进制格式的IP是否存在
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="autoID"></param>
        /// <returns></returns>
        public bool Exists16IP(string ip, int autoID)
        {
            // Forwards to the data layer's hexadecimal-IP check with the given AutoID.
            return this.dal.Exists16IP(ip, autoID);
        }
	}
}
