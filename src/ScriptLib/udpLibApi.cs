using System;
using System.Globalization;
using SmartFrameWork;
using UdpLib;

namespace ScriptLib
{
    public class udpLibApi : MarshalByRefObject, IudpApi, IService
    {
        /// <summary>
        /// 初始化udp
        /// </summary>
        /// <param name="ip"> 服务端ip</param>
        /// <param name="localIp"> 客户端ip</param >
        /// <param name="receivePort">接收端口</param>
        /// <param name="sendPort">发送端口</param>
        public void Init(string ip, string localIp, int receivePort = 8090, int sendPort = 8091)
        {
            // Only stores the addresses and ports on the shared udp object; nothing here opens a
            // socket.
            FcParameterManager.udp.BenchIP = ip;
            FcParameterManager.udp.ReceivePort = receivePort;
            FcParameterManager.udp.LocalIP = localIp;
            // sendPort is stored as LocalPort, so the default 8091 becomes the local port.
            FcParameterManager.udp.LocalPort = sendPort;
        }

        /// <summary>
        /// 获取控制器中的数据
        /// </summary>
        public object GetValue(string name)
        {
            return FcParameterManager.GetValue(name);
        }
        /// <summary>
        /// 发送指令
        /// </summary>
        public void SendCommand(string send_cmd)
        {
            // When there is no udp object or it is not connected, the command is dropped without
            // any error, so callers cannot tell it was not sent.
            if (FcParameterManager.udp != null && FcParameterManager.udp.Connected)
            {
                FcParameterManager.udp.SendMsg(send_cmd);
            }
        }
        /// <summary>
        /// 发送控制
        /// </summary>
        /// <param name="mode">0：最小力矩模式
        /// 1：最大力矩模式
        /// 2：目标转速模式
        /// 3：PID稳速模式
        /// 4：目标转速稳速模式
        /// 5：功率稳定模式
        /// 6：功率阈值模式
        /// 7:定扭矩模式 M=init_tq10_1
        /// 8:比例模拟阀模式
        /// 9:线性阀测试
        /// 10：比例阀Q
        /// 11：分级阀模式
        /// 12：转速比较模式
        /// 13：倒拖PID稳速模式
        /// 14：比例模拟阀稳速模式</param>
        public void SendControl(int mode, int speed, double torque, double throttle, double load, int time)
        {
            // The argument order must match the placeholders in SEND_CTRL. Numbers are sent with a
            // decimal point, whatever the culture the script runs under.
            string send_cmd = string.Format(CultureInfo.InvariantCulture, FC2005Cmd.SEND_CTRL, mode, speed, torque, throttle, load, time);
            SendCommand(send_cmd);
        }
        /// <summary>
        /// 发送 油门控制
        /// </summary>
        /// <param name="speed">转速</param>
        /// <param name="throttle">油门</param>
        /// <param name="time">时间 0 无限制</param>
        public void SendNpControl(int speed, double throttle, int time = 10)
        {
            // Mode 2 is target speed mode; torque and load are sent as 0. A time of 0 means no
            // time limit.
            SendControl(2, speed, 0, throttle, 0, time);
        }
        public void SendRecordOnce()
        {
            SendCommand(FC2005Cmd.RECORD_ONECE);
        }
        public void SendRecordQuick()
        {
            SendCommand(FC2005Cmd.RECORD_QUICK);
        }
    }
}
