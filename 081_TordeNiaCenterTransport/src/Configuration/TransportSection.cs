/*
 * Maps a configuration section onto typed properties: a required debug element plus optional
 * connection and imageUpload elements. Each is read and written through the base indexer under its
 * element name. ImageUploadElement holds a single required path string.
 */
using System.Configuration;
namespace TordeNia.Center.Transport.Configuration
{
    public class TransportSection : ConfigurationSection
    {
        [ConfigurationProperty("debug", IsRequired = true)]
        public DebugElement Debug
        {
            get { return (DebugElement)this["debug"]; }
            set { this["debug"] = value; }
        }

        /// <summary>
        /// Not required, so loading still succeeds when the connection element is absent from the
        /// configuration file.
        /// </summary>
        [ConfigurationProperty("connection", IsRequired = false)]
        public ConnectionElement Connection
        {
            get { return (ConnectionElement)this["connection"]; }
            set { this["connection"] = value; }
        }

        [ConfigurationProperty("imageUpload",IsRequired=false)]
        public ImageUploadElement ImageUpload
        {
            get { return (ImageUploadElement)this["imageUpload"]; }
            set { this["imageUpload"] = value; }
        }
    }

    /// <summary>
    /// 图片上传服务配置
    /// </summary>
    public class ImageUploadElement : ConfigurationElement
    {
        [ConfigurationProperty("path",IsRequired=true)]
        public string Path 
        {
            get { return (string)this["path"]; }
            set { this["path"] = value; }
        }
    }
}
