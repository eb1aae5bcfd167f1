namespace tordenia.AlipayServices.AlipayF2FPay
{
    /// <summary>
    /// 订单包含的商品列表信息
    /// </summary>
    public class TradeCreateGoodsInfo
    {
        /// <summary>
        /// Every field stays null until set. Nothing here checks that the four required values are
        /// present, and quantity and price are kept as plain strings. Callers must fill them and
        /// format them, with price given in yuan.
        /// </summary>
        private string _goods_id;
        private string _goods_name;
        private string _quantity;
        private string _price;
        private string _goods_category;
        private string _categories_tree;
        private string _body;
        private string _show_url;

        /// <summary>
        /// 必填参数
        /// 商品的编号
        /// </summary>
        public string goods_id { get { return _goods_id; } set { _goods_id = value; } }

        /// <summary>
        /// 必填参数
        /// 商品名称
        /// </summary>
        public string goods_name { get { return _goods_name; } set { _goods_name = value; } }

        /// <summary>
        /// 必填参数
        /// 商品数量
        /// </summary>
        public string quantity { get { return _quantity; } set { _quantity = value; } }

        /// <summary>
        /// 必填参数
        /// 商品单价，单位为元
        /// </summary>
        public string price { get { return _price; } set { _price = value; } }

        /// <summary>
        /// 可选参数
        /// 商品类目
        /// </summary>
        public string goods_category { get { return _goods_category; } set { _goods_category = value; } }

        /// <summary>
        /// 可选参数
        /// 商品类目树，从商品类目根节点到叶子节点的类目id组成，类目id值使用|分割
        /// </summary>
        public string categories_tree { get { return _categories_tree; } set { _categories_tree = value; } }
        
        /// <summary>
        /// 可选参数
        /// 商品描述信息
        /// </summary>
        public string body { get { return _body; } set { _body = value; } }

        /// <summary>
        /// 可选参数
        /// 商品的展示地址
        /// </summary>
        public string show_url { get { return _show_url; } set { _show_url = value; } }
    }
}
