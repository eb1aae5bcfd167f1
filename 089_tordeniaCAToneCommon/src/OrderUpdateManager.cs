/*
 * Lazily creates a single manager whose NewProcess gives each OrderUpdateProcessor this manager
 * and the inherited UpdateInterval. Unlike the Boc variant, it does not override that interval.
 */
namespace tordenia.CATone.Common
{
    public class OrderUpdateManager : OrderUpdateManagerBase
    {
        private static OrderUpdateManager _orderUpdateManager = null;
        public static OrderUpdateManager Instance()
        {
            if (_orderUpdateManager == null)
            {
                _orderUpdateManager = new OrderUpdateManager();
            }
            return _orderUpdateManager;
        }

        protected override IOrderUpdateProcessor NewProcess()
        { 
            return new OrderUpdateProcessor(this) { UpdateInterval = UpdateInterval }; ;
        }
    }
}
