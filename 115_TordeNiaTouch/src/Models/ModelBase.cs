/*
 * Gives model subclasses a data service built on first use.
 */
using TordeNia.Touch.Services;

namespace TordeNia.Touch.Models
{
    public abstract class ModelBase
    {
        /// <summary>
        /// Static, so every subclass and instance shares one service.
        /// </summary>
        private static IDataService _service;
        protected IDataService Service
        {
            get
            {
                if (_service == null)
                {
                    _service = new ServiceFactory().CreateDataService();
                }
                return _service;
            }
        }
    }
}
