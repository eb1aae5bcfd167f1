using System;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    /// <summary>
    /// Contract for Park_PrintBarcodeDiscount. It offers an insert and a lookup by business,
    /// discount and print date.
    /// </summary>
    public interface IPark_PrintBarcodeDiscount
    {
        #region  成员方法

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Park_PrintBarcodeDiscount model);
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="BusinessId"></param>
        /// <param name="DiscountId"></param>
        /// <param name="PrintDate"></param>
        /// <returns></returns>
		int GetMainIdToBusiness(int BusinessId, int DiscountId, DateTime PrintDate);

        #endregion  成员方法

    }
}
