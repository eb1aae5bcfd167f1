/*
 * Business layer for the weekly time-section state records and their backups. Live-record calls
 * pass straight through to the data-access object. The backup queries build a where clause from a
 * serial number, optionally with a state, and ask for every row in a single page. The paged
 * Hashtable overload turns the sort arguments into an order-by clause and reports the rows and
 * their count.
 */
using ALROREN.AM.Entity;
using ALROREN.AM.Factory;
using ALROREN.AM.Interface;
using System.Collections;
using System.Collections.Generic;
namespace ALROREN.AM.BLL
{
    /// <summary>
    /// 门锁状态表
    /// </summary>
    public class Acss_TimeSectState
    {
        #region  BasicMethod

        public static Acss_TimeSectState Instance() {
            return new Acss_TimeSectState();
        }
        /// <summary>
        /// Created once per instance and used for both the live and the backup tables.
        /// </summary>
        readonly IAcss_TimeSectState dal = DataAccess.CreateAcss_TimeSectState();
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists() {
            return dal.Exists();
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.Acss_TimeSectState model) {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Acss_TimeSectState model) {
            return dal.Update(model);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID) {
            return dal.Delete(AutoID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Acss_TimeSectState GetModel(int AutoID) {
            return dal.GetModel(AutoID);
        }
        /// <summary>
        /// 根据ControllerNo，门号，WeekNo得到一个对象实体
        /// </summary>
        public Entity.Acss_TimeSectState GetModel(string ControllerNo, int DoorNo, int WeekNo) {
            return dal.GetModel(ControllerNo, DoorNo, WeekNo);
        }
        /// <summary>
        /// 根据groupid，WeekNo获取对象实体
        /// </summary>
        public Entity.Acss_TimeSectState GetModel(int GroupID,int WeekNo){
            return dal.GetModel(GroupID,WeekNo);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.Acss_TimeSectState> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.Acss_TimeSectState> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount) {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// 获得数据列表Hashtable
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder) {
            int totalCount = 0;
            Hashtable hashtable = new Hashtable();
            sortOrder = BuildOrderBy(sortField, sortOrder);

            IList<Entity.Acss_TimeSectState> List = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref totalCount);
            hashtable.Add("data", List);
            // "total" is only added when the data layer returns a list.
            if (List!=null) {
                hashtable.Add("total", totalCount);
            }
            return hashtable;
        }

        /// <summary>
        /// 获取设备备份的工作模式（本地一直存储着最新的）
        /// </summary>
        public IList<Entity.Acss_TimeSectStateBak> GetBakListBySN(string sn)
        {
            int total = 0;
            // A page size of int.MaxValue on page 1 returns every matching backup row. Unlike the
            // other filters in these services, this one starts with "where". Single quotes are
            // doubled, so "A'1" becomes "A''1", and a null sn formats as sn=''.
            return dal.GetBakList(int.MaxValue, 1, string.Format("where sn='{0}' ", sn == null ? null : sn.Replace("'", "''")), "", ref total);
        }

        /// <summary>
        /// 获取设备备份的工作模式
        /// </summary>
        public IList<Entity.Acss_TimeSectStateBak> GetBakListBySN(string sn, int state)
        {
            int total = 0;
            // Same as the one-argument overload, with the integer state added as a second
            // condition.
            return dal.GetBakList(int.MaxValue, 1, string.Format("where sn='{0}' and state={1} ", sn == null ? null : sn.Replace("'", "''"), state), "", ref total);
        }

        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            // A blank or non-whitelisted field gives "", and an unknown direction is dropped, as
            // in the other services.
            if (string.IsNullOrWhiteSpace(sortField)) return "";
            sortField = sortField.Trim();
            foreach (char c in sortField)
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.') return "";
            string direction = sortOrder == null ? "" : sortOrder.Trim();
            if (!direction.Equals("asc", System.StringComparison.OrdinalIgnoreCase) && !direction.Equals("desc", System.StringComparison.OrdinalIgnoreCase))
                direction = "";
            return " order by " + sortField + " " + direction;
        }

        /// <summary>
        /// 增加一条数据备份
        /// </summary>
        public int AddBak(Entity.Acss_TimeSectStateBak model){
            // Backups are added and deleted by their own auto id, separately from the live
            // records.
            return dal.AddBak(model);
        }

        /// <summary>
        /// 删除一条数据备份
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public bool DeleteBak(int autoId)
        {
            return dal.DeleteBak(autoId);
        }



        #endregion  BasicMethod
    }
}
