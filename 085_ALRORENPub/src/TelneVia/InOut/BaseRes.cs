/*
 * Carries an operation flag and a result message as strings, serialized under the names shakeFlag
 * and resultMessage through DataContract. The constructor sets both values.
 */
using System.Runtime.Serialization;

namespace ALROREN.Pub.TelneVia.InOut
{
    /// <summary>
    /// 金赢出入口基类信息
    /// </summary>
    [DataContract]
    public class BaseRes
    {
        public BaseRes(string shakeFlag, string resultMessag)
        {
            this.ShakeFlag = shakeFlag;
            this.ResultMessag = resultMessag;
        }

        /// <summary>
        /// 是否操作成功
        /// </summary>
        [DataMember(Name = "shakeFlag")]
        public string ShakeFlag
        {
            get { return _shakeFlag; }
            set { _shakeFlag = value; }
        }
        private string _shakeFlag;

        /// <summary>
        /// 结果类信息
        /// </summary>
        [DataMember(Name = "resultMessage")]
        public string ResultMessag
        {
            get { return _resultMessag; }
            set { _resultMessag = value; }
        }
        private string _resultMessag;
    }
}
