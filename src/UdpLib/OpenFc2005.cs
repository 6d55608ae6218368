using System;
using SmartFrameWork;

namespace UdpLib
{
    public class OpenFc2005 : SmartFrameWork.Action
    {
        public OpenFc2005()
        {
            this.Text = "FC2005.主界面";//菜单名称
            Icon = ":actions-Actionsview-refresh.ico";
        }

        public override bool IsEnable(ActionContext context)
        {
            return true;
        }

        /// <summary>
        /// Only one remote window is kept. If one is already open it is brought to the front
        /// instead of opening a second.
        /// </summary>
        public override void perform(ActionContext context)
        {
            try
            {
                FC2005RemoteFrm editor = context.Window.GetEditor(typeof(FC2005RemoteFrm)) as FC2005RemoteFrm;
                if (editor == null)
                {
                    editor = new FC2005RemoteFrm();
                    // The form opens as a child of the main window.
                    editor.MdiParent = context.Window;
                    editor.Show();
                }
                else
                {
                    editor.Activate();
                }
            }
            catch (Exception ex)
            {
                SmartFrameWork.Console.WriteLine(ex, "Error");
            }


        }
    }
}
