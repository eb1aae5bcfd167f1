/*
 * The exception message is the text PackageUtil.GetPackageStatus gives for a status code, and
 * ErrorCode keeps that code.
 */
using System;

namespace tordenia.os.Communicator.Packages
{
	/// <summary>
	/// 包异常信息
	/// </summary>
	public class PackageException : Exception
	{
		/// <summary>
		/// 包异常响应码
		/// </summary>
		public PackageStatus ErrorCode
		{
			get;
			private set;
		}

		public PackageException(PackageStatus errorCode)
			: base(PackageUtil.GetPackageStatus(errorCode))
		{
			this.ErrorCode = errorCode;
		}

		public PackageException(int errorCode)
			: base(PackageUtil.GetPackageStatus(errorCode))
		{
			// The enum cast never throws, so an undefined number such as 2000 is stored unchanged.
			this.ErrorCode = (PackageStatus)errorCode;
		}

		public PackageException(PackageStatus errorCode, Exception innerException)
			: base(PackageUtil.GetPackageStatus(errorCode), innerException)
		{
			this.ErrorCode = errorCode;
		}
	}
}
