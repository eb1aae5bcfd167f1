/*
 * Base model for a deployable device that is stored as two records, a tree node (RealNode) and a
 * device record. Subclasses supply the type ID, the name and the device-side save and delete. Save
 * and Delete run the node step and then the device step inside one ObjectContext transaction, and
 * flag it failed when either step fails. Static helpers load devices through the repository, or
 * resolve a node ID to its concrete subclass by reflection. Validate checks the data-annotation
 * attributes before anything is written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;

using NORLALIX.DeviceDeploy.Repositories.Linq;
using NORLALIX.DeviceDeploy.Services;
using TordeNia.Common.Localization;

namespace NORLALIX.DeviceDeploy.Models
{
    /// <summary>
    /// 设备信息类型
    /// </summary>
    [Serializable]
    public abstract class DeviceBase : ModelBase, IOper
    {
        /// <summary>
        /// 翻译
        /// </summary>
        protected static ITranslate _translate = null;

        #region 属性
        /// <summary>
        /// Cache behind RealNode. It stays null until first read, and later reads reuse the same
        /// node instance.
        /// </summary>
        private RealNode _node;
        /// <summary>
        /// ID
        /// </summary>
        private short _id;
        /// <summary>
        /// ID
        /// </summary>
        public short ID { get => _id; set => _id = value; }
        /// <summary>
        /// 设备名称,一般情况为编号
        /// </summary>
        public virtual string Name
        {
            get { return this.RealNode.Name; }
        }
        /// <summary>
        /// 显示的设备名称
        /// </summary>
        public virtual string AliasName
        {
            get { return Name; }
        }
        /// <summary>
        /// 创建人操作标识
        /// </summary>
        /// COperID
        private short? _cOperID;
        /// <summary>
        /// 创建人操作标识
        /// </summary>
        public short? COperID { get => _cOperID; set => _cOperID = value; }
        /// <summary>
        /// 创建时间
        /// </summary>
        /// CDateTime
        private DateTime? _cDateTime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CDateTime { get => _cDateTime; set => _cDateTime = value; }
        /// <summary>
        /// 最后修改人操作标识
        /// </summary>
        /// LMOperID
        private short? _lmOperID;
        /// <summary>
        /// 最后修改人操作标识
        /// </summary>
        public short? LMOperID { get => _lmOperID; set => _lmOperID = value; }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        /// LMDateTime
        private DateTime? _lmDateTime;
        /// <summary>
        /// 最后修改时间
        /// </summary>
        public DateTime? LMDateTime { get => _lmDateTime; set => _lmDateTime = value; }
        /// <summary>
        /// 新增
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// 新增
        /// </summary>
        public bool IsNew { get => _isNew; set => _isNew = value; }
        /// <summary>
        /// 设备IP
        /// </summary>
        public virtual string Ip { get { return null; } }

        /// <summary>
        /// 最基本设备
        /// </summary>
        [ScriptIgnore]
        public virtual RealNode RealNode
        {
            get
            {
                // Lazy load: an ID above zero fetches the stored node, and zero or below creates a
                // blank node for a device not yet saved. If the fetched node is not a RealNode,
                // the "as" cast leaves the cache null, so the lookup runs again on the next read.
                if (_node == null)
                {
                    if (ID > 0)
                        _node = NodeBase.Get(ID) as RealNode;
                    else
                        _node = new RealNode();
                }
                return _node;
            }
        }
        #endregion

        /// <summary>
        /// 获取默认编号
        /// </summary>
        /// <returns></returns>
        public virtual string GetDefaultNo()
        {
            return string.Empty;
        }
        static readonly Regex reg = new Regex(@"\d+$", RegexOptions.Compiled);
        /// <summary>
        /// 获取对应前缀的最后一个编号
        /// </summary>
        /// <param name="nos">可选编号集合</param>
        /// <returns></returns>
        protected virtual string GetDefaultNo(IEnumerable<string> nos)
        {
            var max = 0L;
            // Only the trailing digits of each number count, and entries with none are dropped.
            // Example: {"WS000003", "WS12", "ABC"} gives 3 and 12, so max is 12.
            if (nos != null && nos.Count() > 0)
            {
                var collection = nos.Select(i => reg.Match(i).Value).Where(i => !string.IsNullOrWhiteSpace(i))
                    .Select(i => long.Parse(i));
                var numArr = collection.ToArray();
                if (numArr != null && numArr.Count() > 0)
                {
                    max = numArr.Max();
                }
            }
            // "D6" pads to at least six digits. Continuing the example, 12 + 1 gives "000013" and
            // the result is Prefix + "000013". An empty or null list gives "000001". Values past
            // six digits are not cut.
            var val = (max + 1).ToString("D6");
            return Prefix + val;
        }

        /// <summary>
        /// 默认编号前缀
        /// </summary>
        protected virtual string Prefix
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// 获取最新版本号
        /// </summary>
        public virtual int? Download
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// 设备类型名称
        /// </summary>
        public virtual string TypeName
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 子类型改变父节点
        /// </summary>
        /// <returns></returns>
        protected virtual bool ChangeParentCore()
        {
            return true;
        }
        /// <summary>
        /// 改变父节点
        /// </summary>
        /// <param name="pid">目标父节点ID</param>
        /// <returns></returns>
        public virtual bool ChangeParent(int pid)
        {
            // The && short-circuit means the subclass step runs only after the node itself has
            // moved successfully.
            return RealNode.ChangeParent(ID, pid) && ChangeParentCore();
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <returns></returns>
        public virtual bool Save()
        {
            var ret = true;
            // The node and device writes share this transaction. Setting TransactionFailed before
            // leaving the using block makes the context discard both writes.
            using (var ctx = new ObjectContext(true))//同时保存节点和设备，要一致性
            {
                try
                {
                    // The node must be saved first, because the next line copies its ID onto the
                    // device, so both records share one ID.
                    if (!SaveNode())
                    {
                        ctx.TransactionFailed = true;
                        return false;
                    }
                    ID = (short)RealNode.ID;
                    // Whether the device is new depends on CDateTime, not on ID. A device with no
                    // creation time gets stamped now; otherwise only the last-modified time is
                    // updated.
                    IsNew = !CDateTime.HasValue;
                    if (IsNew)
                        CDateTime = DateTime.Now;
                    else
                        LMDateTime = DateTime.Now;
                    if (!SaveDevice())
                    {
                        ctx.TransactionFailed = true;
                        return false;
                    }
                    var helper = new HelperRepository();
                    // Precondition: COperID must be set for a new device and LMOperID for an
                    // existing one. Otherwise .Value throws, the catch below marks the transaction
                    // failed, and the exception is rethrown.
                    helper.Log(this, IsNew ? (short)LogType.Add : (short)LogType.Modify, IsNew ? COperID.Value : LMOperID.Value);
                }
                catch (Exception ex)
                {
                    // Unlike Delete, Save does not swallow exceptions. It marks the transaction
                    // failed and rethrows, so callers see validation exceptions thrown by
                    // SaveDevice.
                    ctx.TransactionFailed = true;
                    ret = false;
                    throw ex;
                }
            }
            return ret;
        }
        /// <summary>
        /// 保存节点
        /// </summary>
        /// <returns></returns>
        protected virtual bool SaveNode()
        {
            this.RealNode.Name = Name;
            this.RealNode.AliasName = AliasName;
            this.RealNode.TypeID = TypeID;
            return RealNode.Save();
        }
        /// <summary>
        /// 类型ID
        /// </summary>
        protected abstract int TypeID { get; }
        /// <summary>
        /// 保存设备
        /// </summary>
        /// <returns></returns>
        protected abstract bool SaveDevice();
        /// <summary>
        /// 删除节点
        /// </summary>
        /// <returns></returns>
        protected virtual bool DeleteNode()
        {
            // An ID of zero means the device was never saved, so there is no node to delete.
            if (ID == 0)
            {
                return false;
            }
            return this.RealNode.DeleteNode();
        }
        /// <summary>
        /// 删除当前对象
        /// </summary>
        /// <returns></returns>
        public virtual bool Delete()
        {
            var ret = true;
            using (var ctx = new ObjectContext(true))
            {
                try
                {
                    // Node first, then device. Because of short-circuit evaluation, a failed node
                    // delete skips DeleteDevice. Any exception is swallowed here and reported as
                    // false after marking the transaction failed.
                    ret = DeleteNode() && DeleteDevice();
                    if (!ret)
                        ctx.TransactionFailed = true;
                }
                catch
                {
                    ctx.TransactionFailed = true;
                    ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// 删除设备
        /// </summary>
        /// <returns></returns>
        internal abstract bool DeleteDevice();
        /// <summary>
        /// 获得全部指定类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static IEnumerable<T> Gets<T>() where T : DeviceBase
        {
            var repo = RepositoryService.Create<T>();
            return repo.Gets();
        }

        /// <summary>
        /// 获得已添加的全部
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<DeviceBase> Gets()
        {
            // Combines workstations and controllers only. Union removes items that compare equal
            // and is evaluated lazily, so the repositories are enumerated when the caller
            // enumerates the result.
            var ren = Enumerable.Empty<DeviceBase>();

            var wsds = Gets<WorkstationDevice>();
            if (wsds != null)
                ren = ren.Union(wsds);
            var cds = Gets<ControllerDevice>();
            if (cds != null)
                ren = ren.Union(cds);
            return ren;
        }

        /// <summary>
        /// 通过ID获得具体设备资料
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="id"></param>
        /// <returns></returns>
        public static T Get<T>(int id) where T : DeviceBase
        {
            var repo = RepositoryService.Create<T>();
            return repo.Get(id);
        }
        /// <summary>
        /// 通过ID获得具体设备资料
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static DeviceBase Get(int id)
        {
            DeviceBase device = null;
            var node = NodeBase.Get(id);
            if (node != null)
            {
                var type = node.Type.TypeName;
                if (!string.IsNullOrWhiteSpace(type))
                {
                    var ttype = typeof(DeviceBase);
                    // Finds the public static generic Get<T>(int) above by reflection. The stored
                    // type name is joined to this class's namespace; for example,
                    // "WorkstationDevice" becomes NORLALIX.DeviceDeploy.Models.WorkstationDevice.
                    var method = ttype.GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)
                        .FirstOrDefault(i => i.IsGenericMethod && i.Name == "Get");
                    var baseMethod = method.MakeGenericMethod(Type.GetType(ttype.Namespace + "." + type));
                    // Invokes Get<T>(id) as a static method, so the target is null. A null result
                    // leaves device null.
                    var obj = baseMethod.Invoke(null, new object[] { id });
                    if (obj != null)
                        device = obj as DeviceBase;
                }
            }
            return device;
        }
        /// <summary>
        /// 验证，软件与数据库属性长度不一导致宕机，先要进行一致性检验
        /// </summary>
        public IEnumerable<ErrorInfo> Validate()
        {
            // Each validation attribute on every public property is checked against the property's
            // current value, and each failure yields one ErrorInfo. The query is lazy, so it
            // re-reads the values every time it is enumerated.
            return GetType().GetProperties()
                .SelectMany(prop => prop.GetCustomAttributes(typeof(ValidationAttribute), true).OfType<ValidationAttribute>(),
                (prop, attr) => new
                {
                    prop,
                    attr
                })

                .Where(a => !a.attr.IsValid(a.prop.GetValue(this, null)))
                .Select(a => new ErrorInfo
                {
                    Property = a.prop.Name,
                    Message = a.attr.FormatErrorMessage(string.Empty)
                });
        }
        /// <summary>
        /// 一致性检验结果
        /// </summary>
        /// <returns>true表示一致,false表示不一致</returns>
        public bool IsValid()
        {
            var ss = Validate();
            // Count() forces the lazy Validate query to run. True means no attribute failed.
            return ss == null || ss.Count() == 0;
        }

        /// <summary>
        /// 翻译一个词汇
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public string T(string text)
        {
            // With no translator assigned to the shared static field, the text comes back
            // unchanged.
            if (_translate == null)
            {
                return text;
            }
            return _translate.T(text);
        }
    }
}
