/*
 * Holds the registered controllers, units and background works for one communication channel, and
 * routes each received package to the controller whose address matches the package's source.
 * Accept looks up that controller, raises PackageAccepted, then passes the package to the
 * controller's Process. Works added with RegistWork each run on their own background thread once
 * StartWorks is called, and Dispose aborts those threads, empties the lists and closes the works.
 * CreateGroupPackages builds one request per target and spreads the requests over send rounds, so
 * that a round holds at most one request from each address group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;


using TordeNia.CardSystem.Server.Communicate;
using TordeNia.CardSystem.Server.Packages;
using ALROREN.Monitor.Devices;
using MELTERIA.BLL;
using MELTERIA.Entity;
using TordeNia.CardSystem.Function;
using System.Collections;
using TordeNia.Common.Data;
using System.Diagnostics;

namespace ALROREN.Monitor.Models
{
    public class ControllerManager:IDisposable
    {
        List<Controller> _controllers;
        List<Unit> _units;
        /// <summary>
        /// Holds the threads created by StartWorks so that Dispose can abort them.
        /// </summary>
        List<Thread> _ts;
        /// <summary>
        /// 控制器列表
        /// </summary>
        public IEnumerable<Controller> Controllers
        {
            get { return _controllers; }
        }
        /// <summary>
        /// 单元列表
        /// </summary>
        public IEnumerable<Unit> Units
        {
            get { return _units; }
        }

        /// <summary>
        /// All lists are created here and are set to null by Dispose, so registering after Dispose
        /// throws a NullReferenceException.
        /// </summary>
        public ControllerManager(ICommunicate comm)
        {
            _controllers = new List<Controller>();
            _units = new List<Unit>();
            _works = new List<WorkBase>();
            _ts = new List<Thread>();
            Comm = comm;
        }
        
        /// <summary>
        /// Duplicates are not checked, so registering the same controller twice adds it twice.
        /// </summary>
        public void RegistController(Controller c)
        {
            _controllers.Add(c);
            // Gives the controller a reference back to this manager.
            c.ContollerManager = this;
        }

        public void RegistUnit(Unit u)
        {
            _units.Add(u);
        }

        /// <summary>
        /// 对接受到的包的处理
        /// </summary>
        public virtual void Accept(Package p)
        {
            // If two controllers share an address, the first one registered receives the package;
            // a package from an unknown address is dropped before the event is raised.
            Controller c= FindController(p.SrcAddr);

            if (c == null) return;

            // The event is raised before Process, so subscribers see the package before the
            // controller handles it.
            OnPackageAccepted(p, c);

            c.Process(p);
        }

        /// <summary>
        /// 包已经被接受的事件
        /// </summary>
        public event PackageAcceptedEventHandler PackageAccepted;

        protected virtual void OnPackageAccepted(Package p, Controller c)
        {
            if (PackageAccepted != null)
                PackageAccepted(this, new PackageAcceptedEventArgs(p, c));
        }


      

        /// <summary>
        /// 根据地址查找控制器
        /// </summary>
        protected virtual Controller FindController(ushort addr)
        {
            return _controllers.FirstOrDefault(i => i.Addr == addr);
        }

        /// <summary>
        /// 通信
        /// </summary>
        public ICommunicate Comm { get; private set; }


        /// <summary>
        /// 工作列表
        /// </summary>
        List<WorkBase> _works;

        /// <summary>
        /// 增加工作
        /// </summary>
        /// <param name="work"></param>
        public void RegistWork(WorkBase work)
        {
            // The manager is attached before the work is stored, so it is already set when
            // StartWorks runs the work.
            work.ControllerManager = this;
            _works.Add(work);
        }

        /// <summary>
        /// 启动工作
        /// </summary>
        public void StartWorks()
        {
            // Calling this twice starts every work again on a further thread.
            foreach (var w in _works)
            {
                Thread t = new Thread(w.Work);
                // Background threads do not keep the process alive on exit.
                t.IsBackground = true;
                _ts.Add(t);
                t.Start();
            }
        }


        /// <summary>
        /// Makes one SimpleReqPackage per distinct controller address, each carrying the same cmd
        /// and data, and groups the packages by the low byte of the address. For example, addresses
        /// 0x0105, 0x0205 and 0x0106 give groups 0x05 = [0x0105, 0x0205] and 0x06 = [0x0106]. These
        /// become the rounds [0x0105, 0x0106] and [0x0205].
        /// </summary>
        public IEnumerable<IEnumerable<ReqPackage>> CreateGroupPackages(IEnumerable<Controller> cs, ushort cmd, byte[] data)
        {
            List<IEnumerable<ReqPackage>> result = new List<IEnumerable<ReqPackage>>();
            // A null or empty controller set yields an empty result, not null.
            if (cs == null || cs.Count() == 0) return result;
            List<ReqPackage> list = new List<ReqPackage>();
            IEnumerable<ushort> _addr = cs.Select(i => i.Addr).Distinct();
            foreach (ushort dest in _addr)
            {
                ReqPackage req = new SimpleReqPackage(cmd, data);
                req.DestAddr = dest;
                list.Add(req);
            }

            IEnumerable<int> _Subaddr = list.Select(i => i.DestAddr & 0xff).Distinct();

            var groups = list.GroupBy(i => i.DestAddr & 0xff);


            IEnumerable<string> _Channel = cs.Select(i => i.Channel).Distinct();

            // The setting is read on every call, and lowercasing means "True" or "TRUE" also
            // switches the method to per-channel addressing.
            string sys_ItemValue = MELTERIA.BLL.Sys_InfoSet.Instance().GetModelByItemName("System", "Enable16CtrlCrossWeb").ItemValue.ToLower();
            if (sys_ItemValue.ToLower() == "true")
            {
                list = new List<ReqPackage>();
                foreach (string dest in _Channel)
                {
                    ReqPackage req = new SimpleReqPackage(cmd, data);
                    // The address comes from the last two parts of the channel string. If the
                    // channel is empty or has fewer than four parts, the package keeps the address
                    // it already has.
                    req.DestAddr = GetDestAddr(req.DestAddr, dest);
                    list.Add(req);
                }
                // Masking with 0xffff keeps all 16 bits, so each distinct address forms its own
                // group. Channels that share their last two parts fall into one group and are sent
                // in separate rounds.
                groups = list.GroupBy(i => i.DestAddr & 0xffff);

            }
            List<List<ReqPackage>> groupLists = new List<List<ReqPackage>>();
            foreach (var item in groups)
            {
                groupLists.Add(item.ToList());

            }

            // Rounds are produced until every group is empty, so each packet lands in one round.
            while (groupLists.Any(g => g.Count > 0))
            {
                List<ReqPackage> round = new List<ReqPackage>();
                // Each pass takes the first package of every non-empty group, so the number of
                // rounds equals the size of the largest group.
                for (int j = 0; j < groupLists.Count; j++)
                {
                    List<ReqPackage> packets = groupLists[j];
                    if (packets.Count == 0)
                    {
                        continue;
                    }
                    ReqPackage packet = packets.First();
                    round.Add(packet);
                    // Removing the package here makes the next round pick the next package in this
                    // group.
                    packets.Remove(packet);
                }
                if (round.Count > 0)
                    result.Add(round);
            }
            return result;         

        }

      
      
              

      
     

        
        /// <summary>
        /// Can be called more than once, because each list is checked for null and then set to
        /// null.
        /// </summary>
        public void Dispose()
        {
            if (_ts!=null)
            {
                foreach (var t in _ts)
                {
                    if (t != null)
                    {
                        // Exceptions from Abort are swallowed so that one thread cannot stop the
                        // rest of the cleanup.
                        try
                        {
                            t.Abort();
                        }
                        catch { }
                    }
                }
                _ts.Clear();
                _ts = null;
            }

            if (_controllers != null)
            {
                _controllers.Clear();
                _controllers = null;
            }

            if (_units != null)
            {
                _units.Clear();
                _units = null;
            }

            // Works are closed only after their threads have been asked to abort.
            if (_works!=null)
            {
                foreach (var w in _works)
                { 
                    w.Close();
                }
                _works.Clear();
                _works = null;
            }
        }

        public static ushort GetDestAddr(ushort desAddr, string channel)
        {
            ushort dest = desAddr;
            if (!string.IsNullOrEmpty(channel))
            {
                string[] ipAddr = channel.Split('.');
                if (ipAddr.Count() < 4)
                    return dest;
                dest = (ushort)(256 *  int.Parse(ipAddr[2]) +  int.Parse(ipAddr[3]));
            }
            return dest;
        }       
       

    }
}
