/*
 * Wraps a list of SysInfoSetModel entries as a data contract alongside two string constants. It
 * raises a ConfigList notification only when the list reference itself is replaced.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace tordenia.CATone.WSModel
{
    [Serializable, DebuggerStepThrough, GeneratedCode("System.Runtime.Serialization", "4.0.0.0"), DataContract(Name = "CatSysInfoSetModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.SysInfoSet")]
    public class CatSysInfoSetModel : ResultData, INotifyPropertyChanged
    {

        /// <summary>
        /// Being const, these values are copied into each calling assembly at compile time, so
        /// changing one needs the callers rebuilt.
        /// </summary>
        public const string SYS_TYPE = "Cat";

        public const string SYS_TYPE_MON = "Mon";

        [OptionalField]
        private List<SysInfoSetModel> ConfigListField;
        // Properties
        [DataMember]
        public List<SysInfoSetModel> ConfigList
        {
            get
            {
                return this.ConfigListField;
            }
            set
            {
                // Adding or removing items in the existing list raises nothing; only assigning a
                // different instance, including null, does.
                if (!object.ReferenceEquals(this.ConfigListField, value))
                {
                    this.ConfigListField = value;
                    this.RaisePropertyChanged("ConfigList");
                }
            }
        }

    }
}
