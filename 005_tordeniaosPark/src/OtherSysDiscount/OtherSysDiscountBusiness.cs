/*
 * Passes each discount-record call straight to a data-access object, which is fetched from
 * ObjectFactory on first use and kept in _otherSysDiscountDao for later calls. No checks or
 * changes happen at this level.
 */
using tordenia.os.Util;
namespace tordenia.os.Park.OtherSysDiscount
{
    public class OtherSysDiscountBusiness : OtherSysDiscountService
    {
        private OtherSysDiscountDao _otherSysDiscountDao = null;

        private OtherSysDiscountDao OtherSysDiscountDao
        {
            get
            {
                if (_otherSysDiscountDao == null)
                {
                    _otherSysDiscountDao = ObjectFactory.GetDao<OtherSysDiscountDao>();
                }

                return _otherSysDiscountDao;
            }
        }

        public bool Save(OtherSysDiscountModel model)
        {
            return OtherSysDiscountDao.Save(model);
        }

        public int DeleteUnusedByCardId(string cardId)
        {
            return OtherSysDiscountDao.DeleteUnusedByCardId(cardId);
        }
    }
}
