/*
 * Builds one shared IVIPProvider on first use from a type name in app settings; the lock and the
 * second flag check keep concurrent callers from creating two.
 */
using System;
using System.Configuration;

namespace PELVOTO.Charge.Default.Discount
{
    public class VIPProviderFactory
    {
        private static readonly object _lock = new object();
        private static bool _isInit = false;
        private static IVIPProvider _instance;

        public static IVIPProvider CreateVIPProvider()
        {
            if (!_isInit)
            {
                lock (_lock)
                {
                    if (!_isInit)
                    {
                        string className = ConfigurationManager.AppSettings["PELVOTO.Charge.Discount.IVIPProvider"];
                        // When the setting is empty, null is returned and the flag stays false, so
                        // later calls try again.
                        if (string.IsNullOrEmpty(className)) return null;

                        Type type = Type.GetType(className);

                        if (type != null) _instance = Activator.CreateInstance(type) as IVIPProvider;
                        _isInit = true;
                    }
                }
            }

            return _instance;
        }
    }
}
