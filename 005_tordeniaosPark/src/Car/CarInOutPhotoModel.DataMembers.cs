/*
 * Partial class holding serializable file-transfer data: a name, two byte counts, a content
 * buffer, a hash string and a creation date. Each property is a plain get/set over its private
 * field, marked [DataMember] for data contract serialization.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Car
{
    public partial class CarInOutPhotoModel
        {
            private string fileName;

            [DataMember]
            public string FileName
            {
                get { return fileName; }
                set { fileName = value; }
            }

            private int totalLength;

            [DataMember]
            public int TotalLength
            {
                get { return totalLength; }
                set { totalLength = value; }
            }

            private int completedLength;

            /// <summary>
            /// No check here ties this to TotalLength or to UploadContent's length; the setter
            /// stores any int, including negatives.
            /// </summary>
            [DataMember]
            public int CompletedLength
            {
                get { return completedLength; }
                set { completedLength = value; }
            }

            private byte[] uploadContent;

            /// <summary>
            /// The setter keeps the caller's array reference, so later changes to that array show
            /// through this property.
            /// </summary>
            [DataMember]
            public byte[] UploadContent
            {
                get { return uploadContent; }
                set { uploadContent = value; }
            }

            private string fileMD5;

            /// <summary>
            /// Stored as given; nothing here computes it or compares it with UploadContent.
            /// </summary>
            [DataMember]
            public string FileMD5
            {
                get { return fileMD5; }
                set { fileMD5 = value; }
            }

            private DateTime createDate;

            [DataMember]
            public DateTime CreateDate
            {
                get { return createDate; }
                set { createDate = value; }
            }
        }
}
