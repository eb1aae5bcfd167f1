using tordenia.os.Util;

namespace tordenia.os.Park.DiscountBind
{
    /// <summary>
    /// 折扣绑定业务类
    /// Passes saves straight to the DAO with no checks of its own.
    /// </summary>
    public class DiscountBindBusiness : DiscountBindService
    {
        #region 变量/属性

        /// <summary>
        /// Resolved once in the constructor, so every Save on this instance uses the same Dao.
        /// </summary>
        private readonly DiscountBindDao _discountBindDao;

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public DiscountBindBusiness()
        {
            //初始化Dao对象
            _discountBindDao = ObjectFactory.GetDao<DiscountBindDao>();
        }

        #endregion

        #region 接口方法

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="model">折扣绑定模型</param>
        public bool Save(DiscountBindModel model)
        {
            // Hands the model to the Dao unchanged and returns its result with no checks of its
            // own.
            return _discountBindDao.Save(model);
        }

        #endregion
    }
}
