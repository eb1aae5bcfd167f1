// Written for the build: creates the handler a url's entry names.
using System;
using ALROREN.Service.Configurations;

namespace ALROREN.Service.Handlers
{
    public class HandlerUtil
    {
        /// <summary>
        /// 创建资源对应的handler, 类型找不到或不是IHandler时返回null
        /// </summary>
        public static IHandler CreateHandler(HandlerElement element)
        {
            var type = Type.GetType(element.Type, false);
            if (type == null)
                return null;
            return Activator.CreateInstance(type) as IHandler;
        }
    }
}
