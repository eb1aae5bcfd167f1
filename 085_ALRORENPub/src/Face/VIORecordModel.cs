/*
 * Holds one face comparison record as plain data: an identifier, controller and record numbers,
 * the person and card details, the location, two image strings, the similarity value with a text
 * form, the threshold, a boolean result and the comparison time. Every property reads and writes
 * its backing field directly, with no checks or derived values, so whatever a caller assigns, null
 * included, is stored as given.
 */
using System;

namespace ALROREN.Pub.Face
{
    /// <summary>
    /// Serializers that honour this attribute work on the private m_ fields, so renaming those
    /// fields can stop older serialized records from reading back.
    /// </summary>
    [Serializable]
    public class VIORecordModel
    {
        private long m_AutoID;
        private string m_ControllerNo;
        private long m_RecordID;
        private string m_UUID;
        private string m_UserName;
        /// <summary>
        /// Nullable, so a missing card type stays null instead of becoming 0.
        /// </summary>
        private int? m_CardType;
        private string m_CardID;
        private string m_Location;
        private string m_CapturedImg;
        private string m_CompareImg;
        /// <summary>
        /// Similarity and SimilarityFormat are set separately, and nothing here keeps the text in
        /// step with the number.
        /// </summary>
        private decimal m_Similarity;
        private string m_SimilarityFormat;
        /// <summary>
        /// Threshold and FaceContrast are both stored as given; this class never compares
        /// Similarity with Threshold to set FaceContrast.
        /// </summary>
        private decimal m_Threshold;
        private bool m_FaceContrast;
        private DateTime? m_CompareDateTime;

        public long AutoID
        {
            get { return m_AutoID; }
            set { m_AutoID = value; }
        }
        public string ControllerNo
        {
            get { return m_ControllerNo; }
            set { m_ControllerNo = value; }
        }
        public long RecordID
        {
            get { return m_RecordID; }
            set { m_RecordID = value; }
        }
        public string UUID
        {
            get { return m_UUID; }
            set { m_UUID = value; }
        }
        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }
        public int? CardType
        {
            get { return m_CardType; }
            set { m_CardType = value; }
        }
        public string CardID
        {
            get { return m_CardID; }
            set { m_CardID = value; }
        }
        public string Location
        {
            get { return m_Location; }
            set { m_Location = value; }
        }
        public string CapturedImg
        {
            get { return m_CapturedImg; }
            set { m_CapturedImg = value; }
        }
        public string CompareImg
        {
            get { return m_CompareImg; }
            set { m_CompareImg = value; }
        }
        public decimal Similarity
        {
            get { return m_Similarity; }
            set { m_Similarity = value; }
        }
        public string SimilarityFormat
        {
            get { return m_SimilarityFormat; }
            set { m_SimilarityFormat = value; }
        }
        public decimal Threshold
        {
            get { return m_Threshold; }
            set { m_Threshold = value; }
        }
        public bool FaceContrast
        {
            get { return m_FaceContrast; }
            set { m_FaceContrast = value; }
        }
        public DateTime? CompareDateTime
        {
            get { return m_CompareDateTime; }
            set { m_CompareDateTime = value; }
        }
    }
}
