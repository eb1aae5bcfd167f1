/*
 * Defines the configuration section that holds a required jobs collection, a required section-wide
 * enable flag and an optional logPath attribute.
 */
using System.Configuration;
using TordeNia.Common.Configuration;


namespace PELVOTO.Common.Job
{
	public class JobSection: ConfigurationSection
	{
		/// <summary>
		/// Each child of jobs is parsed as a JobElement through CommonElementCollection.
		/// </summary>
		[ConfigurationCollection(typeof(JobElement))]
		[ConfigurationProperty("jobs",IsRequired=true)]
		public CommonElementCollection<JobElement> Jobs
		{
			get { return (CommonElementCollection<JobElement>)this["jobs"]; }
			set { this["jobs"] = value; }
		}

		[ConfigurationProperty("enable",IsRequired=true)]
		public bool Enable
		{
			get { return (bool)this["enable"]; }
			set { this["enable"] = value; }
		}

		[ConfigurationProperty("logPath",DefaultValue=null)]
		public bool LogPath
		{
			get { return (bool)this["logPath"]; }
			set { this["logPath"] = value; }
		}
	}

}
