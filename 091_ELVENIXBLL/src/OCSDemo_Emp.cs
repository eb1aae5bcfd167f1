/*
 * Business-layer facade over the IOCSDemo_Emp data-access object from
 * DataAccess.CreateOCSDemo_Emp. Each public method passes its arguments to that object and returns
 * its result: add, update, delete, lookups by ID or card, recharge, subsidy, consumption-frequency
 * settings and the terminal consumption calls. The GetList and GetSubsidyList overloads without a
 * ref count wrap a paged result in a Hashtable with the keys "data" and "total". The only logic of
 * its own is BuildOrderBy, which turns a sort field and direction into an order-by clause or an
 * empty string. Instance returns a new object on each call, and each object gets its own
 * data-access object when it is constructed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ELVENIX.Entity;
using ELVENIX.Factory;
using ELVENIX.Interface;
using System.Collections;
using System.Text.RegularExpressions;
namespace ELVENIX.BLL
{
    /// <summary>
    /// 消费机临时表_业务逻辑类OCSDemo_Emp 的摘要说明。
    /// </summary>
    public class OCSDemo_Emp
    {
        /// <summary>
        /// Returns an empty string unless the trimmed field is one or more word-character names
        /// joined by dots; the direction is kept only if it is asc or desc in any case. Example:
        /// ("e.CardNO ", " DESC") gives " order by e.CardNO DESC"; ("CardNO", "up") gives " order
        /// by CardNO " with no direction; ("Card NO", "asc") gives "".
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField) || !Regex.IsMatch(sortField.Trim(), @"^\w+(\.\w+)*$"))
                return "";
            // A null direction is treated as empty, so the Equals checks below never see null.
            string order = (sortOrder ?? "").Trim();
            if (!order.Equals("asc", StringComparison.OrdinalIgnoreCase) && !order.Equals("desc", StringComparison.OrdinalIgnoreCase))
                order = "";
            return " order by " + sortField.Trim() + " " + order;
        }

        public static OCSDemo_Emp Instance()
        {
            return new OCSDemo_Emp();
        }

        /// <summary>
        /// Created once per instance from the factory; every method below depends on it.
        /// </summary>
        private readonly IOCSDemo_Emp dal = DataAccess.CreateOCSDemo_Emp();
        public OCSDemo_Emp()
        { }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(ELVENIX.Entity.OCSDemo_Emp model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ELVENIX.Entity.OCSDemo_Emp model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 充值
        /// </summary>
        public bool Recharge(ELVENIX.Entity.OCSDemo_Emp model)
        {
            return dal.Recharge(model);
        }

        /// <summary>
        /// 设置消费频率
        /// </summary>
        /// <param name="times2h"></param>
        /// <param name="times24h"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        public bool SetConsumptionFrequency(string times2h, string times24h, string amount)
        {
            // The three settings are passed on as strings, with no parsing or range check in this
            // layer.
            return dal.SetConsumptionFrequency(times2h, times24h, amount);
        }

        /// <summary>
        /// 获取消费频率设置
        /// </summary>
        /// <returns></returns>
        public DataTable GetConsumptionFrequency()
        {
            return dal.GetConsumptionFrequency();
        }

        /// <summary>
        /// 补助
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Subsidy(ELVENIX.Entity.OCSDemo_Emp model)
        {
            return dal.Subsidy(model);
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
        public ELVENIX.Entity.OCSDemo_Emp GetModel(long AutoID)
        {

            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 根据卡号得到一个对象实体
        /// </summary>
        public ELVENIX.Entity.OCSDemo_Emp GetModelForCardNO(string CardNO)
        {
            return dal.GetModelForCardNO(CardNO);
        }

        /// <summary>
        /// 根据卡号得到一个对象实体
        /// </summary>
        public ELVENIX.Entity.OCSDemo_Emp GetModelByCardId(string cardId)
        {
            return dal.GetModelByCardId(cardId);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public IList<ELVENIX.Entity.OCSDemo_Emp> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // OrderBy is passed through as given; unlike the Hashtable overload, this one builds
            // no clause, and RecordCount is filled by the data layer.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="PageSize"></param>
        /// <param name="PageIndex"></param>
        /// <param name="Where"></param>
        /// <param name="sortField"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int recordCount = 0;

            Hashtable ht = new Hashtable();

            // The sortOrder parameter is reused to hold the whole order-by clause, which the data
            // layer then receives as its OrderBy argument.
            sortOrder = BuildOrderBy(sortField, sortOrder);

            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            // "data" is always added, even when the list is null, while "total" is added only for
            // a non-null list, so callers cannot assume both keys are present.
            ht.Add("data", list);

            if (list != null)
                ht.Add("total", recordCount);

            return ht;
        }

        /// <summary>
        /// 获取领导补助信息列表
        /// </summary>
        /// <param name="PageSize"></param>
        /// <param name="PageIndex"></param>
        /// <param name="condition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortOrder"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        public IList<ELVENIX.Entity.OCSDemo_Emp> GetSubsidyList(int PageSize, int PageIndex, TollConsumeCardCondition condition, string sortField, string sortOrder, ref int RecordCount)
        {
            // Sort field and order reach the data layer as two separate raw values here, not as a
            // clause built by BuildOrderBy.
            return dal.GetSubsidyList(PageSize, PageIndex, condition, sortField, sortOrder, ref RecordCount);
        }

        /// <summary>
        /// 获取领导补助信息列表
        /// </summary>
        /// <param name="PageSize"></param>
        /// <param name="PageIndex"></param>
        /// <param name="condition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public Hashtable GetSubsidyList(int PageSize, int PageIndex, TollConsumeCardCondition condition, string sortField, string sortOrder)
        {
            int recordCount = 0;

            Hashtable ht = new Hashtable();

            // Same Hashtable shape as GetList: "data" always, "total" only when the list is not
            // null.
            var list = dal.GetSubsidyList(PageSize, PageIndex, condition, sortField, sortOrder, ref recordCount);
            ht.Add("data", list);

            if (list != null)
                ht.Add("total", recordCount);

            return ht;
        }

        /// <summary>
        /// 消费查询卡信息
        /// </summary>
        /// <param name="terminalId"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public FindCardResult ConsumeFindCard(string cardId, int terminalId)
        {
            // The result comes straight from the data layer; this layer adds no check of the card
            // or terminal.
            return dal.ConsumeFindCard(cardId, terminalId);
        }

        /// <summary>
        /// 保存消费记录
        /// </summary>
        /// <returns></returns>
        public int ConsumeSaveRecord(DateTime receiveDatetime, string cardId, int empSysId, int termac, string inoutType, decimal inoutMoney, decimal remain, decimal remain2, int cardrecid, int recposition, int zhbz, int bzph, ref string msg)
        {
            // msg is passed by reference so the data layer can hand a message back to the caller
            // along with the int result.
            return dal.ConsumeSaveRecord(receiveDatetime, cardId, empSysId, termac, inoutType, inoutMoney, remain, remain2, cardrecid, recposition, zhbz, bzph, ref msg);
        }

    }
}
