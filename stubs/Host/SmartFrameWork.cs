// Stand-in for the host program (SmartFrameWork) that loads this project as a plug-in and is not in
// the project. It holds only what the project calls: menu actions, the MDI main window, the editor
// base class, the XML settings parser, the console and the translation table.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraEditors;

namespace SmartFrameWork
{
    /// <summary>A menu action of the host: shown by its Text, run by perform when IsEnable.</summary>
    public abstract class Action
    {
        public string Text { get; set; }
        public string Icon { get; set; }

        public virtual bool IsEnable(ActionContext context)
        {
            return true;
        }

        public abstract void perform(ActionContext context);
    }

    public class ActionContext
    {
        public ActionContext(MainWindow window)
        {
            Window = window;
        }

        public MainWindow Window { get; private set; }
    }

    /// <summary>The host's MDI main window; its editors are its MDI children.</summary>
    public class MainWindow : Form
    {
        public MainWindow()
        {
            IsMdiContainer = true;
        }

        /// <summary>The open editor of the given type, or null.</summary>
        public Form GetEditor(Type type)
        {
            return MdiChildren.FirstOrDefault(type.IsInstanceOfType);
        }
    }

    /// <summary>The host's editor window.</summary>
    public class FrameWorkEditor : XtraForm
    {
    }

    /// <summary>Reads and writes a value as an XML file.</summary>
    public class XMLParser<T>
    {
        public T Open(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        public void Save(string path, T value)
        {
            using (FileStream stream = File.Create(path))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, value);
            }
        }
    }

    public enum MessageType
    {
        Warning
    }

    /// <summary>The host's message console; here it is the program's own console.</summary>
    public static class Console
    {
        public static void WriteLine(object message, string category)
        {
            System.Console.WriteLine("[{0}] {1}", category, message);
        }

        public static void WriteLine(string message, MessageType type, string category)
        {
            System.Console.WriteLine("[{0}] {1}: {2}", category, type, message);
        }
    }

    /// <summary>The host's translations. None are in the project, so a key stands for itself.</summary>
    public static class MyLang
    {
        public static string Translate(string key)
        {
            return key;
        }
    }
}
