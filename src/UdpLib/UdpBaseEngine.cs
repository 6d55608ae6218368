/*
 * Runs a UDP endpoint: Start binds a datagram socket to the local address and receive port, then a
 * receive thread decodes each incoming datagram and passes the text to the overridable
 * ProcessMessage. SendMsg sends ASCII text to the remote address through the same socket, but only
 * while that thread is alive, so Start must come first. Each message sent is logged with a
 * timestamp in FcParameterManager.SendParameters. Stop aborts the receive thread and disposes the
 * socket.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace UdpLib
{
    /// <summary>之前的socket不安全，防止dispose的时候出现问题(网络延迟造成udpManager的时候清空引起),重新设计通讯方法</summary>
    [Serializable]
    public class UdpBaseEngine
    {
        // 监听线程
        Socket server = null;
        /// <summary>
        /// Connected reports whether this thread is alive, and SendMsg checks that before sending.
        /// </summary>
        Thread ReciveThread = null;

        #region 定义常量
        /// <summary>本地IP定义</summary>
        private string localIP;

        /// <summary>本地IP定义</summary>
        public string LocalIP
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return localIP; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { localIP = value; }
        }
        /// <summary>
        /// SendMsg uses this as the destination port on the remote host; Start does not bind to it.
        /// </summary>
        private int localPort;

        /// <summary>本地端口定义</summary>
        public int LocalPort
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return localPort; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                localPort = value; 
            }
        }
        /// <summary>远程机器IP定义</summary>
        private string benchIP;

        /// <summary>远程机器IP定义</summary>
        public string BenchIP
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return benchIP; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { benchIP = value; }
        }

        /// <summary>远程机器端口定义</summary>
        private int receivePort;
        /// <summary>
        /// The port Start binds to locally.
        /// </summary>
        public int ReceivePort
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return receivePort; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { receivePort = value; }
        }
        #endregion 定义常量

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UdpBaseEngine()
        {
            // With these defaults Start listens on 8090 and SendMsg sends to port 8091 on the
            // remote host.
            localIP = StringTable.Messages.GetString(2622);
            localPort = 8091;
            benchIP = StringTable.Messages.GetString(2652);
            receivePort = 8090;
        }

        [XmlIgnore]
        /// <summary>监听是否正在监听</summary>
        public bool Connected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Connected is true only while a started thread is alive; after Stop sets the
                // field to null it is false.
                if (ReciveThread != null)
                {
                    if (ReciveThread.IsAlive == true)
                        return true;
                }
                return false;
            }
        }

        #region 消息处理线程
        /// <summary>
        /// 处理接收来的消息
        /// </summary>
        /// <param name="message"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ProcessMessage(string message)
        {
        }
        #endregion 消息处理线程

        #region 开始与停止
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Start()
        {
            // An unparsable localIP throws here, before any socket is created.
            IPAddress ip = IPAddress.Parse(localIP);
            server = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            try
            {
                // Binds to receivePort, not localPort.
                server.Bind(new IPEndPoint(ip, receivePort));
            }
            catch
            {
                // A port already in use leaves no socket open behind it.
                server.Dispose();
                // Rethrows the original exception; ReciveThread is left as it was.
                throw;
            }
            Console.WriteLine("Starting ...");

            // 开启监听线程
            ReciveThread = new Thread(new ThreadStart(ReciveMsg));
            // The thread is a foreground thread by default, so it keeps the process running until
            // Stop ends it.
            ReciveThread.Start();
        }


        /// <summary>关闭网络监听</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Stop()
        {
            // Both null checks let Stop run before Start without error.
            if (ReciveThread != null)
            {
                // 中断线程
                ReciveThread.Abort();
            }
            //清空引用
            ReciveThread = null;

            //添加dispose避免之后的null引用异常
            if (server != null)
                server.Dispose();
        }
        #endregion 开始与停止


        #region 发送及接收消息
        // 发送数据
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendMsg(string msg)
        {
            //判断socket是否已连接
            if (Connected)
            {
                // ASCII encoding turns non-ASCII characters into '?'. With the defaults the
                // datagram goes to port 8091 on benchIP.
                server.SendTo(Encoding.ASCII.GetBytes(msg), new System.Net.IPEndPoint(System.Net.IPAddress.Parse(benchIP), localPort));
            }
            //socket未连接不允许发送
            else
                return;
            // The early return for an unconnected socket skips this log entry, so only sent
            // messages are recorded.
            FcParameterManager.SendParameters.Add(new SendParameter(System.DateTime.Now, msg));
        }

        // 线程处理接收函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReciveMsg()
        {
            System.Net.EndPoint remotePoint;
            byte[] msg;
            while (true)
            {
                // ReceiveFrom fills this with the sender's address; it is reset on each pass.
                remotePoint = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 0);
                // A buffer of 10 × 1024 = 10240 bytes is allocated for each datagram.
                msg = new byte[1024 * 10];
                int length;
                try
                {
                    length = server.ReceiveFrom(msg, ref remotePoint);
                }
                catch (SocketException e) when (e.SocketErrorCode == SocketError.ConnectionReset)
                {
                    // A send to a peer that is not listening is answered with "port unreachable",
                    // which Windows reports on the next receive; listening goes on.
                    continue;
                }
                // Zero-length datagrams are skipped without a call to ProcessMessage.
                if (length > 0)
                {
                    string s = Encoding.Default.GetString(msg, 0, length);
                    // ProcessMessage runs on the receive thread, so an override that shares state
                    // with other threads must synchronize it.
                    ProcessMessage(s);
                }
                else
                    continue;
            }
        }
        #endregion 发送及接收消息

    }
}
