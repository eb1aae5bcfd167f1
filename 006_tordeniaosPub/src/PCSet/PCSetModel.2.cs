using System;
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.PCSet
{
	/// <summary>
	/// <para>Description  : 工作站信息(Pub_PCSet)数据实体</para>
	/// </summary>
	public partial class PCSetModel
	{
	}
}
