/*
 * Declares a configuration section with three child elements read through the base indexer under
 * the keys branch, center and alipay. Center and alipay are required, so loading a section without
 * either one fails.
 */
using System.Configuration;

namespace ALROREN.Center.Configurations
{
    public class CenterSection : ConfigurationSection
    {

        /// <summary>
        /// Optional element: when it is absent, the configuration base class supplies a default
        /// element instance.
        /// </summary>
        [ConfigurationProperty("branch", IsRequired = false)]
        public BranchElement Branch
        {
            get
            {
                return (BranchElement)this["branch"];
            }
            set
            {
                this["branch"] = value;
            }
        }

        [ConfigurationProperty("center", IsRequired = true)]
        public CenterElement Center
        {
            get
            {
                return (CenterElement)this["center"];
            }
            set
            {
                this["center"] = value;
            }
        }

        [ConfigurationProperty("alipay", IsRequired = true)]
        public AlipayElement Alipay
        {
            get
            {
                return (AlipayElement)this["alipay"];
            }
            set
            {
                this["alipay"] = value;
            }
        }
    }
}
