/*
 * Holds one subsystem state row as a data contract: numeric ids, code, name, function type,
 * remark, an optional state, and a creation date with an optional start/end pair. Its setters
 * assign straight to the backing field, with no equality check and no change notification.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace tordenia.CATone.WSModel
{
    [DataContract(Name = "SubSystemStateModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.SubSystemState")]
    [DebuggerStepThrough, GeneratedCode("System.Runtime.Serialization", "4.0.0.0"), Serializable]
    public class SubSystemStateModel : ResultData
    {
        /// <summary>
        /// AutoID and SysID are long, not int, so they hold values beyond 2,147,483,647 without
        /// overflow.
        /// </summary>
        [OptionalField]
        private long AutoIDField;
        [OptionalField]
        private string CodeField;
        [OptionalField]
        private DateTime CreateDateField;
        /// <summary>
        /// CreateDateEnd and CreateDateStart are nullable, so they can carry no value and serialize
        /// as nil. CreateDate, being non-nullable, always holds a date and defaults to
        /// DateTime.MinValue when never set.
        /// </summary>
        [OptionalField]
        private DateTime? CreateDateEndField;
        [OptionalField]
        private DateTime? CreateDateStartField;
        [OptionalField]
        private string FuncTypeField;
        [OptionalField]
        private string NameField;
        [OptionalField]
        private string RemarkField;
        /// <summary>
        /// State is a nullable int, so null and 0 are distinct: a record can report state 0 or no
        /// state at all.
        /// </summary>
        [OptionalField]
        private int? StateField;
        [OptionalField]
        private long SysIDField;
        [DataMember]
        public long AutoID
        {
            get
            {
                return this.AutoIDField;
            }
            set
            {
                this.AutoIDField = value;
            }
        }

        [DataMember]
        public string Code
        {
            get
            {
                return this.CodeField;
            }
            set
            {
                this.CodeField = value;
            }
        }

        [DataMember]
        public DateTime CreateDate
        {
            get
            {
                return this.CreateDateField;
            }
            // Every assignment is stored, even an identical one, and nothing is raised, so
            // observers get no signal that the value changed.
            set
            {
                this.CreateDateField = value;
            }
        }

        [DataMember]
        public DateTime? CreateDateEnd
        {
            get
            {
                return this.CreateDateEndField;
            }
            set
            {
                this.CreateDateEndField = value;
            }
        }

        [DataMember]
        public DateTime? CreateDateStart
        {
            get
            {
                return this.CreateDateStartField;
            }
            set
            {
                this.CreateDateStartField = value;
            }
        }

        [DataMember]
        public string FuncType
        {
            get
            {
                return this.FuncTypeField;
            }
            set
            {
                this.FuncTypeField = value;
            }
        }

        [DataMember]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }

        [DataMember]
        public string Remark
        {
            get
            {
                return this.RemarkField;
            }
            set
            {
                this.RemarkField = value;
            }
        }

        [DataMember]
        public int? State
        {
            get
            {
                return this.StateField;
            }
            set
            {
                this.StateField = value;
            }
        }

        [DataMember]
        public long SysID
        {
            get
            {
                return this.SysIDField;
            }
            set
            {
                this.SysIDField = value;
            }
        }
    }
}
