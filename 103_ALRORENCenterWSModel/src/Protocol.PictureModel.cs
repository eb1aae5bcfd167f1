/*
 * Upload-image response contract that extends ResBaseModel and adds only the path of the stored
 * image.
 */
namespace ALROREN.Center.WSModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [DebuggerStepThrough, GeneratedCode("System.Runtime.Serialization", "4.0.0.0"), Serializable, DataContract(Name="ResUploadImgModel", Namespace="http://www.tordenia.com.cn")]
    public class ResUploadImgModel : ALROREN.Center.WSModel.ResBaseModel
    {
        [OptionalField]
        private string ImgPathField;

        [DataMember]
        public string ImgPath
        {
            get
            {
                return this.ImgPathField;
            }
            set
            {
                // Reference comparison: a new string with the same text still raises "ImgPath".
                if (!object.ReferenceEquals(this.ImgPathField, value))
                {
                    this.ImgPathField = value;
                    this.RaisePropertyChanged("ImgPath");
                }
            }
        }
    }
}
