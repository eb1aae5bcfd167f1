/*
 * Holds seven strings, one int and one bool behind public get/set properties over private fields,
 * with no loading or conversion logic of its own. Values come only from whatever code calls its
 * setters.
 */
using System;

namespace MELTERIA.Entity
{
    [Serializable]
    public class Pub_FingerCtrlGrantStatus
    {
        /// <summary>
        /// A new object has null strings, PortNo 0 and IsGrant false until each setter is called.
        /// </summary>
        public Pub_FingerCtrlGrantStatus() { }

        #region Variables
        private string _fullname;
        private string _controllerno;
        private string _address;
        /// <summary>
        /// PortNo is an int, so an unset port reads as 0 and cannot be told apart from a port
        /// explicitly set to 0.
        /// </summary>
        private int _portno;
        private string _serialno;
        private string _mac;
        private string _otherkey;
        private string _location;
        private bool _isgrant;
        #endregion

        #region Public Properties

        public string FullName
        {
            set { _fullname = value; }
            get { return _fullname; }
        }

        public string ControllerNo
        {
            set { _controllerno = value; }
            get { return _controllerno; }
        }

        public string Address
        {
            set { _address = value; }
            get { return _address; }
        }

        public int PortNo
        {
            set { _portno = value; }
            get { return _portno; }
        }

        public string SerialNo
        {
            set { _serialno = value; }
            get { return _serialno; }
        }

        public string Mac
        {
            set { _mac = value; }
            get { return _mac; }
        }

        public string OtherKey
        {
            set { _otherkey = value; }
            get { return _otherkey; }
        }

        public string Location
        {
            set { _location = value; }
            get { return _location; }
        }

        public bool IsGrant
        {
            set { _isgrant = value; }
            get { return _isgrant; }
        }
        #endregion
    }
}
