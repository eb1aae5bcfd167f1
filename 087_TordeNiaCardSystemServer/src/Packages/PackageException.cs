/*
 * Exception that carries a PackageStatus code. Constructors that take no message get their text
 * from PackageUtility.GetPackageStatus for the code. The int constructor casts the number to
 * PackageStatus as is, so values that are not defined in the enum are kept as plain numbers.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    public class PackageException : Exception
    {
        /// <summary>
        /// 包处理异常
        /// </summary>
        /// <param name="errorCode"></param>
        public PackageException (PackageStatus errorCode) : base(PackageUtility.GetPackageStatus(errorCode))
        {
            this.ErrorCode = errorCode;
        }

        /// <summary>
        /// 包处理异常
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="message"></param>
        public PackageException(PackageStatus errorCode, string message) : base(message)
        {
            // Here the caller supplies the message, and PackageUtility is not consulted.
            this.ErrorCode = errorCode;
        }

        public PackageException(int errorCode) : base(PackageUtility.GetPackageStatus(errorCode))
        {
            ErrorCode = (PackageStatus)errorCode;
        }

        /// <summary>
        /// 包处理异常
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="innerException"></param>
        public PackageException(PackageStatus errorCode, Exception innerException)
            : base(PackageUtility.GetPackageStatus(errorCode), innerException)
        {
            this.ErrorCode = errorCode;
        }

        /// <summary>
        /// The private setter means the value is fixed by whichever constructor ran.
        /// </summary>
        public PackageStatus ErrorCode {
            get;
            private set;
        }

    }
}
