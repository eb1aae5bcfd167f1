/*
 * Carries the outcome of a device read: a success flag and a message, optional nested results in
 * Details, a long Total and an untyped Data payload. Every property is a plain pass-through to its
 * field, with no validation.
 */
using System.Collections.Generic;

namespace NORLALIX.DeviceDeploy.Models
{
    public class DeviceReadResult
    {
        private bool _status;
        public bool Status
        {
            get { return _status; }
            set { _status = value; }
        }
        private string _message;
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
        /// <summary>
        /// Starts null and is never created here, so a caller must assign a list before adding
        /// nested results.
        /// </summary>
        private List<DeviceReadResult> _details;
        public List<DeviceReadResult> Details
        {
            get { return _details; }
            set { _details = value; }
        }
        private long _total;
        public long Total
        {
            get { return _total; }
            set { _total = value; }
        }
        private object _data;
        public object Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public DeviceReadResult() { }

        public DeviceReadResult(bool status, string message)
        {
            this.Status = status;
            this.Message = message;
        }

        /// <summary>
        /// Same as the two-argument form, but also attaches a payload that callers must cast back
        /// to its real type.
        /// </summary>
        public DeviceReadResult(bool status, string message, object data)
        {
            this.Status = status;
            this.Message = message;
            this.Data = data;
        }

    }
}
