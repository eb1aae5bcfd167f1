/*
 * Shows the visible node tree beside the devices that answered a network query, as rows of one
 * grid. Online devices come from the JSON cache online_device.dat when it exists. Otherwise an
 * X7001ReqPackage is sent, each reply is expanded by Convert7001, and the kept records are written
 * to that file and returned. InitSource full-outer-joins tree nodes and online records on node IP
 * against AddrDisplay, then binds the result. Refresh deletes the cache, so the next bind queries
 * the devices again.
 */
namespace PELVOTO.WebUI.Deploy.Forms
{
    using TordeNia.CardSystem.Server.Packages;
    using TordeNia.Web.Translators;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.Script.Serialization;
    using PELVOTO.DeviceDeploy.Models;

    /// <summary>
    /// 设备列表
    /// </summary>
    public partial class DeviceList : TordeNia.CardSystem.Role.WebUI.BasePage
    {
        #region 属性、字段

        /// <summary>
        /// MapPath resolves this relative to the page's folder, so every user of this page shares
        /// one cache file until it is deleted.
        /// </summary>
        private const string _fileName = "online_device.dat";

        /// <summary>
        /// 当前文件
        /// </summary>
        private string file
        {
            get
            {
                return MapPath(_fileName);
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 获取在线设备
        /// </summary>
        /// <returns></returns>
        private IEnumerable<X7001> GetOnlineDevice()
        {
            // If the file exists but is empty, an empty list is returned without querying devices,
            // and only Refresh clears that state.
            if (File.Exists(file))
            {
                var content = File.ReadAllText(file);

                if (content != null && content.Length > 0)
                {
                    var js = new JavaScriptSerializer();
                    var list = js.Deserialize<IEnumerable<X7001>>(content);

                    return list;
                }
            }
            else
            {
                // 获取在线设备局域网地址
                var x = new X7001ReqPackage();
                x.DestAddr = 0xFFFF;
                var res = x.Send(2000);

                // When nothing answers, no file is written, so the next load queries again.
                if (res != null && res.Count() > 0)
                {
                    var js = new JavaScriptSerializer();
                    // The type filter runs after expansion. A CAN child of type 0, 1 or 5 is kept
                    // even if its main board's type is not, and dropped types are never cached.
                    var list = res
                        .SelectMany(i => Convert7001(i))
                        .Where(i => i.DeviceType == 0 || i.DeviceType == 1 || i.DeviceType == 5);
                    var content = js.Serialize(list);

                    File.WriteAllText(file, content);

                    return list;
                }
            }

            return Enumerable.Empty<X7001>();
        }


        /// <summary>
        /// 转换 0x7001
        /// </summary>
        public static IEnumerable<X7001> Convert7001(X7001ResPackage p)
        {
            // This is a lazy iterator. It yields the main board with CanAddress 0, then one record
            // per CAN slot that holds a positive type. Slot index i becomes CanAddress i + 1 and
            // takes names[i], so CanDevicesName needs at least as many entries as CanDevices.
            var devices = p.CanDevices.ToList();

            // 主控板
            yield return new X7001() 
            {
                DeviceType = p.DeviceType,
                DeviceTypeDisplay = p.DeviceTypeDisplay,
                PhysicAddress = p.PhysicAddress,
                IP = p.IP,
                Gateway = p.Gateway,
                LogicAddress = p.LogicAddress,
                Mac = p.Mac,
                RemoteAddress = p.RemoteAddress,
                ServerIP = p.ServerIP,
                SubNet = p.SubNet
            };

            if (devices != null && devices.Count > 0)
            {
                var names = p.CanDevicesName.ToArray();

                // CAN设备
                for (var i = 0; i < devices.Count; i++)
                {
                    if (devices[i] > 0)
                    {
                        // For example, PhysicAddress 0x0123 with slot index 2 of type 3 gives
                        // CanAddress 3 and AddrDisplay "35.3", while the main board shows "35".
                        yield return new X7001()
                        {
                            DeviceType = (byte)devices[i],
                            DeviceTypeDisplay = names[i],
                            CanAddress = i + 1,
                            PhysicAddress = p.PhysicAddress,
                        };
                    }
                }
            }
        }
        #endregion

        #region 页面控件事件

        protected void Page_Load(object sender, EventArgs e)
        {
            // The access check runs before anything else, on postbacks too, and throws 401 to end
            // the request.
            if (this.IsAccess("11010100") == false)
            {
                throw new HttpException(401, "没有权限");
            }

            // Postbacks skip binding here, and the Refresh handler rebinds on its own.
            if (!this.IsPostBack)
            {
                InitSource();
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        public void InitSource()
        {
            var trans = new LangTranslate();

            try	
	        {
                var online = GetOnlineDevice();
                // Items with ID 0 are dropped. Each name is indented by two ideographic spaces per
                // tree level (level 2 gets four), followed by the translated node type in brackets
                // and the alias. Nodes without a DeviceBase get an empty IP.
                var nodes = NodeBase.GetVisibleTree()
                    .Where(i => i.Item.ID != 0)
                    .Select(i => new
                    {
                        ID = i.Item.ID,
                        Name = "".PadLeft(i.Level * 2, '　') + "[" + trans.T(i.Item.NodeTypeName) + "]" + i.Item.AliasName,
                        TypeID = i.Item.TypeID,
                        IP = i.Item.DeviceBase != null ? i.Item.DeviceBase.Ip : string.Empty,
                        DownloadStatus = i.Item.DeviceBase?.Download
                    });

                // Left join of nodes to online devices. A node matches only when its stored Ip
                // text equals AddrDisplay exactly, such as "35" or "35.3". Empty IPs therefore
                // never match, and unmatched nodes keep blank device columns.
                var source1 = nodes.GroupJoin(
                    online,
                    node => node.IP,
                    p => p.AddrDisplay,
                    (node, temp) => new { node, temp })
                    .SelectMany(a => a.temp.DefaultIfEmpty(), (a, p) =>
                    new
                    {
                        ID = a.node.ID,
                        Name = a.node.Name,
                        IP = a.node.IP,
                        Addr = p == null ? string.Empty : p.AddrDisplay,
                        DeviceType = p == null ? string.Empty : trans.T(p.DeviceTypeDisplay),
                        ServerIP = p == null ? string.Empty : p.ServerIP,
                        SubNet = p == null ? string.Empty : p.SubNet,
                        Gateway = p == null ? string.Empty : p.Gateway,
                        Mac = p == null ? string.Empty : p.Mac,
                        PhysicAddress = p == null ? string.Empty : p.PhysicAddress.ToString(),
                        LogicAddress = p == null ? string.Empty : p.LogicAddress.ToString(),
                        RemoteAddress = p == null ? string.Empty : p.RemoteAddress.ToString(),
                        DownloadStatus = a.node.DownloadStatus
                    });

                // The reverse left join lets devices missing from the tree still appear, with ID 0
                // and blank node fields.
                var source2 = online.GroupJoin(
                    nodes,
                    p => p.AddrDisplay,
                    node => node.IP,
                    (p, temp) => new { p, temp })
                    .SelectMany(a => a.temp.DefaultIfEmpty(), (a, node) =>
                    new
                    {
                        ID = node == null ? 0 : node.ID,
                        Name = node == null ? string.Empty : node.Name,
                        IP = node == null ? string.Empty : node.IP,
                        Addr = a.p.AddrDisplay,
                        DeviceType = trans.T(a.p.DeviceTypeDisplay),
                        ServerIP = a.p.ServerIP,
                        SubNet = a.p.SubNet,
                        Gateway = a.p.Gateway,
                        Mac = a.p.Mac,
                        PhysicAddress = a.p.PhysicAddress.ToString(),
                        LogicAddress = a.p.LogicAddress.ToString(),
                        RemoteAddress = a.p.RemoteAddress.ToString(),
                        DownloadStatus = node ==null ? null : node.DownloadStatus
                    });

                // Union compares the anonymous rows by all their property values, so a matched
                // pair produced by both joins appears once, which gives a full outer join.
                var source = source1.Union(source2).ToList();

                this.gridDevices.DataSource = source;
                this.gridDevices.DataBind();
	        }
	        catch (Exception ex)
	        {
                // Any failure while reading, querying or binding leaves the grid unbound and shows
                // the message in a browser alert. JavaScriptStringEncode keeps quotes in the
                // message from breaking the single-quoted script string.
                this.ClientScript.RegisterStartupScript(this.GetType(), "InitSourceError",
                    "alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');", true);
	        }
        }

        /// <summary>
        /// 获取IP地址结尾表示
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        private string IpSuffix(string ip)
        {
            string ret = string.Empty;

            var arr = ip.Split('.');
            if (arr != null && arr.Length == 4)
            {
                ret = arr[3];
            }

            return ret;
        }

        /// <summary>
        /// 刷新
        /// </summary>
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // File.Delete does not throw when the file is missing. Removing the file forces
            // GetOnlineDevice to query the devices again before rebinding.
            File.Delete(file);
            InitSource();
        }
        #endregion
    }
}
