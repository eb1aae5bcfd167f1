// Written for the build: the "service" section the client's gateways look each request's url up in. The section,
// element and attribute names are the build's (nothing in the tree names them); the controllers fix what they hold:
// one entry per url, the handler it is handed to, and the default values of its common request parameters.
using System;
using System.Configuration;
using tordenia.os.Util;

namespace ALROREN.Service.Configurations
{
    public class ServiceSection : ConfigurationSection
    {
        [ConfigurationProperty("handlers", IsRequired = false)]
        [ConfigurationCollection(typeof(HandlerElement), AddItemName = "add")]
        public CommonElementCollection<HandlerElement> Handlers
        {
            get { return (CommonElementCollection<HandlerElement>)this["handlers"]; }
        }
    }

    /// <summary>
    /// 一个资源: url, 处理它的handler类型, 公共参数默认值
    /// </summary>
    public class HandlerElement : ConfigurationElement
    {
        [ConfigurationProperty("url", IsRequired = true)]
        public String Url
        {
            get { return (String)this["url"]; }
        }

        /// <summary>
        /// handler的类型名(Type.GetType的格式: "命名空间.类名, 程序集")
        /// </summary>
        [ConfigurationProperty("type", IsRequired = true)]
        public String Type
        {
            get { return (String)this["type"]; }
        }

        [ConfigurationProperty("params", IsRequired = false)]
        [ConfigurationCollection(typeof(ParamElement), AddItemName = "add")]
        public CommonElementCollection<ParamElement> Params
        {
            get { return (CommonElementCollection<ParamElement>)this["params"]; }
        }
    }

    public class ParamElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true)]
        public String Name
        {
            get { return (String)this["name"]; }
        }

        [ConfigurationProperty("value", IsRequired = false)]
        public String Value
        {
            get { return (String)this["value"]; }
        }
    }
}
