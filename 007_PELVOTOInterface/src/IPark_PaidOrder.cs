using System;
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    /// <summary>
    /// 接口层Park_PaidOrder
    /// </summary>
    public interface IPark_PaidOrder
    {
        #region  绑定列表到GridView
        /// <summary>
        /// 获得列表数据
        /// </summary>

        IList<Park_PaidOrder> GetList(int dateType, DateTime beginDate, DateTime endDate, string licensePlate, int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
        #endregion  绑定列表到GridView
        /// <summary>
        /// view=>return
        /// table=>执行存储过程，生成流水号（支付时调用，生成支付流水号）
        /// view=>return
        /// table=>手动批量生成流水号
        /// </summary>
        void GenerateBillSN(DateTime begin, DateTime end, string carNo);
    }
}
