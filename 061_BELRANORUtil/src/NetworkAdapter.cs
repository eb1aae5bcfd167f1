/*
 * Reads local network details: the host's IP addresses through a DNS lookup of its own name, and
 * adapter service names from the Windows registry. Both methods build a new list, and the adapter
 * lookup returns an empty or partial list instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Microsoft.Win32;

namespace BELRANOR.Util
{
    /// <summary>
    /// 本机网络信息获取帮助类
    /// </summary>
    public class NetworkAdapter
    {
        /// <summary>
        /// 获取本机所有可用IP地址列表
        /// </summary>
        /// <returns></returns>
        public static List<IPAddress> GetIPAddressList()
        {
            //得到所有IP地址
            IPAddress[] AddressList = Dns.GetHostAddresses(Dns.GetHostName());
            //得到本机IP
            IPHostEntry ipHostEntry = Dns.GetHostEntry(Dns.GetHostName());
            // The result comes from the host entry lookup and may mix IPv4 and IPv6 addresses.
            return new List<IPAddress>(ipHostEntry.AddressList);
        }

        /// <summary>
        /// 获取本机所有可用网卡名称
        /// </summary>
        /// <returns></returns>
        public static List<string> GetNetworkAdapterList()
        {
            List<string> list = new List<string>();
            
            try
            {
                // Each subkey of NetworkCards describes one adapter. If the key is missing, the
                // result is an empty list.
                RegistryKey rkey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\NetworkCards");
                if (rkey == null)
                {
                    return list;
                }

                string[] rkeyNames = rkey.GetSubKeyNames();
                RegistryKey rkey2 = null;
                foreach (string rk in rkeyNames)
                {
                    rkey2 = rkey.OpenSubKey(rk);
                    if (rkey2 != null)
                    {
                        object service = rkey2.GetValue("ServiceName");
                        // Subkeys without a ServiceName value are skipped, so the list can be
                        // shorter than the number of subkeys.
                        if (service != null)
                        {
                            list.Add(service.ToString());
                        }
                    }
                }
            }
            catch(Exception)
            {
            }

            return list;
        }
    }
}
