/*
 * Describes an HTTP service section read through System.Configuration: a required base address
 * plus a collection of services. Each service has a name, a route, a mapped controller, an enabled
 * flag and its own collection of methods. Every property reads and writes the element's
 * string-keyed value store, so each key must equal the name in its ConfigurationProperty
 * attribute. UrlType carries no ConfigurationProperty attribute, so it is never filled from the
 * configuration file and holds only what code assigns.
 */
namespace TordeNia.CardSystem.Server.Network
{
    using TordeNia.Common.Configuration;
    using System;
    using System.Configuration;

    /// <summary>
    /// Http服务
    /// </summary>
    public class HttpServiceModel : ConfigurationSection
    {
        /// <summary>
        /// 服务根地址
        /// </summary>
        [ConfigurationProperty("baseAddress", IsRequired = true)]
        public String BaseAddress
        {
            get
            {
                // IsRequired makes loading fail with a configuration error when the baseAddress
                // attribute is missing, so after a successful load this cast sees a value.
                return (String)this["baseAddress"];
            }
            set
            {
                this["baseAddress"] = value;
            }
        }

        /// <summary>
        /// Http服务列表
        /// </summary>
        [ConfigurationProperty("services", IsRequired = false)]
        [ConfigurationCollection(typeof(HttpServiceElement), AddItemName = "service")]
        public CommonElementCollection<HttpServiceElement> Services
        {
            get
            {
                // The as cast returns null instead of throwing if the stored object is not a
                // CommonElementCollection of HttpServiceElement. Child elements appear as service
                // entries, matching AddItemName.
                return this["services"] as CommonElementCollection<HttpServiceElement>;
            }
            set
            {
                this["services"] = value;
            }
        }
    }
     
    /// <summary>
    /// Http服务
    /// </summary>
    public class HttpServiceElement : ConfigurationElement
    {
        /// <summary>
        /// 服务名称
        /// </summary>
        [ConfigurationProperty("name", IsRequired = true)]
        public String Name
        {
            get
            {
                // The name key is local to this element, so it does not clash with the name key of
                // HttpServiceMethodElement.
                return (String)this["name"];
            }
            set
            {
                this["name"] = value;
            }
        }

        /// <summary>
        /// 服务可访问路由
        /// </summary>
        [ConfigurationProperty("address", IsRequired = true)]
        public String Address
        {
            get
            {
                return (String)this["address"];
            }
            set
            {
                this["address"] = value;
            }
        }

        /// <summary>
        /// 映射类
        /// </summary>
        [ConfigurationProperty("mappingController", IsRequired = true)]
        public String MappingController
        {
            get
            {
                return (String)this["mappingController"];
            }
            set
            {
                this["mappingController"] = value;
            }
        }

        /// <summary>
        /// 是否启用服务
        /// </summary>
        [ConfigurationProperty("enabled", DefaultValue = true)]
        public Boolean Enabled
        {
            get
            {
                // When enabled is omitted, the store returns the DefaultValue true, so the
                // unboxing cast never meets a null.
                return (Boolean)this["enabled"];
            }
            set
            {
                this["enabled"] = value;
            }
        }

        /// <summary>
        /// 方法集合
        /// </summary>
        [ConfigurationProperty("methods", IsRequired = false)]
        [ConfigurationCollection(typeof(HttpServiceMethodElement), AddItemName = "method")]
        public CommonElementCollection<HttpServiceMethodElement> Methods
        {
            get
            {
                // Entries inside methods are written as method elements, matching AddItemName, and
                // as yields null if the stored object has another type.
                return this["methods"] as CommonElementCollection<HttpServiceMethodElement>;
            }
            set
            {
                this["methods"] = value;
            }
        }

        /// <summary>
        /// 服务路由类型
        /// </summary>
        /// <example>
        /// 1 http://localhost:1002/wash
        /// 2 http://localhost:1002/WashService
        /// </example>
        public Int32 UrlType { get; set; }
    }

    /// <summary>
    /// Http服务方法
    /// </summary>
    public class HttpServiceMethodElement : ConfigurationElement
    {
        /// <summary>
        /// 方法名称
        /// </summary>
        [ConfigurationProperty("name", IsRequired = true)]
        public String Name
        {
            get
            {
                return (String)this["name"];
            }
            set
            {
                this["name"] = value;
            }
        }

        /// <summary>
        /// 映射方法
        /// </summary>
        [ConfigurationProperty("mappingMethod", IsRequired = true)]
        public String MappingMethod
        {
            get
            {
                // mappingMethod is required, so a method entry without it is rejected when the
                // section loads.
                return (String)this["mappingMethod"];
            }
            set
            {
                this["mappingMethod"] = value;
            }
        }

        /// <summary>
        /// 描述
        /// </summary>
        [ConfigurationProperty("description", IsRequired = true)]
        public String Description
        {
            get
            {
                // description is also marked required, so every method entry must carry this
                // attribute even if it only maps a name.
                return (String)this["description"];
            }
            set
            {
                this["description"] = value;
            }
        }

        /// <summary>
        /// 是否启用
        /// </summary>
        [ConfigurationProperty("enabled", DefaultValue = true)]
        public Boolean Enabled
        {
            get
            {
                // Like the service flag, this defaults to true when the attribute is absent.
                return (Boolean)this["enabled"];
            }
            set
            {
                this["enabled"] = value;
            }
        }
    }
}
