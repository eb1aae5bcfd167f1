namespace tordenia.os.Communicator.Packages
{
	/// <summary>
	/// 数据包状态
	/// </summary>
	public enum PackageStatus
	{
		/// <summary>
		/// Success is 1 and Failed is 0, so a default PackageStatus means Failed; error codes start
		/// at 1001.
		/// </summary>
		Success = 1,
		Failed = 0,

		HeadError = 1001,
		LengthError = 1002,
		BodyFieldError = 1003,
		ReceiveExtInfoError = 1004,
		PublicKeyNotExist = 1005,
		BodyParseError = 1006,
		ParkIDNotExist = 1007,
		InvalidPassword = 1008,
		NoLogin = 1009,
		UnknownCmdCode = 1010,
		ErrorPackage = 1011,
		UnComplete = 1012,
		FooterError = 1100,

		// the same errors under the names the package parsers of the console use
		INVALID_HEAD_ERROR = HeadError,
		INVALID_LENGTH_ERROR = LengthError,
		INVALID_BODY_ERROR = BodyFieldError,
		INVALID_FOOTER_ERROR = FooterError,
		InvalidFormat = ErrorPackage,
		// no package class for the command code
		PACKAGE_IS_NULL = UnknownCmdCode,
		ERROR_NOT_FIND_PACKAGE = UnknownCmdCode,
	}
}
