/*
 * Lazily creates a single manager whose UpdateInterval is read once from configuration and then
 * cached. NewProcess gives each new OrderUpdateProcessor this manager and that interval.
 */
using System;
using tordenia.Util;

namespace tordenia.CATone.Common
{
    public class BocOrderUpdateManager : OrderUpdateManagerBase
    {
        private int _updateInterval = 0;

        public override int UpdateInterval
        {
            get
            {
                // A positive cached value is returned at once, so configuration is read only until
                // a usable interval has been stored.
                if (_updateInterval > 0)
                {
                    return _updateInterval;
                }

                string seconds = Config.Get("Order.Update.BocInterval");
                if (!string.IsNullOrEmpty(seconds))
                {
                    try
                    {
                        // A parse failure is swallowed and leaves the field at zero, so the check
                        // below supplies 10000.
                        _updateInterval = int.Parse(seconds);
                    }
                    catch (Exception)
                    {
                    }
                }
                if (!(_updateInterval > 0))
                {
                    _updateInterval = 10000;
                }
                return _updateInterval;
            }
        }

        private static BocOrderUpdateManager _orderUpdateManager = null;
        public static BocOrderUpdateManager Instance()
        {
            if (_orderUpdateManager == null)
            {
                _orderUpdateManager = new BocOrderUpdateManager();
            }
            return _orderUpdateManager;
        }

        protected override IOrderUpdateProcessor NewProcess()
        {
            return new OrderUpdateProcessor(this) { UpdateInterval = UpdateInterval };;
        }
    }
}
