using System.Configuration;
using TordeNia.Common.Configuration;

namespace TordeNia.Center.Client.Park.UploadImage.Configuration
{
    /// <summary>
    /// The image-upload job's config file: one item per table, each with the query that finds
    /// records whose images are still unsent and the image columns to send.
    /// </summary>
    public class UploadImageSection : ConfigurationSection
    {
        [ConfigurationCollection(typeof(ItemElement))]
        [ConfigurationProperty("items", IsRequired = true)]
        public CommonElementCollection<ItemElement> Items
        {
            get { return (CommonElementCollection<ItemElement>)this["items"]; }
        }
    }

    public class ItemElement : ConfigurationElement
    {
        [ConfigurationProperty("table", IsRequired = true)]
        public string Table
        {
            get { return (string)this["table"]; }
        }

        [ConfigurationProperty("key", IsRequired = true)]
        public string Key
        {
            get { return (string)this["key"]; }
        }

        [ConfigurationProperty("sql")]
        public TextElement Sql
        {
            get { return this["sql"] as TextElement; }
        }

        [ConfigurationCollection(typeof(ImageFieldElement))]
        [ConfigurationProperty("imageFields")]
        public CommonElementCollection<ImageFieldElement> ImageFields
        {
            get { return (CommonElementCollection<ImageFieldElement>)this["imageFields"]; }
        }
    }

    /// <summary>
    /// An image column: name holds the file path on the park side, mapName the column the centre
    /// stores the saved path in.
    /// </summary>
    public class ImageFieldElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true)]
        public string Name
        {
            get { return (string)this["name"]; }
        }

        [ConfigurationProperty("mapName", IsRequired = true)]
        public string MapName
        {
            get { return (string)this["mapName"]; }
        }
    }
}
