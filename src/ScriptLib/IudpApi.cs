/*
 * Declares a service contract that is set up with remote and local addresses and receive and send
 * ports, reads values by name, and sends command, control and record requests.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using SmartCore;
namespace ScriptLib
{
    public interface IudpApi : IService
    {
        void Init(string ip, string localIp, int receivePort, int sendPort);
        /// <summary>
        /// Callers get an object back and must cast it to the type they expect.
        /// </summary>
        object GetValue(string name);
        void SendCommand(string cmd);
        void SendControl(int mode, int speed, double torque, double throttle, double load, int time);
        void SendNpControl(int speed, double throttle, int time);
        void SendRecordOnce();
        void SendRecordQuick();
    }
}
