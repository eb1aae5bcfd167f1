/*
 * Business layer for elevator controllers and their links to maps. Base elevator rows and map-link
 * rows go through one IPLS_Elevator data-access object. Add, Update and Delete keep the two in
 * step by touching the link only after the base call reports success. GetListWithValidFloorName
 * matches each elevator's floor id list against floor categories read through PLS_Category. The
 * Hashtable GetList turns a sort field and direction into an order-by clause via BuildOrderBy
 * before paging. Because the constructor is private, Instance() is the only way to get an object
 * from outside.
 */
using System;
using System.Collections.Generic;
namespace TordeNia.ParkLotSystem.BLL
{
	/// <summary>
	/// PLS_Elevator
	/// </summary>	
    public class PLS_Elevator
    {
        public static PLS_Elevator Instance()
        {
            return new PLS_Elevator();
        }
        /// <summary>
        /// The factory creates this once per instance, and every method uses it.
        /// </summary>
        private readonly TordeNia.ParkLotSystem.Interface.IPLS_Elevator dal = TordeNia.ParkLotSystem.Factory.DataAccess.CreatePLS_Elevator();
        private PLS_Elevator()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string elevatorNo)
        {
            return dal.Exists(elevatorNo);
        }

        /// <summary>
        /// 判断是否存在新名称
        /// </summary>
        public bool Exists(string elevatorNo, string fullName)
        {
            return dal.Exists(elevatorNo, fullName);
        }

        /// <summary>
        /// 判断是否存在新名称
        /// </summary>
        public bool ExistsName(string fullName)
        {
            return dal.ExistsName(fullName);
        }

        /// <summary>
        /// 是否存在地图关联记录
        /// </summary>
        public bool ExistsMapElevator(string elevatorNo)
        {
            return dal.ExistsMapElevator(elevatorNo);
        }

        /// <summary>
        /// 判断地图中是否存在该按钮名称
        /// </summary>
        public bool ExistsMapElevatorButtonName(string elevatorNo, string buttonName, string mapNo)
        {
            return dal.ExistsMapElevatorButtonName(elevatorNo, buttonName, mapNo);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(TordeNia.ParkLotSystem.Entity.PLS_Elevator model)
        {
            //如果新插入成功则添加相应关联表关系
            bool ret = dal.Add(model);
            // The map link is added only when the base insert succeeded. Its own result is
            // ignored, so the return value reflects the base insert alone.
            if (ret)
            {
                dal.AddMapElevator(model);
            }
            return ret;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool AddMapElevator(TordeNia.ParkLotSystem.Entity.PLS_Elevator model)
        {
            return dal.AddMapElevator(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_Elevator model, bool onlyUpdateInfo = false)
        {
            //更新基础信息
            bool ret = dal.Update(model);

            //是否需要一并更新地图关联信息
            if (ret && !onlyUpdateInfo)
            {
                //如果不存在则插入记录，如果存在则更新记录
                if (dal.ExistsMapElevator(model.NetMapObjectNo, model.MapNo))
                {
                    // The link is updated if one exists for NetMapObjectNo and MapNo, otherwise it
                    // is inserted. Passing onlyUpdateInfo true skips this step, and so does a
                    // failed base update. The link result never changes the returned value.
                    dal.UpdateMapElevator(model);
                }
                else
                {
                    dal.AddMapElevator(model);
                }
            }
            return ret;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string elevatorNo)
        {
            //如果删除成功则删除相应关联表关系
            bool ret = dal.Delete(elevatorNo);
            if (ret)
            {
                // Map links for this elevator number are removed only after the base row was
                // deleted, and the link result is not returned.
                dal.DeleteMapElevator(elevatorNo);
            }
            return ret;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteMapElevator(string elevatorNo, string mapNo)
        {
            return dal.DeleteMapElevator(elevatorNo, mapNo);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_Elevator GetModel(string elevatorNo)
        {
            return dal.GetModel(elevatorNo);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_Elevator GetMapElevator(string elevatorNo, string mapNo)
        {
            return dal.GetMapElevator(elevatorNo, mapNo);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_Elevator> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获得数据列表 增加名称赋值
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_Elevator> GetListWithValidFloorName()
        {
            IList<TordeNia.ParkLotSystem.Entity.PLS_Elevator> list = dal.GetList();
            // An empty result comes back as null rather than an empty list, so callers must check
            // for null.
            if (list == null || list.Count==0)
                return null;

            Int32 recordCount = 0;
            // Reads at most 100 floor categories (code Floor, pid not 0) sorted by ordernum. Names
            // are therefore appended in ordernum order, not in the order the ids appear in
            // ValidFloors.
            IList<TordeNia.ParkLotSystem.Entity.PLS_Category> floorlist = PLS_Category.Instance().GetList(100, 1, " where code='Floor' and pid<>0 ",
                                                                            " order by ordernum ", ref recordCount);
            if(floorlist!=null && floorlist.Count>0)
             foreach(var m in list)
             {
                 if (String.IsNullOrEmpty(m.ValidFloors))
                     continue;

                 foreach(var n in floorlist)
                 {
                     // ValidFloors is treated as space-separated ids; the leading and trailing
                     // spaces make "3" match " 3 " as a whole word only, not the start of " 31".
                     if ((" "+ m.ValidFloors + " ").IndexOf(" " + n.AutoID.ToString() + " ", StringComparison.Ordinal)<0)
                          continue;
                     // Names are joined with commas onto any existing value; for example,
                     // ValidFloors "3 5" with floor 3 named B1 and floor 5 named B2 gives "B1,B2".
                     // If floorlist is null or empty, the list is returned with names untouched.
                     if (!String.IsNullOrEmpty(m.ValidFloorNames))
                         m.ValidFloorNames += ",";
                     m.ValidFloorNames += n.FullName;
                 }
             }
            return list;
        }

        /// <summary>
        /// 获得数据列表 指定电梯控制器不在指定地图内
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_Elevator> GetListOutMap(string mapNo)
        {
            return dal.GetListOutMap(mapNo);
        }

        /// <summary>
        /// 获得数据列表 指定电梯控制器在指定地图内
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_Elevator> GetListInMap(string mapNo)
        {
            return dal.GetListInMap(mapNo);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_Elevator> GetList(Int32 pageSize, Int32 pageIndex, string where, string orderBy, ref Int32 recordCount)
        {
            return dal.GetList(pageSize, pageIndex, where, orderBy, ref recordCount);
        }

        /// <summary>
        /// 通过地图编号获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_Elevator> GetListByMapNo(string mapNo)
        {
            Int32 RecordCount = 0;
            // A page size of int.MaxValue asks for all matching rows in one page. A null mapNo
            // becomes an empty string, and single quotes are doubled.
            return dal.GetList(int.MaxValue, 1, string.Format(" where MapNo='{0}' ", (mapNo ?? "").Replace("'", "''")), "", ref RecordCount);
        }

        public System.Collections.Hashtable GetList(Int32 pageSize, Int32 pageIndex, string where, string sortField, string sortOrder)
        {
            Int32 RecordCount = 0;
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            // sortOrder is reused to hold the full order-by clause. The clause is empty when the
            // field is blank or rejected.
            sortOrder = BuildOrderBy(sortField, sortOrder);
            IList<TordeNia.ParkLotSystem.Entity.PLS_Elevator> rows = dal.GetList(pageSize, pageIndex, where, sortOrder, ref RecordCount);
            // "data" is always present, even when rows is null. "total" is added only when rows is
            // not null, so readers of the table must allow for a missing total.
            ht.Add("data", rows);
            if (rows != null)
            { ht.Add("total", RecordCount); }
            return ht;
        }

        /// <summary>
        /// Returns an order-by clause or an empty string. A blank field, or one containing any
        /// character other than a letter, digit, underscore or dot, yields no sorting at all. After
        /// trimming, the direction is kept only if it is asc or desc in any case. Examples:
        /// ("p.Name", " DESC ") gives " order by p.Name DESC"; ("Name;x", "asc") gives ""; ("Name",
        /// "up") gives " order by Name " with no direction.
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (String.IsNullOrWhiteSpace(sortField))
                return "";
            string field = sortField.Trim();
            foreach (char c in field)
            {
                // Char.IsLetterOrDigit also accepts Unicode letters, so non-Latin column names
                // pass this check.
                if (!Char.IsLetterOrDigit(c) && c != '_' && c != '.')
                    return "";
            }
            string direction = (sortOrder ?? "").Trim();
            if (!direction.Equals("asc", StringComparison.OrdinalIgnoreCase) && !direction.Equals("desc", StringComparison.OrdinalIgnoreCase))
                direction = "";
            return " order by " + field + " " + direction;
        }

        #endregion  ExtensionMethod
    }
}
