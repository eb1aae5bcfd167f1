/*
 * Provides the abstract base for deployable devices, pairing each device record with a system node
 * (RealNode) and saving or deleting both inside one ObjectContext. Save writes the node first,
 * copies its ID back, stamps the creation or modification time, then calls the subclass's
 * SaveDevice and logs the operation. Delete removes the node, then the device row. The node is
 * loaded lazily from ID and cached. The static Get and Gets methods resolve devices through
 * RepositoryService; the non-generic Get picks the concrete type by reflection from the node's
 * type name.
 */
namespace PELVOTO.DeviceDeploy.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using PELVOTO.DeviceDeploy.Services;
    using System.Text.RegularExpressions;
    using System.ComponentModel.DataAnnotations;
    using System.Reflection;
    using System.Web.Script.Serialization;
    using Parameters;

    /// <summary>
    /// 设备基础类。
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class DeviceBase : ModelBase, IOper
    {
        /// <summary>
        /// 设备ID。
        /// </summary>
        [DataMember]
        public short ID { get; set; }
        /// <summary>
        /// 默认编号正则表达式。
        /// </summary>
        static Regex reg = new Regex(@"\d+$", RegexOptions.Compiled);
        /// <summary>
        /// 设备的名称。
        /// </summary>
        public virtual string Name
        {
            // Reads straight from the node, so a device whose ID points to a stored node shows
            // that node's name unless a subclass overrides this.
            get { return RealNode.Name; }
        }
        /// <summary>
        /// 设备的别名。
        /// </summary>
        public virtual string AliasName
        {
            get { return Name; }
        }
        /// <summary>
        /// 操作人编号。
        /// </summary>
        public short? COperID
        {
            get;
            set;
        }

        /// <summary>
        /// 添加时间。
        /// </summary>
        public DateTime? CDateTime
        {
            get;
            set;
        }

        /// <summary>
        /// 最后一次操作人编号。
        /// </summary>
        public short? LMOperID
        {
            get;
            set;
        }

        /// <summary>
        /// 最后一次更新时间。
        /// </summary>
        public DateTime? LMDateTime
        {
            get;
            set;
        }


        bool _IsNew;
        /// <summary>
        /// 标明当前设备是否是新的，是新的为True，不是则为False。
        /// </summary>
        public bool IsNew { get { return _IsNew; } set { _IsNew = value; } }
        /// <summary>
        /// 设备当前的IP。
        /// </summary>
        public virtual string Ip { get { return null; } }
        /// <summary>
        /// 获取默认的设备编号。
        /// </summary>
        /// <returns>当前的设备编号。</returns>
        public virtual string GetDefaultNo()
        {
            return string.Empty;
        }
        /// <summary>
        /// 获取默认编号。
        /// </summary>
        /// <param name="nos">已存在的编号集合。</param>
        /// <returns>新的编号。</returns>
        protected virtual string GetDefaultNo(IEnumerable<string> nos)
        {
            // Takes the largest trailing digit run among existing numbers and adds one. For
            // {"W000012", "W7", "abc"}, the runs are 12 and 7, and "abc" is dropped, so the result
            // is Prefix + "000013". A null or empty set gives "000001". A digit run too long for
            // long makes long.Parse throw.
            long max = 0;
            if (nos != null && nos.Count() > 0)
            {
                var ds = nos.Select(i => reg.Match(i).Value)
                        .Where(i => !string.IsNullOrWhiteSpace(i))
                        .Select(i => long.Parse(i)).ToArray();
                if (ds != null && ds.Count() > 0)
                {
                    max = ds.Max();
                }
            }

            // D6 pads to at least six digits, and larger numbers keep all their digits.
            string no = (max + 1).ToString("D6");
            return Prefix + no;
        }

        /// <summary>
        /// 编号前缀。
        /// </summary>
        protected virtual string Prefix
        {
            get { return ""; }
        }
        /// <summary>
        /// [Web API]下发的优先等级。
        /// </summary>
        public virtual Int32? Download
        {
            get
            {
                return null;
            }
        }

        public virtual string TypeName { get { return string.Empty; } }


        /// <summary>
        /// [重载]保存设备。
        /// </summary>
        /// <returns>当前设备是否保存成功，是则为True，不是则为False。</returns>
        protected abstract bool SaveDevice();

        /// <summary>
        /// 当父节点被改变时，并成功后的操作。
        /// </summary>
        /// <returns>成功为True，失败则为False。</returns>
        protected virtual bool ChangeParentCore()
        {
            return true;
        }

        /// <summary>
        /// 设备改变父节点。
        /// </summary>
        /// <param name="pid">父节点ID。</param>
        /// <returns>是否成功。</returns>
        public virtual bool ChangeParent(int pid)
        {
            // The && short-circuits, so ChangeParentCore runs only after the node has moved
            // successfully.
            return RealNode.ChangeParent(ID, pid) && ChangeParentCore();
        }

        /// <summary>
        /// 保存当前设备及系统节点。
        /// </summary>
        /// <returns>是否保存成功，是则为True，不是则为False。</returns>
        public virtual bool Save()
        {
            bool success = true;
            // Each failure path sets TransactionFailed before the using block disposes the
            // context. This is how a failure inside Save is reported to the context.
            using (ObjectContext s = new ObjectContext(true))
            {
                try
                {
                    if (!SaveNode())
                    {
                        s.TransactionFailed = true;
                        return false;
                    }
                    // The node's ID is copied back after SaveNode, so a new device gets its ID
                    // from the node before SaveDevice writes the device row. The ID is narrowed to
                    // short.
                    ID = (short)RealNode.ID;
                    // A device with no creation time is treated as new. The timestamp is set in
                    // memory before SaveDevice, so it is written together with the row.
                    IsNew = !CDateTime.HasValue;
                    if (IsNew)
                    {
                        CDateTime = DateTime.Now;
                    }
                    else
                        LMDateTime = DateTime.Now;
                    if (!SaveDevice())
                    {
                        s.TransactionFailed = true;
                        return false;
                    }

                    Repositories.Linq.HelperRepository helper = new Repositories.Linq.HelperRepository();
                    // Action code 1 logs a creation with COperID, and 2 logs an update with
                    // LMOperID. The matching operator ID must be set, because .Value is read.
                    helper.Log(this, IsNew ? 1 : 2,IsNew ? COperID.Value : LMOperID.Value);//记录日志

                }
                catch (Exception ex)
                {
                    s.TransactionFailed = true;
                    success = false;
                    // Rethrowing with "throw ex" resets the stack trace. Callers see the exception
                    // instead of a false return; false is returned only when SaveNode or
                    // SaveDevice reports failure.
                    throw ex;
                }
            }
            return success;
        }

        /// <summary>
        /// [重载]保存Node。
        /// </summary>
        /// <returns></returns>
        protected virtual bool SaveNode()
        {
            // Copies the device's name, alias and type onto the node, so subclass overrides of
            // Name, AliasName and TypeID decide what the node stores.
            RealNode.Name = Name;
            RealNode.AliasName = AliasName;
            RealNode.TypeID = TypeID;
            return RealNode.Save();
        }
        /// <summary>
        /// [重载]用于删除Node。
        /// </summary>
        /// <returns></returns>
        protected virtual bool DeleteNode()
        {
            // An ID of 0 means the device was never saved. Returning false makes Delete report
            // failure and flag the context.
            return ID == 0 ? false : RealNode.DeleteNode();
        }
        /// <summary>
        /// 设备类型编号。
        /// </summary>
        protected abstract int TypeID { get; }

        /// <summary>
        /// 删除设备。
        /// </summary>
        /// <returns>删除成功则为True，失败则为False。</returns>
        public virtual bool Delete()
        {
            bool success = true;
            using (ObjectContext s = new ObjectContext(true))
            {
                try
                {
                    // DeleteDevice runs only when DeleteNode succeeds, because && short-circuits.
                    success = DeleteNode() && DeleteDevice();
                    if (!success)
                        s.TransactionFailed = true;

                }
                catch (Exception)
                {
                    // Unlike Save, exceptions here are not rethrown. The caller just gets false.
                    s.TransactionFailed = true;
                    success = false;
                }
            }

            return success;
        }

        RealNode _node;
        [ScriptIgnore]
        /// <summary>
        /// 系统节点。
        /// </summary>
        public virtual RealNode RealNode
        {
            get
            {
                // The node is created once and cached. A positive ID loads the stored node, and
                // any other ID yields a new unsaved node. If NodeBase.Get returns null or a
                // non-RealNode, the field stays null and the lookup repeats on the next access.
                // Changing ID later does not refresh an already cached node.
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
        /// <summary>
        /// [重载]删除设备，用于级联删除时。
        /// </summary>
        /// <returns>删除成功则返回True，失败则返回False。</returns>
        internal abstract bool DeleteDevice();

        /// <summary>
        /// 声明一个新的设备。
        /// </summary>
        protected DeviceBase() { }

        /// <summary>
        /// 获取所有设备。
        /// </summary>
        /// <typeparam name="T">设备类型。</typeparam>
        /// <returns>设备集。</returns>
        public static IEnumerable<T> Gets<T>() where T : DeviceBase
        {
            return RepositoryService.Create<T>().Gets();
        }
        /// <summary>
        /// 获取所有的设备。
        /// </summary>
        /// <returns>设备的集合。</returns>
        public static IEnumerable<DeviceBase> Gets()
        {
            // Merges the five device repositories with Union, which drops items that compare
            // equal. A repository result that is not an IEnumerable<DeviceBase> is skipped. Union
            // is deferred, so the merge happens when the caller enumerates.
            IEnumerable<DeviceBase> d = Enumerable.Empty<DeviceBase>();
            var w = Gets<WorkstationDevice>() as IEnumerable<DeviceBase>;
            if (w != null)
                d = d.Union(w);

            var c = Gets<ControllerDevice>() as IEnumerable<DeviceBase>;
            if (c != null)
                d = d.Union(c);

            var counter = Gets<CounterDevice>() as IEnumerable<DeviceBase>;
            if (counter != null)
                d = d.Union(counter);

            var ss = Gets<SelfServiceDevice>() as IEnumerable<DeviceBase>;
            if (ss != null)
                d = d.Union(ss);

            var cr = Gets<CardReaderDevice>() as IEnumerable<DeviceBase>;
            if (cr != null)
                d = d.Union(cr);

            return d;
        }
        /// <summary>
        /// 获取设备。
        /// </summary>
        /// <typeparam name="T">目标类型。</typeparam>
        /// <param name="id">设备ID。</param>
        /// <returns>指定设备。</returns>
        public static T Get<T>(int id) where T : DeviceBase
        {
            IRepository<T> t = RepositoryService.Create<T>();
            return t.Get(id);
        }
        /// <summary>
        /// 获得指定的设备。
        /// </summary>
        /// <param name="id">具体的ID。</param>
        /// <returns>返回指定ID数据。</returns>
        public static DeviceBase Get(int id)
        {
            DeviceBase s = null;
            var node = NodeBase.Get(id);
            if (node != null)
            {
                // The node's type name must be a bare class name in this namespace. For example,
                // "ControllerDevice" resolves to PELVOTO.DeviceDeploy.Models.ControllerDevice, and
                // the generic Get<T> found by reflection is then invoked with the same id.
                string typeName = node.Type.TypeName;
                if (!string.IsNullOrWhiteSpace(typeName))
                {
                    Type t = typeof(DeviceBase);

                    MethodInfo mtd = t.GetMethods(BindingFlags.Static | BindingFlags.Public).FirstOrDefault(i => i.IsGenericMethod && i.Name == "Get");
                    var gm = mtd.MakeGenericMethod(Type.GetType(t.Namespace + "." + typeName));
                    var result = gm.Invoke(null, new object[] { id });
                    if (result != null)
                        s = result as DeviceBase;
                }
            }
            return s;
        }

        /// <summary>
        /// 根据数据验证特性，判断属性是否合理。
        /// </summary>
        /// <returns>返回未通过验证的属性数组。</returns>
        public IEnumerable<ErrorInfo> Validate()
        {
            // GetType() makes subclass properties count, and inherited attributes are included.
            // Each failing attribute yields its own entry, so one property can appear several
            // times. The query is lazy and reads property values again on every enumeration.
            var propertys =
                   from prop in (GetType()).GetProperties()
                   from attr in prop
                       .GetCustomAttributes(typeof(ValidationAttribute), true)
                       .OfType<ValidationAttribute>()
                   where !attr.IsValid(prop.GetValue(this, null))
                   select new
                   {
                       prop,
                       attr
                   };

            return propertys.Select(d => new ErrorInfo
            {
                Property = d.prop.Name,
                Message = d.attr.FormatErrorMessage(string.Empty)
            });
        }

        /// <summary>
        /// 判断设备是否有效。
        /// </summary>
        /// <returns>有效则为True，无效则为False。</returns>
        public bool IsValid()
        {
            IEnumerable<ErrorInfo> errors = Validate();
            // Count() enumerates Validate's lazy query, so every validation attribute is checked
            // at this point.
            return errors == null || errors.Count() == 0;
        }
    }
}
