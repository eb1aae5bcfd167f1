/*
 * Holds the packet-level settings (retries, timeout, body encryption flag, sequence cap, status
 * codes, send mode, encoding and key kind) and builds them from Config in one pass. The private
 * constructor sets the numeric and flag defaults. Read, the only way to get an instance, then
 * overrides each value whose key is present and parses. Every key is parsed in its own try block,
 * so one bad entry leaves just that field at its default. FailedFlag is derived after SuccessFlag,
 * and the header, footer and footer-flag settings are read last through their own Read methods.
 */
using System;
using TordeNia.Common.Configuration;

namespace TordeNia.CardSystem.Server
{
    public class PackageConfig
    {
        public int PackageRetryNumber { get; private set; }

        public int PackageRetryInterval { get; private set; }

        public int PackageTimeout { get; private set; }
        
        public int ReconnectIntervalOnTimeout { get; private set; }

        public bool PackageBodyEncrypt { get; private set; }

        public int MaxSeqNo { get; private set; }
        /// <summary>
        /// 0
        /// </summary>
        public int SuccessFlag { get; private set; }

        /// <summary>
        /// 1
        /// </summary>
        public int FailedFlag { get; private set; }

        public bool SendString { get; private set; }

        public bool SendSync { get; private set; }

        public string EncodingFlag { get; private set; }

        public PackageKey PackageKey { get; private set; }

        public PackageHeaderConfig Header { get; private set; }

        public PackageFooterConfig Footer { get; private set; }

        public PackageFooterFlagConfig FooterFlag { get; private set; }

        /// <summary>
        /// The constructor is private, so instances come only from Read. FailedFlag, EncodingFlag,
        /// PackageKey and the header and footer objects are left unset here and filled in by Read.
        /// </summary>
        private PackageConfig()
        {
            PackageRetryNumber = 2;         //请求报文发送重试次数
            PackageRetryInterval = 1;      //请求报文发送重试间隔
            PackageTimeout = 5000;         //报文发送超时（毫秒）
            ReconnectIntervalOnTimeout = 180; //报文超时后重新连接的间隔（单位：秒）
            PackageBodyEncrypt = false;    //报文体是否加密
            MaxSeqNo = 99999999;            //发送的报文的最大流水号
            SuccessFlag = 0;               //响应成功的状态码
            SendString = false;            //以字符的方式发送数据
            SendSync = false;            //以同步的方式发送数据

        }

        public static PackageConfig Read()
        {
            var packageConfig = new PackageConfig();

            try
            {
                // Config.Get is called twice per key, once for the empty check and once to parse.
                // An unparseable value such as "two" throws FormatException, which the catch
                // swallows, so PackageRetryNumber stays 2.
                if (!string.IsNullOrEmpty(Config.Get("package.retryNumber")))
                {
                    packageConfig.PackageRetryNumber = int.Parse(Config.Get("package.retryNumber"));
                }
            }
            catch { }
            try
            {
                if (!string.IsNullOrEmpty(Config.Get("package.retryInterval")))
                {
                    packageConfig.PackageRetryInterval = int.Parse(Config.Get("package.retryInterval"));
                }
            }
            catch { }
            try
            {
                // The key here is "Server.Timeout", not one under the "package." prefix.
                if (!string.IsNullOrEmpty(Config.Get("Server.Timeout")))
                {
                    packageConfig.PackageTimeout = int.Parse(Config.Get("Server.Timeout"));
                }
            }
            catch { }
            try
            {
                if (!string.IsNullOrEmpty(Config.Get("package.reconnect.interval.on.timeout")))
                {
                    packageConfig.ReconnectIntervalOnTimeout = int.Parse(Config.Get("package.reconnect.interval.on.timeout"));
                }
            }
            catch { }
            try
            {
                if (!string.IsNullOrEmpty(Config.Get("package.body.encrypt")))
                {
                    // Boolean.Parse accepts only "true" or "false" in any letter case. A value
                    // such as "1" or "yes" throws, and the default false is kept.
                    packageConfig.PackageBodyEncrypt = Boolean.Parse(Config.Get("package.body.encrypt"));
                }
            }
            catch { }
            try
            {
                if (!string.IsNullOrEmpty(Config.Get("package.seqno.max")))
                {
                    packageConfig.MaxSeqNo = int.Parse(Config.Get("package.seqno.max"));
                }
            }
            catch { }
            try
            {
                if (!string.IsNullOrEmpty(Config.Get("package.success.flag")))
                {
                    packageConfig.SuccessFlag = int.Parse(Config.Get("package.success.flag"));
                }
            }
            catch { }
            // FailedFlag is chosen so that it always differs from SuccessFlag: a success value of
            // 0 gives 1, and any non-zero success value such as 1 or 200 gives 0.
            packageConfig.FailedFlag = packageConfig.SuccessFlag == 0 ? 1 : 0;
            try
            {
                if (!string.IsNullOrEmpty(Config.Get("package.send.string")))
                {
                    packageConfig.SendString = Boolean.Parse(Config.Get("package.send.string"));
                }
            }
            catch { }
            try
            {
                if (!string.IsNullOrEmpty(Config.Get("package.send.sync")))
                {
                    packageConfig.SendSync = Boolean.Parse(Config.Get("package.send.sync"));
                }
            }
            catch { }
            // The match is exact and case-sensitive: "ObjectID" selects ObjectID, while
            // "objectid", an empty value or any other text falls back to Version.
            if ("ObjectID".Equals(Config.Get("package.key")))
            {
                packageConfig.PackageKey = PackageKey.ObjectID;
            }
            else
            {
                packageConfig.PackageKey = PackageKey.Version;
            }

            try
            {
                // "UTF-8" is used when the key is missing or Config.Get throws.
                packageConfig.EncodingFlag = Config.Get("package.encoding");
            }
            catch { packageConfig.EncodingFlag = "UTF-8"; }
            // This also covers Config.Get returning null or "" without throwing.
            if (string.IsNullOrEmpty(packageConfig.EncodingFlag)) { packageConfig.EncodingFlag = "UTF-8"; }

            // Header parsing throws on a malformed item list, and that exception is not caught
            // here, so it propagates out of Read.
            packageConfig.Header = PackageHeaderConfig.Read();

            packageConfig.Footer = PackageFooterConfig.Read();
            packageConfig.FooterFlag = PackageFooterFlagConfig.Read();

            return packageConfig;
        }
    }
}
