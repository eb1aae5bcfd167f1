using tordenia.os.Pub;
using System.Collections.Generic;

namespace tordenia.os.Park.Invoice
{
    /// <summary>
    /// DAO for the goods lines of an e-invoice. DeleteEInvoiceGoods removes every line of the
    /// invoice, so replacing the lines means deleting and then adding each one again.
    /// </summary>
    public interface EInvoiceGoodsDao
    {
        /// <summary>
        /// 根据电子发票Id查询电子发票的商品项目列表
        /// </summary>
        /// <param name="einvoiceId">电子发票Id</param>
        List<EInvoiceGoodsModel> GetEInvoiceGoodsList(long einvoiceId);
        /// <summary>
        /// 添加商品项目
        /// </summary>
        /// <param name="einvoiceGoods">电子发票商品项目模型</param>
        /// <returns>结果</returns>
        bool AddEInvoiceGoods(EInvoiceGoodsModel einvoiceGoods);
        /// <summary>
        /// 根据电子发票Id删除项目列表
        /// </summary>
        bool DeleteEInvoiceGoods(long einvoiceId);
    }
}
