/*
 * Payload for the whitelist-updated delegate: the affected whitelist entry, an integer code and an
 * optional message. It does not derive from System.EventArgs, and its constructors only assign
 * properties.
 */
using System;

namespace TordeNia.ParkLotSystem.Entity
{
    [Serializable]
    public class PLS_ParkLotWhiteListUpdatedEventArgs
    {
        public PLS_ParkLotWhiteListUpdatedEventArgs()
        {

        }
        public PLS_ParkLotWhiteListUpdatedEventArgs(PLS_ParkLotWhiteList parkLotWhiteList, int code)
        {
            this.ParkLotWhiteList = parkLotWhiteList;
            this.Code = code;
        }

        /// <summary>
        /// Chains to the two-argument constructor first, then adds the message; that constructor
        /// leaves Message null.
        /// </summary>
        public PLS_ParkLotWhiteListUpdatedEventArgs(PLS_ParkLotWhiteList parkLotWhiteList, int code, string message)
            : this(parkLotWhiteList, code)
        {
            this.Message = message;
        }

        private PLS_ParkLotWhiteList _parkLotWhiteList;
        public PLS_ParkLotWhiteList ParkLotWhiteList
        {
            get { return _parkLotWhiteList; }
            set { _parkLotWhiteList = value; }
        }

        /// <summary>
        /// No meaning is attached to code values here, so the code that raises the event and its
        /// handlers must agree on them.
        /// </summary>
        private int _code;
        public int Code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _message;
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
    }
}
