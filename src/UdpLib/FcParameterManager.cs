/*
 * Keeps a process-wide table of named parameter values, held both in a list and in a name-keyed
 * dictionary, and guards both with a lock on the list. SetValue adds a parameter the first time
 * its name is seen and updates its value after that. GetValue reads a value back; for an unknown
 * name it logs a warning, sets a global value of -1 and returns -1. SendParameter pairs a time
 * with a command string. Init creates the shared UDP object, and Main starts the Windows Forms
 * application with its main form.
 */
using DevExpress.XtraGrid.Views.Grid;
using SmartFrameWork;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace UdpLib
{
    public class FcParameterManager
    {
        public static UdpClass udp;
        /// <summary>
        /// SetValue puts the same FcParameter object here and in the dictionary, so a later value
        /// update made through the dictionary also shows in this list's entry.
        /// </summary>
        private static List<FcParameter> _fcParameters = new List<FcParameter>();
        private static List<SendParameter> _sendParameters = new List<SendParameter>();
        private static Dictionary<string, FcParameter> _fcParameterdic = new Dictionary<string, FcParameter>();

        public static List<SendParameter> SendParameters
        {
            get { return _sendParameters; }
            set { _sendParameters = value; }
        }
        public static List<FcParameter> FcParameters
        {
            get { return _fcParameters; }
            set { _fcParameters = value; }
        }

        public static Dictionary<string, FcParameter> FcParameterDic
        {
            get { return _fcParameterdic; }
            set { _fcParameterdic = value; }
        }

        public static void Clear()
        {
            // Both collections are cleared under the same lock that SetValue and GetValue take, so
            // a reader never sees one emptied without the other.
            lock (FcParameters)
            {
                FcParameters.Clear();
                FcParameterDic.Clear();
            }
        }
        public static bool SetValue(string parName, object value)
        {
            try
            {
                lock (FcParameters)
                {
                    FcParameter fcPar;
                    if (value is double)
                    {
                        // Doubles are stored rounded to five decimals, with midpoints rounded away
                        // from zero; for example, 3.14159265 is stored as 3.14159.
                        value = Math.Round((double)value, 5, MidpointRounding.AwayFromZero);
                    }
                    if (!FcParameterDic.Keys.Contains(parName))
                    {
                        fcPar = new FcParameter(parName, value);
                        FcParameterDic.Add(parName, fcPar);
                        // If the list already holds an entry with this name that the dictionary
                        // lacks, the new object goes only into the dictionary, so the list gets no
                        // second entry for the name.
                        if (FcParameters.Find(s => s.Name == parName) == null)
                        {
                            FcParameters.Add(fcPar);
                        }
                    }
                    else
                    {
                        // An existing entry is updated in place, which keeps its Mapping
                        // unchanged.
                        FcParameterDic[parName].Value = value;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported to the caller as false instead of being
                // thrown.
                SmartFrameWork.Console.WriteLine(ex, "Error");
                return false;
            }
        }
        public static object GetValue(string parName)
        {
            lock (FcParameters)
            {
                if (!FcParameterDic.Keys.Contains(parName))
                {
                    SmartFrameWork.Console.WriteLine(string.Format(MyLang.Translate("Warning04"), parName), MessageType.Warning, "Error");
                    SmartCore.GlobalParManager.SetGlobalValue(parName, -1);
                    return -1;
                }
                return FcParameterDic[parName].Value;
            }
        }

        public static void Init()
        {
            // Each call replaces the shared UdpClass object with a new one.
            udp = new UdpClass();
        }
    }

    public class SendParameter
    {
        private DateTime _time;
        private string _sendcommand;

        public SendParameter()
        {

        }
        public SendParameter(DateTime time, string value)
        {
            Time = time;
            SendCommand = value;
        }

        public DateTime Time { get => _time; set => _time = value; }

        public string SendCommand { get => _sendcommand; set => _sendcommand = value; }

    }
    [Serializable]
    public class FcParameter
    {
        private string _name;
        private object _value;
        private string _mapping;

        public FcParameter()
        {


        }
        public FcParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }
        public string Name { get => _name; set => _name = value; }
        /// <summary>
        /// Value is excluded from XML serialization, so a serialized parameter carries only Name
        /// and Mapping.
        /// </summary>
        [XmlIgnore]
        public object Value { get => _value; set => _value = value; }
        public string Mapping { get => _mapping; set => _mapping = value; }
    }
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            // Run blocks until the main form closes.
            System.Windows.Forms.Application.Run(new FC2005RemoteFrm());
        }
    }
}
