/*
 * Manages audio check records keyed by the integer AutoId, forwarding each call to a data-access
 * object from the factory. Exists takes no arguments, and Add returns the integer produced by the
 * data layer. The Hashtable paging overload sanitises the sort input through BuildOrderBy, then
 * returns the rows under "data" and the count under "total".
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace MELTERIA.BLL
{
    public class Pub_AudioCheck2
    {
        /// <summary>
        /// Each call creates a separate instance with its own data-access object.
        /// </summary>
        public static Pub_AudioCheck2 Instance()
        {
            return new Pub_AudioCheck2();
        }
        private readonly MELTERIA.Interface.IPub_AudioCheck2 dal = MELTERIA.Factory.DataAccess.CreatePub_AudioCheck2();
        #region  BasicMethod

        public Pub_AudioCheck2()
        { }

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
        public int Add(MELTERIA.Entity.Pub_AudioCheck2 model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_AudioCheck2 model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoId)
        {

            return dal.Delete(AutoId);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_AudioCheck2 GetModel(int AutoId)
        {
            return dal.GetModel(AutoId);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_AudioCheck2> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public IList<MELTERIA.Entity.Pub_AudioCheck2> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }


        /// <summary>
        /// The caller's Where is forwarded unchanged. The sortOrder parameter is overwritten with
        /// the built order clause, and "total" appears only when records is not null.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int recordCount = 0;
            Hashtable ht = new Hashtable();


            sortOrder = BuildOrderBy(sortField, sortOrder);
            IList<MELTERIA.Entity.Pub_AudioCheck2> records = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            ht.Add("data", records);
            if (records != null)
            {
                ht.Add("total", recordCount);
            }
            return ht;
        }

        /// <summary>
        /// Accepts a field made only of letters, digits, '_' and '.', after trimming, and otherwise
        /// returns "". The direction survives only as asc or desc, compared ignoring case, so
        /// "AutoId" with "ASC" yields " order by AutoId ASC".
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField)) return "";
            string field = sortField.Trim();
            foreach (char c in field)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.') return "";
            }
            string direction = (sortOrder ?? "").Trim();
            if (!direction.Equals("asc", StringComparison.OrdinalIgnoreCase) && !direction.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                direction = "";
            }
            return " order by " + field + " " + direction;
        }
        #endregion  BasicMethod
    }
}
