/*
 * Response contract carrying an array of ResImgPath entries. It keeps unknown elements for
 * round-tripping and notifies listeners when the array reference is replaced.
 */
namespace ALROREN.Center.WSModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [DebuggerStepThrough, GeneratedCode("System.Runtime.Serialization", "4.0.0.0"), Serializable, DataContract(Name="ResImgPathLst", Namespace="http://www.tordenia.com.cn")]
    public class ResImgPathLst : IExtensibleDataObject, INotifyPropertyChanged
    {
        /// <summary>
        /// ExtensionData keeps unrecognised elements from the incoming message. It is marked
        /// NonSerialized so binary serialization skips it.
        /// </summary>
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private ALROREN.Center.WSModel.ResImgPath[] ImgPathDataLstField;

        public event PropertyChangedEventHandler PropertyChanged;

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

        [DataMember]
        public ALROREN.Center.WSModel.ResImgPath[] ImgPathDataLst
        {
            get
            {
                return this.ImgPathDataLstField;
            }
            set
            {
                // Only reassigning the array raises "ImgPathDataLst". In-place edits to its
                // elements go unnoticed by listeners.
                if (!object.ReferenceEquals(this.ImgPathDataLstField, value))
                {
                    this.ImgPathDataLstField = value;
                    this.RaisePropertyChanged("ImgPathDataLst");
                }
            }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            // The local copy of the handler guards against it becoming null between the check and
            // the call.
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
