/*
 * Binds one branch entry of the application configuration to typed properties, each reading and
 * writing its attribute through the ConfigurationElement indexer under the name given in its
 * ConfigurationProperty attribute. The configuration system checks the required attributes (no,
 * name, localIp, remoteIp, port, privateKey) when the section is loaded, so an entry missing any
 * of them fails there rather than at first property access. Three of the optional string
 * attributes carry declared defaults, and their getters wrap the read in a catch that returns a
 * fallback value instead of throwing.
 */
using System;
using System.Configuration;

namespace ALROREN.Center.Configurations
{
    public class BranchElement : ConfigurationElement
    {
        /// <summary>
        /// The key passed to the indexer must match the ConfigurationProperty name exactly,
        /// including case; every property below follows this same pairing.
        /// </summary>
        [ConfigurationProperty("no", IsRequired = true)]
        public string No
        {
            get { return (string)this["no"]; }
            set { this["no"] = value; }
        }

        [ConfigurationProperty("name", IsRequired = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }

        [ConfigurationProperty("city", IsRequired = false)]
        public string City
        {
            get { return (string)this["city"]; }
            set { this["city"] = value; }
        }

        [ConfigurationProperty("parkaddress", IsRequired = false)]
        public string ParkAddress
        {
            get { return (string)this["parkaddress"]; }
            set { this["parkaddress"] = value; }
        }

        [ConfigurationProperty("coordinate", IsRequired = false)]
        public string Coordinate
        {
            get { return (string)this["coordinate"]; }
            set { this["coordinate"] = value; }
        }

        [ConfigurationProperty("coordsys", IsRequired = false)]
        public string CoordSys
        {
            get { return (string)this["coordsys"]; }
            set { this["coordsys"] = value; }
        }


        /// <summary>
        /// 测试环境
        /// </summary>
        [ConfigurationProperty("eltaroTest", IsRequired = false, DefaultValue = "http://test.platform.example:8080")]
        public string EltaroTest
        {
            // An empty result means either the read threw or the attribute was written with an
            // empty value, and callers cannot tell these two apart.
            get
            {
                try
                {
                    return (string)this["eltaroTest"];
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
            set { this["eltaroTest"] = value; }
        }
        /// <summary>
        /// 生产服务器
        /// </summary>
        [ConfigurationProperty("eltaroUse", IsRequired = false, DefaultValue = "http://www.platform.example:10080")]
        public string EltaroUse
        {
            get
            {
                // This behaves like EltaroTest: a failed read gives an empty string, and an
                // attribute that is left out gives the declared default address.
                try
                {
                    return (string)this["eltaroUse"];
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
            set { this["eltaroUse"] = value; }
        }

        [ConfigurationProperty("eltaroKey", IsRequired = false, DefaultValue = "MIGfMA0GCSqGSIb3DQEBAQUA")]
        public string EltaroKey
        {
            // Unlike the two address getters, a failed read here falls back to the same literal as
            // the declared default, so an exception and an omitted attribute give the same value.
            get
            {
                try
                {
                    return (string)this["eltaroKey"];
                }
                catch (Exception)
                {
                    return "MIGfMA0GCSqGSIb3DQEBAQUA";
                }
            }
            set { this["eltaroKey"] = value; }
        }

        [ConfigurationProperty("localIp", IsRequired = true)]
        public string LocalIp
        {
            get { return (string)this["localIp"]; }
            set { this["localIp"] = value; }
        }

        [ConfigurationProperty("remoteIp", IsRequired = true)]
        public string RemoteIp
        {
            get { return (string)this["remoteIp"]; }
            set { this["remoteIp"] = value; }
        }

        /// <summary>
        /// The configuration system converts the attribute text to int at load time, so a
        /// non-numeric value fails there; the getter's cast relies on the stored value already
        /// being an int.
        /// </summary>
        [ConfigurationProperty("port", IsRequired = true)]
        public int Port
        {
            get { return (int)this["port"]; }
            set { this["port"] = value; }
        }

        [ConfigurationProperty("privateKey", IsRequired = true)]
        public string PrivateKey
        {
            get { return (string)this["privateKey"]; }
            set { this["privateKey"] = value; }
        }
    }
}
