namespace tordenia.AlipayServices.AlipayF2FPay
{
    /// <summary>
    /// 一条商品信息
    /// </summary>
	public class GoodsInfo
	{
        /// <summary>
        /// 商品的编号（标准字段，详细字段定义参考：https://doc.open.alipay.com/doc2/detail?treeId=18&articleId=103532&docType=1）
        /// </summary>
        public string goods_id { get; set; }

        /// <summary>
        /// 签约时的支付宝侧商品条码，在支付宝侧线下交易该商品的唯一标识（超长的alipay_goods_id会触发风控，有可能导致创建交易失败，请谨慎选择该字段，goods_id和alipay_goods_id不需要都传）
        /// </summary>
        public string alipay_goods_id { get; set; }

        /// <summary>
        /// 商品名称（标准字段，详细字段定义参考：https://doc.open.alipay.com/doc2/detail?treeId=18&articleId=103532&docType=1）
        /// </summary>
        public string goods_name { get; set; }

        /// <summary>
        /// 商品数量（标准字段，详细字段定义参考：https://doc.open.alipay.com/doc2/detail?treeId=18&articleId=103532&docType=1）
        /// </summary>
        public string quantity { get; set; }

        /// <summary>
        /// 商品单价(标准字段，详细字段定义参考：https://doc.open.alipay.com/doc2/detail?treeId=18&articleId=103532&docType=1)
        /// </summary>
        public string price { get; set; }

        /// <summary>
        /// 分类类目(详细字段定义参考：https://doc.open.alipay.com/doc2/detail?treeId=18&articleId=103532&docType=1)
        /// </summary>
        public string goods_category { get; set; }

        /// <summary>
        /// 商品描述信息(详细字段定义参考：https://doc.open.alipay.com/doc2/detail?treeId=18&articleId=103532&docType=1)
        /// </summary>
        public string body { get; set; }
	}
}
