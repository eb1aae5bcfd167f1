/*
 * Business-layer facade over the IOCSDemo_Record data-access object: each method forwards to it
 * and returns its result unchanged, covering recharge, add, fetching one record by terminal and
 * sequence number, and daily statistics for one terminal.
 */
using ELVENIX.Entity;
using ELVENIX.Factory;
using ELVENIX.Interface;
namespace ELVENIX.BLL
{
    /// <summary>
    /// 消费机聚合表_业务逻辑类OCSDemo_Record 的摘要说明。
    /// </summary>
    public class OCSDemo_Record
    {
        public static OCSDemo_Record Instance()
        {
            return new OCSDemo_Record();
        }
        /// <summary>
        /// Each instance, including each one returned by Instance, builds its own data-access
        /// object here.
        /// </summary>
        private readonly IOCSDemo_Record dal = DataAccess.CreateOCSDemo_Record();
        public OCSDemo_Record()
        { }


        /// <summary>
        /// 充值
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string Recharge(ELVENIX.Entity.OCSDemo_Record model)
        {
            // Returns the data layer's string as it is; this layer does not interpret it.
            return dal.Recharge(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(ELVENIX.Entity.OCSDemo_Record model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 根据终端号，消费序号，获取一项消费记录
        /// </summary>
        /// <param name="termMac"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        public ELVENIX.Entity.OCSDemo_Record GetOCSDemo_Record(int termMac, int number)
        {
            return dal.GetOCSDemo_Record(termMac, number);
        }

        /// <summary>
        /// 消费统计
        /// </summary>
        /// <param name="termMac"></param>
        /// <returns></returns>
        public ELVENIX.Entity.OCSDemo_Record GetDailyStatistics(int termMac)
        {
            // The statistics come back as a single record entity for the given terminal.
            return dal.GetDailyStatistics(termMac);
        }

    }
}
