using tordenia.os.Util;

namespace tordenia.os.Park.DiscountBind
{
    /// <summary>
    /// Passes saves straight to the DAO with no checks of its own.
    /// </summary>
    public class DiscountBindBusiness : DiscountBindService
    {
        private readonly DiscountBindDao _discountBindDao;

        public DiscountBindBusiness()
        {
            // The DAO is fetched through GetService, unlike the GetDao used elsewhere.
            _discountBindDao = ObjectFactory.GetService<DiscountBindDao>();
        }

        public bool Save(DiscountBindModel model)
        {
            return _discountBindDao.Save(model);
        }
    }
}
