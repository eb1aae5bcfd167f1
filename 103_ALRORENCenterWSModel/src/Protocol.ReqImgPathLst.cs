/*
 * Request contract carrying an array of ReqImgPath entries. It is self-contained: it keeps its own
 * extension data and its own PropertyChanged event.
 */
namespace ALROREN.Center.WSModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [DebuggerStepThrough, GeneratedCode("System.Runtime.Serialization", "4.0.0.0"), Serializable, DataContract(Name="ReqImgPathLst", Namespace="http://www.tordenia.com.cn")]
    public class ReqImgPathLst : IExtensibleDataObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Holds XML elements the serializer did not recognise, so they survive a round trip.
        /// NonSerialized keeps this object out of binary serialization.
        /// </summary>
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private ALROREN.Center.WSModel.ReqImgPath[] ImgPathLstField;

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
        public ALROREN.Center.WSModel.ReqImgPath[] ImgPathLst
        {
            get
            {
                return this.ImgPathLstField;
            }
            set
            {
                // Compares array references only. Changing elements inside the current array
                // raises nothing, and a new array with identical contents raises "ImgPathLst".
                if (!object.ReferenceEquals(this.ImgPathLstField, value))
                {
                    this.ImgPathLstField = value;
                    this.RaisePropertyChanged("ImgPathLst");
                }
            }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // after the null check cannot make the call fail with a null reference.
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
