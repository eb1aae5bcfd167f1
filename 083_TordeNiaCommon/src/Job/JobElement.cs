/*
 * Maps one job entry of the configuration section: the job's name, the type name that JobManager
 * resolves and instantiates, whether the job is enabled, and the argument string passed to that
 * type's constructor. The name and type attributes must be present; enable defaults to false and
 * args to an empty string.
 */
using System;
using System.Configuration;

namespace TordeNia.Common.Job
{
    public class JobElement:ConfigurationElement
    {
        [ConfigurationProperty("name",IsRequired=true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }

        [ConfigurationProperty("type", IsRequired = true)]
        public string Type
        {
            get { return (string)this["type"]; }
            set { this["type"] = value; }
        }

        [ConfigurationProperty("enable", DefaultValue = false)]
        public bool Enable
        {
            get { return (bool)this["enable"]; }
            set { this["enable"] = value; }
        }

        [ConfigurationProperty("args",DefaultValue="")]
        public string Args
        {
            get { return (string)this["args"]; }
            set { this["args"] = value; }
        }
    }
}
