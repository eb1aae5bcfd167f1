/*
 * Holds the settings for a message queue client and wraps a native factory object behind a managed
 * handle. ONSNormalMsgConfig is a plain holder of fourteen string settings, all filled by its one
 * constructor. ONSFactory pairs a native pointer with an ownership flag. Dispose, which the
 * finalizer also runs, frees the native object only when the wrapper owns it and then clears the
 * handle, so later calls do nothing. getInstance returns null when the native call yields a zero
 * pointer, and otherwise returns an ONSFactoryAPI built from that pointer with false as its second
 * argument.
 */
using System;

namespace tordenia.os.Util
{
    namespace ONSMQ
    {
        public class ONSNormalMsgConfig
        {
            /// <summary>
            /// Backing fields for the properties below. The constructor writes them through those
            /// properties.
            /// </summary>
            string m_MqAddr;
            string m_MqAccessKey;
            string m_SecretKey;
            string m_UploadProducerId;
            string m_UploadConsumerId;
            string m_TopicUpLoad;
            string m_TopicDownLoad;
            string m_Tag;
            string m_TopicFeeQuery;
            string m_TopicFeeData;
            string m_TopicPaidNotify;
            string m_TopicPaidResult;
            string m_TopicChannelSync;
            string m_TopicChannelData;

            public string MqAddr
            {
                get { return m_MqAddr; }
                set { m_MqAddr = value; }
            }
            public string MqAccessKey
            {
                get { return m_MqAccessKey; }
                set { m_MqAccessKey = value; }
            }
            public string SecretKey
            {
                get { return m_SecretKey; }
                set { m_SecretKey = value; }
            }
            public string UploadProducerId
            {
                get { return m_UploadProducerId; }
                set { m_UploadProducerId = value; }
            }
            public string UploadConsumerId
            {
                get { return m_UploadConsumerId; }
                set { m_UploadConsumerId = value; }
            }
            public string TopicUpLoad
            {
                get { return m_TopicUpLoad; }
                set { m_TopicUpLoad = value; }
            }
            public string TopicDownLoad
            {
                get { return m_TopicDownLoad; }
                set { m_TopicDownLoad = value; }
            }
            public string Tag
            {
                get { return m_Tag; }
                set { m_Tag = value; }
            }
            public string TopicFeeQuery
            {
                get { return m_TopicFeeQuery; }
                set { m_TopicFeeQuery = value; }
            }
            public string TopicFeeData
            {
                get { return m_TopicFeeData; }
                set { m_TopicFeeData = value; }
            }
            public string TopicPaidNotify
            {
                get { return m_TopicPaidNotify; }
                set { m_TopicPaidNotify = value; }
            }

            public string TopicPaidResult
            {
                get { return m_TopicPaidResult; }
                set { m_TopicPaidResult = value; }
            }
            public string TopicChannelSync
            {
                get { return m_TopicChannelSync; }
                set { m_TopicChannelSync = value; }
            }
            public string TopicChannelData
            {
                get { return m_TopicChannelData; }
                set { m_TopicChannelData = value; }
            }
            /// <summary>
            /// The arguments do not follow the property order. They run: address, upload topic,
            /// producer id, access key, secret key, consumer id, download topic, tag, fee query,
            /// fee data, paid notify, paid result, channel sync, channel data. All are stored as
            /// given, null included.
            /// </summary>
            public ONSNormalMsgConfig(string onsAddr, string uploadTopic, string producerId, string accessKey, string secretKey, string consumerId, string downTopic, string tag, string topicFeeQuery, string topicFeeData, string topicPaidNotify, string topicPaidResult, string topicChannelSync, string topicChannelData)
            {
                this.MqAddr = onsAddr;
                this.TopicUpLoad = uploadTopic;
                this.UploadProducerId = producerId;
                this.MqAccessKey = accessKey;
                this.SecretKey = secretKey;
                this.UploadConsumerId = consumerId;
                this.TopicDownLoad = downTopic;
                this.Tag = tag;
                this.TopicChannelData = topicChannelData;
                this.TopicChannelSync = topicChannelSync;
                this.TopicFeeData = topicFeeData;
                this.TopicFeeQuery = topicFeeQuery;
                this.TopicPaidNotify = topicPaidNotify;
                this.TopicPaidResult = topicPaidResult;
            }
        }
        public class ONSFactory : IDisposable
        {
            /// <summary>
            /// HandleRef keeps this wrapper from being collected while an interop call is using the
            /// pointer.
            /// </summary>
            private global::System.Runtime.InteropServices.HandleRef swigCPtr;
            /// <summary>
            /// True when this wrapper must delete the native object. It is cleared before the
            /// deletion, so the deletion happens at most once.
            /// </summary>
            protected bool swigCMemOwn;

            internal ONSFactory(global::System.IntPtr cPtr, bool cMemoryOwn)
            {
                swigCMemOwn = cMemoryOwn;
                swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
            }

            internal static global::System.Runtime.InteropServices.HandleRef getCPtr(ONSFactory obj)
            {
                // A null wrapper gives interop calls a zero handle instead of failing.
                return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
            }

            ~ONSFactory()
            {
                // Native memory owned by a wrapper that was never disposed is still released when
                // that wrapper is collected.
                Dispose();
            }

            public virtual void Dispose()
            {
                // The lock serialises Dispose calls, so a second call sees the zeroed handle and
                // skips deletion.
                lock (this)
                {
                    if (swigCPtr.Handle != global::System.IntPtr.Zero)
                    {
                        if (swigCMemOwn)
                        {
                            swigCMemOwn = false;
                            ONSClient4CPPPINVOKE.delete_ONSFactory(swigCPtr);
                        }
                        // The handle is zeroed whether or not the object was owned, so getCPtr
                        // yields a zero pointer afterwards.
                        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
                    }
                    // After an explicit Dispose this stops the finalizer from running Dispose
                    // again.
                    global::System.GC.SuppressFinalize(this);
                }
            }

            public static ONSFactoryAPI getInstance()
            {
                global::System.IntPtr cPtr = ONSClient4CPPPINVOKE.ONSFactory_getInstance();
                ONSFactoryAPI ret = (cPtr == global::System.IntPtr.Zero) ? null : new ONSFactoryAPI(cPtr, false);
                return ret;
            }
        }
        public class ONSClient4CPP
        {
            public ONSClient4CPP()
            {
            }
        }
    }
}
