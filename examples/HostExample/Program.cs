// The host's part, and no more: hands a script the udpLibApi service, then opens the host's main
// window with a menu item for the plug-in's OpenFc2005 action.
using System;
using System.Windows.Forms;
using ScriptLib;
using SmartFrameWork;
using UdpLib;

namespace HostExample
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // The script: prints the controller's value of each name given on the command line.
            IudpApi api = new udpLibApi();
            foreach (string name in args)
            {
                System.Console.WriteLine("{0} = {1}", name, api.GetValue(name));
            }

            MainWindow window = new MainWindow { Text = "Host", Width = 1000, Height = 700 };
            ActionContext context = new ActionContext(window);
            SmartFrameWork.Action action = new OpenFc2005();
            MenuStrip menu = new MenuStrip();
            menu.Items.Add(action.Text, null, (sender, e) =>
            {
                if (action.IsEnable(context))
                {
                    action.perform(context);
                }
            });
            window.MainMenuStrip = menu;
            window.Controls.Add(menu);
            Application.Run(window);
        }
    }
}
