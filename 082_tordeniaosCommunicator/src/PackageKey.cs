using System;

namespace tordenia.os.Communicator
{
	/// <summary>
	/// 包内部属性Key
	/// </summary>
	public enum PackageKey
	{
		/// <summary>
		/// 包版本
		/// </summary>
		Version,

		/// <summary>
		/// 目标对象的ID
		/// </summary>
		ObjectID,
	}
}
