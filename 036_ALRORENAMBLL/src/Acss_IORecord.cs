/*
 * Business layer for entry and exit records. Basic create, read, update and delete, plus list
 * calls, pass through to one data-access object. Its one model type comes from the MELTERIA.Entity
 * namespace, while the view list uses VW_Acss_IORecord. Two report queries build SQL filter
 * fragments from optional query fields and pass them to the data layer, which returns DataTables.
 * The paged Hashtable overload follows the same "data" and "total" pattern as the other services.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using ALROREN.AM.Entity;
using ALROREN.AM.Factory;
using ALROREN.AM.Interface;
using ALROREN.AM.Unity.Extension;

namespace ALROREN.AM.BLL
{
    /// <summary>
    /// 访问记录服务类
    /// </summary>
    public class Acss_IORecord
    {
        public static Acss_IORecord Instance(){
            return new Acss_IORecord();
        }
        /// <summary>
        /// Created once per instance by the factory and shared by every method.
        /// </summary>
        readonly IAcss_IORecord dal = DataAccess.CreateAcss_IORecord();

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            return dal.Exists();
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(MELTERIA.Entity.Acss_IORecord model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Acss_IORecord model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(long AutoID)
        {
            return dal.Delete(AutoID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Acss_IORecord GetModel(long AutoID)
        {
            return dal.GetModel(AutoID);
        }
        
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Acss_IORecord> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Acss_IORecord> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.VW_Acss_IORecord> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetListVW(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// 获得数据列表分页
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int totalCount = 0;
            Hashtable hashtable = new Hashtable();
            // The result replaces the raw direction with a full order-by clause, or an empty one.
            sortOrder = BuildOrderBy(sortField, sortOrder);

            IList<MELTERIA.Entity.Acss_IORecord> List = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref totalCount);
            hashtable.Add("data", List);
            // "total" is only added when the list is not null.
            if (List != null)
            {
                hashtable.Add("total", totalCount);
            }
            return hashtable;
        }
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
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
        /// 数据可视化-相机周边卡号查询
        /// </summary>
        /// <returns></returns>
        public DataTable GetCardRecord(Pub_CardRecordQuery cardRecordQuery)
        {
            // Each filter adds a fragment that begins with " and", so the string is either empty
            // or starts with " and". It goes to the data layer unchanged, and a null query throws
            // NullReferenceException on the first property read.
            string sqlWhere = string.Empty;

            // SQL Server CONVERT style 110 reads mm-dd-yyyy, so the ToDashedString output has to
            // parse in that style.
            if (cardRecordQuery.IODateTimeFrom != null)
                sqlWhere += string.Format(" and a.IODateTime >= Convert(datetime,'{0}',110) ", cardRecordQuery.IODateTimeFrom.Value.ToDashedString());
            if (cardRecordQuery.IODateTimeTo != null)
                sqlWhere += string.Format(" and a.IODateTime <= Convert(datetime,'{0}',110) ", cardRecordQuery.IODateTimeTo.Value.ToDashedString());
            // Numeric filters are formatted straight into the SQL. Only the two text filters below
            // are passed through FilterSQLForbiddenChar.
            if (cardRecordQuery.RoomId != null)
                sqlWhere += string.Format(" and a.RoomID = {0} ", cardRecordQuery.RoomId.Value);
            if (!string.IsNullOrWhiteSpace(cardRecordQuery.NumNo))
                sqlWhere += string.Format(" and a.NumNo like '%{0}%' ", cardRecordQuery.NumNo.FilterSQLForbiddenChar());
            if (!string.IsNullOrWhiteSpace(cardRecordQuery.UserName))
                sqlWhere += string.Format(" and a.UserName like '%{0}%' ", cardRecordQuery.UserName.FilterSQLForbiddenChar());
            if (cardRecordQuery.DeptId != null)
                sqlWhere += string.Format(" and a.DeptID ={0} ", cardRecordQuery.DeptId.Value);
            if (cardRecordQuery.OpenMode != null)
                sqlWhere += string.Format(" and a.OpenMode ={0} ", cardRecordQuery.OpenMode.Value);

            var dt = dal.GetCardRecord(sqlWhere);

            return dt;
        }

        /// <summary>
        /// Builds the same kind of " and ..." fragment as GetCardRecord, but the column names have
        /// no table alias.
        /// </summary>
        public DataTable GetExceptionEvent(Pub_ExceptionEventQuery query)
        {
            string sqlWhere = string.Empty;

            if (query.IoDateTimefrom != null)
                sqlWhere += string.Format(" and IODateTime >= Convert(datetime,'{0}',110) ", query.IoDateTimefrom.Value.ToDashedString());
            if (query.IoDateTimeTo != null)
                sqlWhere += string.Format(" and IODateTime <= Convert(datetime,'{0}',110) ", query.IoDateTimeTo.Value.ToDashedString());
            if (query.RoomId != null)
                sqlWhere += string.Format(" and RoomID = {0} ", query.RoomId.Value);
            if (query.openMode != null)
                sqlWhere += string.Format(" and openMode ={0} ", query.openMode.Value);

            DataTable dt = dal.GetExceptionEvent(sqlWhere);

            return dt;
         }


    }
}
