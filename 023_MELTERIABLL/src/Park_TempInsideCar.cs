/*
 * Forwards every operation on Park_TempInsideCar entities to a data access object from DataAccess.
 * Besides add, update, delete and lookup by carId, it offers an existence check and an update
 * keyed by plate number. AddHistory hands the model to dal's history insert instead of the
 * ordinary one. The Hashtable GetList overload checks the sort field and direction through
 * BuildOrderBy, queries a page, and packs the rows and total count under "data" and "total".
 */
using MELTERIA.Factory;
using MELTERIA.Interface;
using System.Collections;
using System.Collections.Generic;
namespace MELTERIA.BLL
{
    /// <summary>
    /// 在场临时车信息
    /// </summary>
    public class Park_TempInsideCar
    {
        public static Park_TempInsideCar Instance()
        {
            return new Park_TempInsideCar();
        }
        private readonly IPark_TempInsideCar dal = DataAccess.CreatePark_TempInsideCar();
        public Park_TempInsideCar()
        { }

        /// <summary>
        /// Accepts a field of letters, digits, '_' and '.' only, and a direction that is empty, asc
        /// or desc ignoring case; anything else throws ArgumentException. ("CarID", null) gives "
        /// order by CarID " with a trailing space.
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField))
            {
                return "";
            }
            string field = sortField.Trim();
            foreach (char c in field)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
                {
                    throw new System.ArgumentException("sortField");
                }
            }
            string order = sortOrder == null ? "" : sortOrder.Trim();
            if (order.Length > 0
                && !string.Equals(order, "asc", System.StringComparison.OrdinalIgnoreCase)
                && !string.Equals(order, "desc", System.StringComparison.OrdinalIgnoreCase))
            {
                throw new System.ArgumentException("sortOrder");
            }
            return " order by " + field + " " + order;
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录（同一个车牌）
        /// </summary>
        public bool Exists(string plate)
        {
            // The plate is handed to dal as given; no trimming or case change is applied here.
            return dal.Exists(plate);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Park_TempInsideCar model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据至——历史数据
        /// </summary>
        public int AddHistory(MELTERIA.Entity.Park_TempInsideCar model)
        {
            // Add and AddHistory are separate calls; neither calls the other or deletes anything
            // here.
            return dal.AddHistory(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(string plateNo)
        {
            // Only the plate number is passed; which columns change is decided by dal.
            return dal.Update(plateNo);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Park_TempInsideCar model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int carId)
        {
            return dal.Delete(carId);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Park_TempInsideCar GetModel(int carId)
        {
            return dal.GetModel(carId);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Park_TempInsideCar> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获得分页数据
        /// </summary>
        public IList<MELTERIA.Entity.Park_TempInsideCar> GetList(int pageSize, int pageIndex, string where, string orderBy, 
                                                                ref int recordCount)
        {
            // orderBy goes to dal unchanged, without the BuildOrderBy check used by the Hashtable
            // overload.
            return dal.GetList(pageSize, pageIndex, where, orderBy, ref recordCount);
        }

        /// <summary>
        /// 获取分页列表
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="where"></param>
        /// <param name="sortField"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public Hashtable GetList(int pageSize, int pageIndex, string where, string sortField, string sortOrder)
        {
            int totalCount = 0;

            Hashtable rs = new Hashtable();

            // A blank sortField discards whatever sortOrder held, so a direction alone never
            // reaches dal.
            if (!string.IsNullOrWhiteSpace(sortField))
            {
                // sortOrder now holds the full order-by text and is passed to dal as its orderBy
                // argument.
                sortOrder = BuildOrderBy(sortField, sortOrder);
            }
            else
            {
                sortOrder = "";
            }
            
            IList<MELTERIA.Entity.Park_TempInsideCar> lists = dal.GetList(pageSize, pageIndex,
                                                where, sortOrder, ref totalCount);

            rs.Add("data", lists);
            // A null list leaves the "total" key out of the result.
            if (lists != null)
                rs.Add("total", totalCount);

            return rs;

        }

        #endregion  BasicMethod
    }
}
