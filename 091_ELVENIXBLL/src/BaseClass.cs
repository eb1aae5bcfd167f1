using System.Reflection;
using ELVENIX.Entity;
using ELVENIX.Factory;

namespace ELVENIX.BLL
{
    public class BaseClass<T, IT> where T : new()
    {
        /// <summary>
        /// This field is static, so it is shared by every instance of one closed generic type. Each
        /// constructor call overwrites it.
        /// </summary>
        private static string _className = "";

        public static BaseClass<T, IT> Instance(string ClassName)
        {
            return new BaseClass<T, IT>(ClassName);
        }
        /// <summary>
        /// Field initializers run before the constructor body. The object is therefore created from
        /// the class name left by the previous construction, not from the name passed in.
        /// </summary>
        private readonly IT dal = (IT)DataAccess.CreateObject(_className);

        public BaseClass(string ClassName)
        {
            _className = ClassName;
        }
        public long Add(T model)
        {
            var t = dal.GetType();
            MethodInfo method = t.GetMethod("Add", BindingFlags.Static | BindingFlags.Public);
            return (long)method.Invoke(model, null);
        }
    }

}
