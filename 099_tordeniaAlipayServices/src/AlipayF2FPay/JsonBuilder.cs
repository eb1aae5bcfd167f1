/*
 * Base for request content objects: each subclass supplies Validate, and BuildJson serializes the
 * whole subclass instance with JavaScriptSerializer.
 */
using System;

using System.Web.Script.Serialization;

namespace tordenia.AlipayServices.AlipayF2FPay
{
    /// <summary>
    /// 构建要生成json的业务范围类型
    /// </summary>
    public abstract class JsonBuilder
    {
        public abstract bool Validate();

        public string BuildJson()
        {
            JavaScriptSerializer oSerializer = new JavaScriptSerializer();

            try
            {
                return oSerializer.Serialize(this);
            }
            catch (Exception e)
            {
                // A serializer failure is rethrown as a plain Exception that carries only the
                // original message text.
                throw new Exception("JSONHelper.ObjectToJSON(): " + e.Message);
            }
        }
    }
}
