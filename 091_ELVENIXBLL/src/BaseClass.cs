/*
 * Wraps a data-access object that DataAccess.CreateObject builds from a class name and casts to
 * IT, and forwards Add to that object's public Add method, found by reflection at call time.
 */
using System.Reflection;
using ELVENIX.Entity;
using ELVENIX.Factory;

namespace ELVENIX.BLL
{
    public class BaseClass<T, IT> where T : new()
    {
        public static BaseClass<T, IT> Instance(string ClassName)
        {
            return new BaseClass<T, IT>(ClassName);
        }
        /// <summary>
        /// The object is created in the constructor from the class name passed in.
        /// </summary>
        private readonly IT dal;

        public BaseClass(string ClassName)
        {
            dal = (IT)DataAccess.CreateObject(ClassName);
        }
        public long Add(T model)
        {
            var t = dal.GetType();
            MethodInfo method = t.GetMethod("Add", BindingFlags.Instance | BindingFlags.Public);
            // The boxed result is unboxed to long, so the Add method found here must return
            // exactly long.
            return (long)method.Invoke(dal, new object[] { model });
        }
    }

}
