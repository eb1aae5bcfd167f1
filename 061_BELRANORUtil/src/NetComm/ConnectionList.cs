/*
 * Keeps a socket per session key in a dictionary, plus a separate Hashtable of integer flags per
 * session where 1 marks that the next data read is the first. Socket entries are added, replaced,
 * looked up, counted and listed under a lock on the dictionary, and flag writes lock the
 * Hashtable's SyncRoot. The two tables are independent, so removing a connection leaves its flag
 * in place until RemoveFirstDataOfConn clears it. A static Instance() hands out one shared object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Collections;
using System.Collections.Concurrent;

namespace BELRANOR.Util.NetComm
{
    /// <summary>
    /// 存放与电梯PLC的TCP连接
    /// </summary>
    public class TcpConnectionList
    {
        /// <summary>
        /// Maps a session key to its socket. Every method except IsOnline locks this dictionary
        /// object itself.
        /// </summary>
        private Dictionary<string, Socket> _tcpConnections;
        
        /// <summary>
        /// 记录第一次读数据的标志，1表示第一次读数据
        /// </summary>
        private Hashtable _LastDataRelaHashtable;

        private static TcpConnectionList _Instance;
        /// <summary>
        /// Returns one shared object, created on the first call. The public constructor still lets
        /// callers build separate lists with their own tables.
        /// </summary>
        public static TcpConnectionList Instance()
        {
            if (_Instance == null)
            {
                _Instance = new TcpConnectionList();
            }
            return _Instance;
        }

        public TcpConnectionList()
        {
            _tcpConnections = new Dictionary<string, Socket>();
            // Holds boxed int flags per session ID. IsFirstDataOfConn casts values back to int, so
            // only ints may be stored.
            _LastDataRelaHashtable = new Hashtable();
        }

        /// <summary>
        /// 移除一个连接
        /// </summary>
        /// <param name="sessionKey"></param>
        public void RemoveTCPConnection(string sessionKey)
        {
            
            lock (_tcpConnections)
            {
                _tcpConnections.Remove(sessionKey);
            }
        }
        /// <summary>
        /// 添加一个连接
        /// </summary>
        /// <param name="sessionKey"></param>
        /// <param name="tcpClient"></param>
        public void AddTCPConnection(string sessionKey, Socket tcpClient)
        {
            
            lock (_tcpConnections)
            {
                // An existing key gets its socket replaced instead of raising the duplicate-key
                // error that Dictionary.Add would throw.
                if (_tcpConnections.ContainsKey(sessionKey))
                {
                    _tcpConnections[sessionKey] = tcpClient;
                    
                }
                else
                {
                    _tcpConnections.Add(sessionKey, tcpClient);
                    
                }
            }
        }
        /// <summary>
        /// 获取一个连接
        /// </summary>
        /// <param name="sessionKey"></param>
        /// <returns>连接</returns>
        public Socket GetTcpConnection(string sessionKey)
        {
            
            lock (_tcpConnections)
            {
                Socket clent = null;
                // An unknown key returns null rather than throwing.
                if (_tcpConnections.ContainsKey(sessionKey))
                {
                    clent = _tcpConnections[sessionKey];
                }
                return clent;
            }
        }

        /// <summary>
        /// 判断一个连接的数据是否为首次读取
        /// </summary>
        /// <param name="sessionID"></param>
        /// <returns></returns>
        public bool IsFirstDataOfConn(string sessionID)
        {
            bool blFirst = false;
            
            // True only when the session exists and its flag is exactly 1. A missing session or
            // any other value, such as 0 set through UpdateFirstDataRela, gives false.
            if (_LastDataRelaHashtable.Contains(sessionID))
            {
                int rela = (int)_LastDataRelaHashtable[sessionID];
                if (rela == 1)
                {
                    blFirst = true;
                }
            }
            
            return blFirst;
        }
        /// <summary>
        /// 设置是否首次标志
        /// </summary>
        /// <param name="sessionID"></param>
        public void UpdateFirstDataRela(string sessionID,int value)
        {
            lock (_LastDataRelaHashtable.SyncRoot)
            {
                // Adds or overwrites the flag. Any int is accepted, but only 1 reads back as first
                // data.
                _LastDataRelaHashtable[sessionID] = value;
            }
        }

        /// <summary>
        /// 添加一个首次读标志
        /// </summary>
        /// <param name="sessionID"></param>
        public void AddFirstDataOfConn(string sessionID)
        {
            lock (_LastDataRelaHashtable.SyncRoot)
            {
                // Calling this twice does no harm: an existing entry is reset to 1 rather than
                // duplicated.
                if (_LastDataRelaHashtable.ContainsKey(sessionID))
                {
                    _LastDataRelaHashtable[sessionID] = 1;
                }
                else
                {
                    _LastDataRelaHashtable.Add(sessionID, 1);
                }
            }
        }
        /// <summary>
        /// 移除一个首次读标志
        /// </summary>
        /// <param name="sessionID"></param>
        public void RemoveFirstDataOfConn(string sessionID)
        {
            lock (_LastDataRelaHashtable.SyncRoot)
            {
                // Removing an unknown session does nothing.
                if (_LastDataRelaHashtable.ContainsKey(sessionID))
                {
                    _LastDataRelaHashtable.Remove(sessionID);
                }
            }
        }
        /// <summary>
        /// 获取已连接的客户端数量
        /// </summary>
        /// <returns></returns>
        public UInt16 GetTCPCount()
        {

            lock (_tcpConnections)
            {
                // In the default unchecked context the cast wraps, so 65536 connections would
                // report 0.
                return (UInt16)_tcpConnections.Count;
            }
        }

        public List<string> GetControllerList()
        {
            List<string> keyList = new List<string>();

            // Keys are copied under the lock, so the caller gets a snapshot it can iterate while
            // connections come and go.
            lock (_tcpConnections)
            {
                foreach (string key in _tcpConnections.Keys)
                {
                    keyList.Add(key);
                }
            }

            return keyList;
        }

        /// <summary>
        /// 控制器是否在线
        /// </summary>
        /// <param name="sessionId"></param>
        /// <returns></returns>
        public bool IsOnline(string sessionId)
        {
            // True when a socket is registered under the key, whatever that socket's own
            // connection state is.
            return _tcpConnections.ContainsKey(sessionId);
        }
    }

    /// <summary>
    /// Carries one received chunk. In TcpServerBase.ProcessReceive, SessionID is the remote
    /// endpoint string, Data is a fresh copy of just the received bytes, and AcceptSocket is the
    /// connection's socket.
    /// </summary>
    public class SessionInfo
    {
        public string SessionID { get; set; }
        public byte[] Data { get; set; }
        /// <summary>
        /// 当前客户端对应的Socket
        /// </summary>
        public Socket AcceptSocket { get; set; }
    }
}
