/*
 * Lists personnel cards by delegating to a PersonnelCardDao, which is obtained from ObjectFactory
 * on first use and then reused for the lifetime of this instance.
 */
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Custom.Zalronia
{
    public class PersonnelCardBusiness : PersonnelCardService
    {
        PersonnelCardDao _personnelCardDao;

        private PersonnelCardDao PersonnelCardDao
        {
            get
            {
                if (_personnelCardDao == null)
                {
                    _personnelCardDao = ObjectFactory.GetDao<PersonnelCardDao>();
                }
                return _personnelCardDao;
            }
        }

        public List<PersonnelCardInfo> GetPersonnelCards()
        {
            return PersonnelCardDao.GetPersonnelCards();
        }
    }
}
