/*
 * Groups the optional criteria of a record query: a user name, a comparison time range, a card ID,
 * a controller number, a face-contrast flag and a comparison type. The class has no logic of its
 * own.
 */
using System;

namespace ALROREN.AM.Entity
{
    /// <summary>
    /// Acss_VIORecordQuery 业务实体类
    /// </summary>
    [Serializable]
    public class Acss_VIORecordQuery
    {
        private string _userName;

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        /// <summary>
        /// Nullable, so an unset bound stays null and is told apart from DateTime.MinValue. The
        /// class does not check that the begin time precedes the end time.
        /// </summary>
        private DateTime? _beginCompareDateTime;

        public DateTime? BeginCompareDateTime
        {
            get { return _beginCompareDateTime; }
            set { _beginCompareDateTime = value; }
        }
        private DateTime? _endCompareDateTime;

        public DateTime? EndCompareDateTime
        {
            get { return _endCompareDateTime; }
            set { _endCompareDateTime = value; }
        }

        private string _cardID;

        public string CardID
        {
            get { return _cardID; }
            set { _cardID = value; }
        }

        private string _controllerNo;

        public string ControllerNo
        {
            get { return _controllerNo; }
            set { _controllerNo = value; }
        }
        /// <summary>
        /// A bool? keeps three states: true, false, and unset as null.
        /// </summary>
        private bool? _faceContrast;

        public bool? FaceContrast
        {
            get { return _faceContrast; }
            set { _faceContrast = value; }
        }
        private short? _compareType;

        public short? CompareType
        {
            get { return _compareType; }
            set { _compareType = value; }
        }
    }
}
