/*
 * Turns a received byte buffer into a typed JALRENO package. GetPackage reads the header through
 * GetPackageHead, which moves pos past it, then checks the header's flags and command and creates
 * the package for that command. It copies everything after the header except the last byte as the
 * body and, when a footer is configured, checks that the last byte is "#". Header problems, length
 * mismatches, rejected bodies and bad footers end in a PackageException with a matching status,
 * while a too-short buffer returns null. The integer overload of GetPackageInstance returns null,
 * so packages are chosen only by string command flag.
 */
using System;
using System.Text;

using tordenia.os.Custom.JALRENO;
using tordenia.os.Communicator;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
namespace tordenia.WSConsole
{
    /// <summary>
    /// Parses JALRENO packets. A packet is a header starting with "~" and using "&amp;" as
    /// separators, then a body whose length must equal the header's DataLength, then a final "#".
    /// </summary>
    public class PackageParserJALRENO : PackageParser
    {
        public override Package GetPackage(byte[] msgBuffer, ref int pos)
        {
            byte[] _returnByte = null;
            PackageHead _packageHead = null;
            Package _Package = null;
            try
            {
                _packageHead = GetPackageHead(msgBuffer, ref pos);
                // The header must use "~" as its start, "#" as its end and "&" for both
                // separators. Its command must also be one of the flags CheckCommandFlag accepts.
                if (_packageHead.StartFlag.Equals("~") && _packageHead.EndFlag.Equals("#") && _packageHead.FirstDivisionFlag.Equals("&")
                    && _packageHead.SecondDivisionFlag.Equals("&") && CheckCommandFlag(_packageHead.CommandFlag))
                {
                    _Package = GetPackageInstance(_packageHead.CommandFlag);
                    ((PackageHead)_Package).SetHead(_packageHead);
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("验证报文头格式不通过,错误报文:{0}", Encoding.GetEncoding(ServerConfig.EncodingFlag).GetString(msgBuffer)));
                    throw new PackageException(PackageStatus.INVALID_HEAD_ERROR, new Exception());
                }
            }
            catch (Exception eInvalidHead0)
            {
                Logger.GetRoot().Error(string.Format("解析报文时发生错误,错误消息:{0}", eInvalidHead0.Message));
                // Every header failure, including the PackageException thrown just above, is
                // logged and rethrown as an INVALID_HEAD_ERROR PackageException that wraps the
                // cause.
                throw new PackageException(PackageStatus.INVALID_HEAD_ERROR, eInvalidHead0);
            }



            // The body is everything after the header except the final byte. For example, a
            // 50-byte buffer with pos at 20 after the header gives a length of 29, so the body is
            // bytes 20 to 48 and byte 49 is the footer.
            int _len = msgBuffer.Length - pos - 1;
            // The body is accepted only when it is non-empty and its length equals the header's
            // DataLength. DataLength "29" in the example above passes, while any other value falls
            // to the INVALID_LENGTH_ERROR branch.
            if (_len > 0 && System.Convert.ToInt32(_packageHead.DataLength) == _len)
            {
                if (pos + _len + 1 != msgBuffer.Length)
                {
                    Logger.GetRoot().Error(string.Format("报文长度不足{0}: {1}", pos + _len, Encoding.GetEncoding(ServerConfig.EncodingFlag).GetString(msgBuffer)));
                    return null;
                }
                _returnByte = new byte[_len];
                Array.Copy(msgBuffer, pos, _returnByte, 0, _len);
                pos += _len;
                try
                {
                    // A true result from this check rejects the body as containing special
                    // characters, and the package body is set only on false.
                    if (!ExternalBitConverter.CheckBytesIsMath(_returnByte))
                    {
                        _Package.SetBody(_returnByte);
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("报文数据部分包含特殊字符,错误报文:{0}", Encoding.GetEncoding(ServerConfig.EncodingFlag).GetString(msgBuffer)));

                        throw new PackageException(PackageStatus.INVALID_BODY_ERROR, new Exception());
                    }
                }
                catch (PackageException eInvalidBody3)
                {
                    // A PackageException is rethrown unchanged. Any other exception is logged with
                    // the whole buffer and then rethrown.
                    throw eInvalidBody3;
                }
                catch (Exception eInvalidBody4)
                {
                    Logger.GetRoot().Error(string.Format("解析报文数据部分发生错误,消息:{0}错误报文:{1}", eInvalidBody4.Message, Encoding.GetEncoding(ServerConfig.EncodingFlag).GetString(msgBuffer)));
                    throw eInvalidBody4;
                }
            }
            else
            {
                Logger.GetRoot().Error(string.Format("报文数据长度错误,实际数据长度:{0}报文头数据长度: {1},报文内容:{2}", _len, Int32.Parse(_packageHead.DataLength).ToString(), Encoding.GetEncoding(ServerConfig.EncodingFlag).GetString(msgBuffer)));
                throw new PackageException(PackageStatus.INVALID_LENGTH_ERROR, new Exception());
            }

            // This runs only when the footer is enabled in ServerConfig. The body is always
            // non-empty by this point.
            if (_returnByte != null && _returnByte.Length > 0 && ServerConfig.PackageConfig.Footer.Exist)
            {

                // A buffer too short to hold the footer after the body returns null instead of
                // throwing.
                if (pos + PackageHead.PACKAGE_FOOTER_LENGTH > msgBuffer.Length)
                {
                    Logger.GetRoot().Error(string.Format("报文长度不足{0}: {1}", pos + PackageHead.PACKAGE_FOOTER_LENGTH, Encoding.GetEncoding(ServerConfig.EncodingFlag).GetString(msgBuffer)));
                    return null;
                }

                // After the body, pos equals the buffer length minus one, so the last byte checked
                // here is the byte at pos.
                if (Encoding.GetEncoding(ServerConfig.EncodingFlag).GetString(msgBuffer, msgBuffer.Length - 1, 1).Equals("#"))
                {
                    ((PackageHead)_Package).EndFlag = Encoding.GetEncoding(ServerConfig.EncodingFlag).GetString(msgBuffer, msgBuffer.Length - 1, 1);
                    // Moves pos past the footer, so on success pos equals the buffer length.
                    pos += 1;
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("报文尾部结束标识错误,报文内容:{2}", _len, Int32.Parse(_packageHead.DataLength).ToString(), Encoding.GetEncoding(ServerConfig.EncodingFlag).GetString(msgBuffer)));
                    throw new PackageException(PackageStatus.INVALID_FOOTER_ERROR, new Exception());
                }



            }
            return _Package;
        }

        /// <summary>
        /// Only these four command flags pass. Any other flag fails the header check in GetPackage.
        /// </summary>
        private bool CheckCommandFlag(string command)
        {
            bool _Contains = false;

            switch (command)
            {
                case "PRSSR":
                    _Contains = true;
                    break;
                case "PRPRR":
                    _Contains = true;
                    break;
                case "PRCRR":
                    _Contains = true;
                    break;
                case "PRPSA":
                    _Contains = true;
                    break;

            }
            return _Contains;
        }



        /// <summary>
        /// Maps a command flag to a fresh package object, and unknown flags give null. PRPSU has a
        /// case here but is not in the CheckCommandFlag list, so GetPackage rejects a header
        /// carrying it before this switch runs.
        /// </summary>
        protected override Package GetPackageInstance(string commandFlag)
        {
            Package _Package = null;
            switch (commandFlag)
            {
                case "PRSSR":
                    _Package = new JALRENOBookingQueryReqPackage();
                    break;
                case "PRPRR":
                    _Package = new JALRENOBookingPackReqPackage();
                    break;
                case "PRCRR":
                    _Package = new JALRENOPackReleaseReqPackage();
                    break;
                case "PRPSU":
                    _Package = new JALRENOBooKingUploadReqPackage();
                    break;
                case "PRPSA":
                    _Package = new JALRENOBooKingUploadResPackage();
                    break;

            }
            return _Package;
        }

        protected override Package GetPackageInstance(int commandID)
        {
            return null;
        }
    }
}
