/*
 * Response contract with a single flag, exposed under the member name IsGetLedInfo. It implements
 * only IExtensibleDataObject and raises no change notification.
 */
namespace ALROREN.Center.WSModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [DebuggerStepThrough, GeneratedCode("System.Runtime.Serialization", "4.0.0.0"), Serializable, DataContract(Name="ResArrowMiddleLed", Namespace="http://www.tordenia.com.cn")]
    public class ResArrowMiddleLed : IExtensibleDataObject
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private bool ArrowMiddleLedField;
        
        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        /// <summary>
        /// The wire name comes from the property, IsGetLedInfo, while the value is kept in
        /// ArrowMiddleLedField. Renaming the property changes the serialized element.
        /// </summary>
        [DataMember]
        public bool IsGetLedInfo
        {
            get
            {
                return this.ArrowMiddleLedField;
            }
            set
            {
                if (!object.ReferenceEquals(this.ArrowMiddleLedField, value))
                {
                    this.ArrowMiddleLedField = value;
                }
            }
        }
    }
}
