/*
 * Service layer that forwards door-event recording to a ControllerDao obtained from AcssFactory
 * with the service's own DbContext.
 */
using TordeNia.Common.Data;

namespace ALROREN.Acss.Controller
{
    public class ControllerService : IControllerService
    {
        private DbContext _db;
        protected DbContext Db { get { return _db; } }
        
        private ControllerDao _businessSetDao;
        
        /// <summary>
        /// Resolves the DAO on first use and caches it, so later calls on this service reuse the
        /// same instance.
        /// </summary>
        private ControllerDao ControllerDao
        {
            get
            {
                if (_businessSetDao == null)
                {
                    _businessSetDao = AcssFactory.GetDao<ControllerDao>(Db);
                }
                return _businessSetDao;
            }
        }

        /// <summary>
        /// The context is only stored here and is passed to the factory when the DAO is first
        /// needed.
        /// </summary>
        public ControllerService(DbContext db)
        {
            _db = db;
        }
        
        

        public bool UpdateRecordState(string cardId,string controllerNo, int roomId, int doorNo, int doorState, string photo, int operId)
        {
            return ControllerDao.UpdateRecordState(cardId, controllerNo, roomId, doorNo, doorState, photo, operId);
        }
    }
}
