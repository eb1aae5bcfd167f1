/*
 * Lazily creates one shared IReceiptParser from a type name in app settings and caches it, using
 * double-checked locking.
 */
using System;
using System.Configuration;

namespace PELVOTO.Charge.Default.Discount
{
    public class ReceiptParserFactory
    {
        private static IReceiptParser _instance;
        private static readonly object _lock = new object();
        private static bool _isInit = false;

        public static IReceiptParser CreateParser()
        {
            if (!_isInit)
            {
                lock (_lock)
                {
                    if(!_isInit)
                    {
                        string className = ConfigurationManager.AppSettings["PELVOTO.Charge.Discount.IReceiptParser"];
                        // An empty setting returns null and leaves the flag false, so the next
                        // call reads the setting again.
                        if (string.IsNullOrEmpty(className)) return null;

                        Type type = Type.GetType(className);

                        // A type that cannot be resolved, or one that is not an IReceiptParser,
                        // leaves null, and that null is cached.
                        if (type != null) _instance = Activator.CreateInstance(type) as IReceiptParser;
                        _isInit = true;
                    }
                }
            }

            return _instance;
        }
    }
}
