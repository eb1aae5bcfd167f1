using System.Collections.Generic;
using tordenia.os.Common;
using tordenia.os.Pub;
using tordenia.os.Util;

namespace tordenia.os.Park.Invoice
{
    /// <summary>
    /// 电子发票
    /// DAO for the goods lines of an e-invoice. DeleteEInvoiceGoods removes every line of the
    /// invoice, so replacing the lines means deleting and then adding each one again.
    /// </summary>
    public interface EInvoiceGoodsDao
    {
        #region Public Methods

        /// <summary>
        /// 获取电子发票明细信息
        /// </summary>
        List<EInvoiceGoodsModel> GetEInvoiceGoodsList(long einvoiceId);

        /// <summary>
        /// 添加电子发票明细信息
        /// </summary>
        bool AddEInvoiceGoods(EInvoiceGoodsModel einvoiceGoods);

        /// <summary>
        /// 删除电子发票明细信息
        /// </summary>
        bool DeleteEInvoiceGoods(long einvoiceId);

        #endregion
    }
}
