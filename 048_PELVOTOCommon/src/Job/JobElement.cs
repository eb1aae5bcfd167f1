/*
 * Maps one job entry of a configuration file to typed properties: name and type must be present,
 * enable reads as false when absent, and args reads as an empty string when absent.
 */
using System;
using System.Configuration;

namespace PELVOTO.Common.Job
{
	public class JobElement : ConfigurationElement
	{
		[ConfigurationProperty("name", IsRequired = true)]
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

		[ConfigurationProperty("args", DefaultValue = "")]
		public string Args
		{
			get { return (string)this["args"]; }
			set { this["args"] = value; }
		}
	}
}
