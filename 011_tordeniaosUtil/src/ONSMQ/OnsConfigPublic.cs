/*
 * Holds two plain data types used for native message-queue interop. One wraps an opaque native
 * pointer to a string-to-string map in a HandleRef. The other groups the address, access keys,
 * producer and consumer IDs and topic for ordered messages. Neither type opens connections or
 * checks its values.
 */
using System;
using System.Runtime.InteropServices;

namespace tordenia.os.Util.ONSMQ
{
    /// <summary>
    /// SWIG wrapper for type: std::map< std::string,std::string >
    /// </summary>
    public class SWIGTYPE_p_std__mapT_std__string_std__string_t
    {
        /// <summary>
        /// HandleRef keeps this managed wrapper reachable while the native pointer is in use in a
        /// platform-invoke call.
        /// </summary>
        private HandleRef swigCPtr;

        /// <summary>
        /// C pointer to the object
        /// </summary>
        internal SWIGTYPE_p_std__mapT_std__string_std__string_t(IntPtr cPtr, bool futureUse) {
          // The pointer is tied to this wrapper as its owner object.
          swigCPtr = new HandleRef(this, cPtr);
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        protected SWIGTYPE_p_std__mapT_std__string_std__string_t() {
          // This constructor holds a zero pointer with no owner, so getCPtr on such an instance
          // yields a null native pointer.
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }

        internal static HandleRef getCPtr(SWIGTYPE_p_std__mapT_std__string_std__string_t obj) {
          // A null wrapper maps to a HandleRef over IntPtr.Zero. Native calls then receive a null
          // pointer rather than managed code throwing.
          return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
    }

    /// <summary>
    /// ONS接入的参数配置
    /// </summary>
    public class ONSOrderMsgConfig
    {
        /// <summary>
        /// These fields are set only through the constructor or the properties below, and no value
        /// is checked.
        /// </summary>
        private string mqAddr;
        private string mqAccessKey;
        private string secretKey;
        private string downProducerId;
        private string downConsumerId;
        private string topicDownLoad;

        public string MqAddr
        {
            get
            {
                return this.mqAddr;
            }
            set
            {
                this.mqAddr = value;
            }
        }

        public string MqAccessKey
        {
            get
            {
                return this.mqAccessKey;
            }
            set
            {
                this.mqAccessKey = value;
            }
        }

        public string SecretKey
        {
            get
            {
                return this.secretKey;
            }
            set
            {
                this.secretKey = value;
            }
        }

        public string DownProducerId
        {
            get
            {
                return this.downProducerId;
            }
            set
            {
                this.downProducerId = value;
            }
        }

        public string DownConsumerId
        {
            get
            {
                return this.downConsumerId;
            }
            set
            {
                this.downConsumerId = value;
            }
        }

        public string TopicDownLoad
        {
            get
            {
                return this.topicDownLoad;
            }
            set
            {
                this.topicDownLoad = value;
            }
        }

        /// <summary>
        /// The parameter order differs from the property order: topic comes second and consumerId
        /// last. Callers passing arguments by position must follow this order.
        /// </summary>
        public ONSOrderMsgConfig(string onsAddr, string topic, string producerId, string accessKey, string secretKey, string consumerId)
        {
            MqAddr = onsAddr;
            TopicDownLoad = topic;
            DownProducerId = producerId;
            MqAccessKey = accessKey;
            SecretKey = secretKey;
            DownConsumerId = consumerId;
        }
    }
}
