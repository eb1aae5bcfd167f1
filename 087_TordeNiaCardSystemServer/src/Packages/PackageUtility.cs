/*
 * Static helpers for request packages: splitting packages into send groups, turning status codes
 * into descriptive text, and issuing sequence numbers. Grouping puts packages into buckets by the
 * low byte of their destination address and deals one package from each bucket into each group.
 * Two independent counters hand out sequence numbers under separate locks. One is a 16-bit counter
 * that cycles from 1 to 65535. The other is a 64-bit counter kept within a range read lazily from
 * configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TordeNia.Common.Configuration;

namespace TordeNia.CardSystem.Server.Packages
{
    public class PackageUtility
    {
        static ushort _currentSeqNo = 0;
        static long _currentSeqNo64 = 0;
        static object _lockObject = new object();
        static object _lockSeqNo64Object = new object();
        static long _minSeqNo64 = 0;
        static long _maxSeqNo64 = 0;

        protected static long MinSeqNo64
        {
            get
            {
                // Read once from the MinSeqNo64 setting. The value goes through int.Parse, so
                // anything non-numeric or beyond int range is swallowed and falls back to 1, as
                // zero or a negative value does. Because the result is then nonzero, later reads
                // return the cached value.
                if (_minSeqNo64 == 0)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(Config.Get("MinSeqNo64")))
                        { _minSeqNo64 = int.Parse(Config.Get("MinSeqNo64")); }
                    }
                    catch
                    { }
                    if (!(_minSeqNo64 > 0))
                    { _minSeqNo64 = 1; }
                }
                return _minSeqNo64;
            }
        }

        protected static long MaxSeqNo64
        {
            get
            {
                // Same lazy pattern as MinSeqNo64, with long.MaxValue as the fallback when the
                // setting is missing, invalid or not positive.
                if (_maxSeqNo64 == 0)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(Config.Get("MaxSeqNo64")))
                        {
                            _maxSeqNo64 = int.Parse(Config.Get("MaxSeqNo64"));
                        }
                    }
                    catch
                    { }
                    if (!(_maxSeqNo64 > 0))
                    {
                        _maxSeqNo64 = long.MaxValue;
                    }
                }
                return _maxSeqNo64;
            }
        }

        public static IEnumerable<IEnumerable<ReqPackage>> CreateGroupPackages(IEnumerable<UInt16> addrs, UInt16 cmd, byte[] data)
        {
            List<ReqPackage> ps = new List<ReqPackage>();

            // Null or empty input gives null here, while the list overload returns an empty list
            // for empty input.
            if (addrs == null || addrs.Count() == 0)
                return null;

            // Duplicate addresses are dropped, so each address gets one package; every package
            // gets the same command and its own copy of data.
            addrs = addrs.Distinct();
            foreach (var addr in addrs)
            {
                SimpleReqPackage p = new SimpleReqPackage(cmd, data);
                p.DestAddr = addr;
                ps.Add(p);
            }

            return CreateGroupPackages(ps);
        }

        public static IEnumerable<IEnumerable<ReqPackage>> CreateGroupPackages(IEnumerable<ReqPackage> ps)
        {
            List<IEnumerable<ReqPackage>> groups = new List<IEnumerable<ReqPackage>>();

            var s = ps.Select(i => i.DestAddr & 0xFF).Distinct();

            // Example: addresses 0x0101, 0x0201 and 0x0102 form buckets 0x01 = [0x0101, 0x0201]
            // and 0x02 = [0x0102]. The rounds below yield groups [0x0101, 0x0102] and [0x0201], so
            // no group holds two addresses with the same low byte.
            var segs = ps.GroupBy(i => i.DestAddr & 0xFF);
            List<List<ReqPackage>> appss = new List<List<ReqPackage>>();
            foreach (var seg in segs)
            {
                appss.Add(seg.ToList());
            }

            // Rounds are built until every low-byte bucket is empty, so each package lands in
            // exactly one group.
            while (appss.Any(a => a.Count > 0))
            {
                var tmp = new List<ReqPackage>();
                foreach (var apps in appss)
                {
                    if (apps.Count == 0)
                        continue;

                    // Taking the first item keeps each bucket's original order across rounds.
                    var p = apps.First();
                    tmp.Add(p);
                    apps.Remove(p);
                }
                if (tmp.Count > 0)
                    groups.Add(tmp);
            }

            return groups;
        }

        public static string GetPackageStatus(PackageStatus packageStatus)
        {
            switch (packageStatus)
            {
                case PackageStatus.Success:
                    return "成功";
                case PackageStatus.Failed:
                    return "失败";
                case PackageStatus.HeadError:
                    return "报文头信息错误";
                case PackageStatus.LengthError:
                    return "报文长度错误";
                case PackageStatus.BodyFieldError:
                    return "报文体某字段错误";
                case PackageStatus.ReceiveExtInfoError:
                    return "接收扩展信息错误";
                case PackageStatus.PublicKeyNotExist:
                    return "解码公钥不存在";
                case PackageStatus.BodyParseError:
                    return "报文体解码异常";
                case PackageStatus.FooterError:
                    return "报文尾信息错误";
                case PackageStatus.InvalidXOR:
                    return "无效的XOR";
                case PackageStatus.InvalidSUM:
                    return "无效的SUM";
                case PackageStatus.NotSupportCmd:
                    return "不支持的命令";
                default:
                    // Any value outside the listed cases throws instead of returning a default
                    // text.
                    throw new Exception(string.Format("未定义的报文状态代码。[{0}]", (int)packageStatus));
            }
        }

        /// <summary>
        /// 命令结果
        /// </summary>
        /// <param name="statusCode">结果编码</param>
        /// <returns>结果描述</returns>
        public static string GetPackageStatus(int statusCode)
        {
            try
            {
                // Whatever the inner call throws is replaced by an exception whose message carries
                // the raw code.
                return GetPackageStatus((PackageStatus)statusCode);
            }
            catch
            {
                throw new Exception(string.Format("无法识别的报文状态代码。[{0}]", statusCode));
            }
        }

        public static UInt16 NewSeqNo()
        {
            lock (_lockObject)
            {
                // Resetting to 0 before the increment means the counter returns 1 to 65535 and
                // then 1 again, never 0.
                if (_currentSeqNo == 0xFFFF) { _currentSeqNo = 0; }
                _currentSeqNo++;
                // Read inside the lock, so a concurrent call cannot change the value before it is
                // returned.
                return _currentSeqNo;
            }
        }

        public static long NewSeqNo64ByConfigRange()
        {
            lock (_lockSeqNo64Object)
            {
                // The first call, while the counter is still 0, and any call after reaching the
                // maximum restart at the minimum. With Min 1 and Max 3, the calls return 1, 2, 3,
                // 1, 2.
                if (_currentSeqNo64 == 0 || _currentSeqNo64 == MaxSeqNo64)
                {
                    _currentSeqNo64 = MinSeqNo64;
                }
                else
                {
                    _currentSeqNo64++;
                }
                return _currentSeqNo64;
            }
        }
    }
}
