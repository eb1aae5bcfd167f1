/*
 * Resolves a service interface to a class in the executing assembly by name: a trailing "Service"
 * is cut from the full type name and "Business" appended, so X.FooService creates X.FooBusiness
 * through its parameterless constructor.
 */
using System.Reflection;
using System;

namespace ALROREN.Center
{
    public class CenterFactory
    {
        public static T GetService<T>()
        {
            //从本程序集内查找对应的实现
            string name = typeof(T).ToString();
            if (name.EndsWith("Service", StringComparison.Ordinal)) name = name.Substring(0, name.Length - "Service".Length);
            Type type = System.Reflection.Assembly.GetExecutingAssembly().GetType(name + "Business");
            T result = (T)Activator.CreateInstance(type);
            return result;
        }

    }
}
