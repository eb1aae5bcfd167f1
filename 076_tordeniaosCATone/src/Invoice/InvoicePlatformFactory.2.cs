using tordenia.os.Park.Invoice;
using System;

namespace tordenia.os.CATone.Invoice
{
    public class InvoicePlatformFactory
    {
        /// <summary>
        /// 创建某个具体的开票平台实例
        /// </summary>
        /// <typeparam name="T">开票平台类型</typeparam>
        /// <returns>开票平台类型实例</returns>
        public static T CreateInvoicePlatform<T>()
            where T : InvoicePlatform
        {
            // Resolves T by its full name within this assembly only; a T from another assembly
            // gives null here and Activator then throws.
            Type type = System.Reflection.Assembly.GetExecutingAssembly().GetType(typeof(T).ToString());
            // Requires a public parameterless constructor on T.
            T obj = (T)Activator.CreateInstance(type);
            return obj;
        }
    }
}
