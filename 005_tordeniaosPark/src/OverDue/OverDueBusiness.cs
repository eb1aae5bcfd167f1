/*
 * Implements OverDueService by passing each Save straight to an OverDueDao, which it gets from
 * ObjectFactory once in the constructor, and returns the dao's bool unchanged.
 */
using tordenia.os.Park.Area;
using tordenia.os.Util;

namespace tordenia.os.Park.OverDue
{
    public class OverDueBusiness : OverDueService
    {
        private readonly OverDueDao _overDueDao;
        public OverDueBusiness()
        {
            _overDueDao = ObjectFactory.GetDao<OverDueDao>();
        }

        public bool Save(OverDueModel model)
        {
            return _overDueDao.Save(model);
        }
    }
}
