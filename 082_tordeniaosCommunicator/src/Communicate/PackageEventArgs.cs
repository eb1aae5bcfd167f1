/*
 * Defines the event argument types used by the communicator's events: received packages with a
 * receive status, sent packages with a send status and retry count, a timed-out request, a request
 * about to be answered, an answered request with a success flag, and a start notification. All
 * values are set in constructors and exposed read-only.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Communicator.Packages;

namespace tordenia.os.Communicator.Communicate
{
    /// <summary>
    /// 接收到报文的事件参数。
    /// </summary>
    public class PackageReceivedEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// 上线的报文。
        /// </summary>
        public List<Package> Packages { get; private set; }

        /// <summary>
        /// Success or Failed as given by the receiving side; every constructor sets it.
        /// </summary>
        public RecievedStatus RecievedStatus { get; private set; }
        #endregion

        /// <summary>
        /// Leaves Packages null; use it when there is no package list to report.
        /// </summary>
        public PackageReceivedEventArgs(RecievedStatus recievedStatus)
        {
            this.RecievedStatus = recievedStatus;
        }

        /// <summary>
        /// Chains to the status-only constructor and then attaches the list, which may itself be
        /// null.
        /// </summary>
        public PackageReceivedEventArgs(List<Package> packages, RecievedStatus recievedStatus)
            : this(recievedStatus)
        {
            this.Packages = packages;
        }
    }

    /// <summary>
    /// 发送报文的事件参数。
    /// </summary>
    public class PackageSendedEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// 报文
        /// </summary>
        public List<Package> Packages { get; private set; }

        /// <summary>
        /// 发送报文的状态
        /// </summary>
        public SendStatus SendStatus { get; private set; }

        /// <summary>
        /// 重试次数。
        /// </summary>
        public int RetryNumber { get; private set; }
        #endregion

        /// <summary>
        /// retryNumber defaults to 0 when the caller passes no count.
        /// </summary>
        public PackageSendedEventArgs(List<Package> packages, SendStatus sendStatus, int retryNumber = 0)
        {
            this.Packages = packages;
            this.SendStatus = sendStatus;
            this.RetryNumber = retryNumber;
        }
    }

    /// <summary>
    /// 发送端发送报文等待回应超时的事件参数。
    /// </summary>
    public class PackageTimeoutedEventArgs : EventArgs
    {
        /// <summary>
        /// 请求报文
        /// </summary>
        public Package Package { get; private set; }

        public PackageTimeoutedEventArgs(Package package)
        {
            this.Package = package;
        }
    }

    /// <summary>
    /// 响应请求的事件参数
    /// </summary>
    public class PackageResponsingEventArgs : EventArgs
    {
        /// <summary>
        /// 请求报文
        /// </summary>
        public Package RequestPackage { get; private set; }

        public PackageResponsingEventArgs(Package requestPackage)
        {
            this.RequestPackage = requestPackage;
        }
    }

    /// <summary>
    /// 响应请求的事件参数
    /// </summary>
    public class PackageResponsedEventArgs : EventArgs
    {
        /// <summary>
        /// 请求报文
        /// </summary>
        public Package RequestPackage { get; private set; }

        /// <summary>
        /// True when the response to RequestPackage succeeded.
        /// </summary>
        public bool ResponseOK { get; private set; }

        public PackageResponsedEventArgs(Package requestPackage, bool responseOK)
        {
            this.RequestPackage = requestPackage;
            this.ResponseOK = responseOK;
        }
    }

    /// <summary>
    /// 启动成功的事件参数
    /// </summary>
    public class StartProcessedEventArgs : EventArgs
    {
        /// <summary>
        /// Carries no data; raising the event is itself the signal that start-up completed.
        /// </summary>
        public StartProcessedEventArgs()
        {
        }
    } 
}
