/*
 * Maps a configuration element with two required attributes, "integrated" and "connection", to
 * typed properties; each property reads and writes the element's attribute store, casting the
 * stored object to bool or String.
 */
using System;
using System.Configuration;
namespace TordeNia.Center.Transport.Configuration
{
    public class ConnectionElement : ConfigurationElement
    {

        [ConfigurationProperty("integrated", IsRequired = true)]
        public bool Integrated
        {
            get
            {
                return (bool)this["integrated"];
            }
            set
            {
                this["integrated"] = value;
            }
        }

        [ConfigurationProperty("connection", IsRequired = true)]
        public String Connection
        {
            get
            {
                return (String)this["connection"];
            }
            set
            {
                this["connection"] = value;
            }
        }

    }
}
