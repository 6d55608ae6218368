/*
 * A window that receives parameters over UDP into the left grid and lists send commands in the
 * right grid. Both grids are bound to the shared `FcParameterManager` collections. On load, saved
 * name-to-mapping pairs are read into a dictionary. On connect, those mappings are copied onto the
 * parameters received in the first two seconds. A 500 ms timer then redraws both grids and pushes
 * each mapped parameter's value into `GlobalParManager`. Closing stops the link and saves the
 * parameter list and UDP settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using SmartCore;

using SmartFrameWork;

#pragma warning disable IDE0011
namespace UdpLib
{
    [LicenseProvider(typeof(LicenseProviders.LicenseKeyProvider))]
    public class FC2005RemoteFrm : FrameWorkEditor
    {
        /// <summary>
        /// Parameter name to mapping key, filled from the config file on load and read on connect;
        /// only non-empty mappings are stored.
        /// </summary>
        private Dictionary<string, string> FcParameterMappingDic;
        private IContainer components = null;
        private SplitContainerControl splitContainerControl1;
        private GroupControl groupControlReceive;
        private GroupControl groupControlTransmit;
        private BarManager barManager1;
        private Bar bar1;
        private Bar bar2;
        private Bar bar3;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem barButtonItemConnect;
        private BarButtonItem barButtonItemDisconnect;
        private BarButtonItem barButtonItemSetting;
        private BarSubItem barSubItem1;
        private BarButtonItem barButtonItemExit;
        private BarSubItem barSubItem2;
        private GridControl gridControlReceive;
        private BindingSource bindingSourceReceive;
        private GridView gridView1;
        private GridControl gridControlTransmit;
        private BindingSource bindingSourceTransmit;
        private GridView gridView2;
        private System.Windows.Forms.Timer timer1;
        private ContextMenuStrip contextMenuStripSend;
        private ToolStripMenuItem SendToolStripMenuItem;
        private GridColumn gridColumnName;
        private GridColumn gridColumnValue;
        private GridColumn gridColumnTime;
        private GridColumn gridColumnCommand;
        private GridColumn gridColumnMapping;

        static FC2005RemoteFrm()
        {
            // Runs once, before the type is first used; the license manager throws if validation
            // fails, so no instance is created.
            LicenseManager.Validate(typeof(FC2005RemoteFrm));
        }

        public FC2005RemoteFrm()
        {
            InitializeComponent();

            // The grids show the shared lists directly, so items the UDP side adds appear without
            // copying once the timer calls RefreshData.
            bindingSourceReceive.DataSource = FcParameterManager.FcParameters;
            bindingSourceTransmit.DataSource = FcParameterManager.SendParameters;

            FcParameterMappingDic = new Dictionary<string, string>();
        }

        private void FC2005Form_Load(object sender, EventArgs e)
        {
            // Cleared before refilling so a second Load does not add the same names again.
            FcParameterMappingDic.Clear();
            FcParameterManager.Init();

            // Called after Init so the button states reflect the connection state that Init
            // leaves.
            AliveButtons();

            XMLParser<List<FcParameter>> parser = new XMLParser<List<FcParameter>>();

            // With no config file, the dictionary stays empty and no mappings are applied on
            // connect.
            if (File.Exists(Constant.FcConfigFileName))
            {
                List<FcParameter> list = parser.Open(Constant.FcConfigFileName);

                foreach (var a in list)
                {
                    if (!string.IsNullOrEmpty(a.Mapping))
                    {
                        FcParameterMappingDic.Add(a.Name, a.Mapping);
                    }
                }
            }

            if (File.Exists(Constant.UdpConfigFileName))
            {
                // Replaces the shared UDP object with the saved settings; without the file, the
                // one set up by Init is kept.
                FcParameterManager.udp = (new XMLParser<UdpClass>()).Open(Constant.UdpConfigFileName);
            }
        }

        private void gridView2_KeyUp(object sender, KeyEventArgs e)
        {
            if (Keys.Space == e.KeyCode)
            {
            }
        }

        private void AliveButtons()
        {
            // Exactly one of Connect and Disconnect is enabled at any time.
            barButtonItemConnect.Enabled = ! FcParameterManager.udp.Connected;
            barButtonItemDisconnect.Enabled = FcParameterManager.udp.Connected;
        }

        private void barButtonItemConnect_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Both lists are emptied so the wait below only sees parameters from this
                // connection.
                FcParameterManager.FcParameters.Clear();
                FcParameterManager.SendParameters.Clear();

                FcParameterManager.udp.Start();

                AliveButtons();

                // Polls on the UI thread: at most 20 × 100 ms = 2 s, ending early once the first
                // parameter arrives; the window does not respond meanwhile.
                int i = 20;
                while (FcParameterManager.FcParameters.Count == 0 && i > 0)
                {
                    Thread.Sleep(100);
                    i--;
                }
                // ChangeParameter
                foreach (var a in FcParameterManager.FcParameters)
                {
                    // Only parameters present when the wait ends get their saved mapping; ones
                    // that arrive later keep whatever mapping they came with.
                    if (FcParameterMappingDic.ContainsKey(a.Name))
                    {
                        a.Mapping = FcParameterMappingDic[a.Name];
                    }
                }
                // ChangeParameter

                if (FcParameterManager.FcParameters.Count == 0)
                {
                    // No parameter within 2 s counts as a failed connection, so the link is
                    // stopped and Connect is enabled again.
                    FcParameterManager.udp.Stop();
                    AliveButtons();
                }
            }
            catch (Exception ex)
            {
                // Any error is logged, and the buttons are re-synced to whatever state `udp` ended
                // in.
                SmartFrameWork.Console.WriteLine(ex, "Error");
                AliveButtons();
            }
        }

        private void barButtonItemDisconnect_ItemClick(object sender, ItemClickEventArgs e)
        {
            FcParameterManager.udp.Stop();
            AliveButtons();
        }

        private void barButtonItemSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (RemoteSettingDialog f = new RemoteSettingDialog())
            {
                _ = f.ShowDialog();
            }
        }

        private void barButtonItemExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }

        private void FC2005Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping is only attempted while connected, so closing an idle window makes no stop
            // call.
            if (FcParameterManager.udp.Connected)
            {
                FcParameterManager.udp.Stop();
            }

            XMLParser<List<FcParameter>> parser = new XMLParser<List<FcParameter>>();
            XMLParser<UdpClass> udpParser = new XMLParser<UdpClass>();

            // The current parameter list is saved with its mappings. If the window closes without
            // having received a report, this list is empty and the saved mappings are kept.
            if (FcParameterManager.FcParameters.Count > 0)
            {
                // Mappings are saved as part of each parameter in the current list.
                parser.Save(Constant.FcConfigFileName, FcParameterManager.FcParameters);
            }

            // UDP settings are saved on every close, connected or not.
            udpParser.Save(Constant.UdpConfigFileName, FcParameterManager.udp);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The grids do not redraw on their own when the shared lists change, so both are
            // refreshed on each 500 ms tick.
            gridView1.RefreshData();
            gridView2.RefreshData();

            foreach (var a in FcParameterManager.FcParameters)
            {
                // Parameters with a null or empty mapping are skipped; the others overwrite their
                // global value on every tick, changed or not.
                if (a.Mapping != null && a.Mapping != "")
                {
                    _ = SmartCore.GlobalParManager.SetGlobalValue(a.Mapping, a.Value);
                }
            }
        }

        private void sendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing is sent when no row is focused or the focused row is not a `SendParameter`.
            if (!(gridView2.GetFocusedRow() is SendParameter))
            {
                return;
            }

            SendParameter parameter = gridView2.GetFocusedRow() as SendParameter;

            FcParameterManager.udp.SendMsg(parameter.SendCommand);
        }

        /// <summary>
        /// Shared by both grids for their row indicators.
        /// </summary>
        private void gridView1_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            if (e.Info.IsRowIndicator)
            {
                // Row handle 0 shows "1". Negative handles, such as the auto-filter row's, keep
                // the default text.
                if (e.RowHandle >= 0)
                {
                    e.Info.DisplayText = (e.RowHandle + 1).ToString();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // `components` owns the binding sources, bar manager, context menu and timer, so
            // disposing it also stops the timer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FC2005RemoteFrm));
            this.splitContainerControl1 = new SplitContainerControl();
            this.groupControlReceive = new GroupControl();
            this.gridControlReceive = new GridControl();
            this.bindingSourceReceive = new BindingSource(this.components);
            this.gridView1 = new GridView();
            this.gridColumnName = new GridColumn();
            this.gridColumnValue = new GridColumn();
            this.gridColumnMapping = new GridColumn();
            this.barManager1 = new BarManager(this.components);
            this.bar1 = new Bar();
            this.barButtonItemConnect = new BarButtonItem();
            this.barButtonItemDisconnect = new BarButtonItem();
            this.barButtonItemSetting = new BarButtonItem();
            this.barButtonItemExit = new BarButtonItem();
            this.bar2 = new Bar();
            this.barSubItem1 = new BarSubItem();
            this.barSubItem2 = new BarSubItem();
            this.bar3 = new Bar();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.groupControlTransmit = new GroupControl();
            this.gridControlTransmit = new GridControl();
            this.contextMenuStripSend = new ContextMenuStrip(this.components);
            this.SendToolStripMenuItem = new ToolStripMenuItem();
            this.bindingSourceTransmit = new BindingSource(this.components);
            this.gridView2 = new GridView();
            this.gridColumnTime = new GridColumn();
            this.gridColumnCommand = new GridColumn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((ISupportInitialize)(this.groupControlReceive)).BeginInit();
            this.groupControlReceive.SuspendLayout();
            ((ISupportInitialize)(this.gridControlReceive)).BeginInit();
            ((ISupportInitialize)(this.bindingSourceReceive)).BeginInit();
            ((ISupportInitialize)(this.gridView1)).BeginInit();
            ((ISupportInitialize)(this.barManager1)).BeginInit();
            ((ISupportInitialize)(this.groupControlTransmit)).BeginInit();
            this.groupControlTransmit.SuspendLayout();
            ((ISupportInitialize)(this.gridControlTransmit)).BeginInit();
            this.contextMenuStripSend.SuspendLayout();
            ((ISupportInitialize)(this.bindingSourceTransmit)).BeginInit();
            ((ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = DockStyle.Fill;
            this.splitContainerControl1.Location = new Point(0, 58);
            this.splitContainerControl1.Margin = new Padding(3, 4, 3, 4);
            this.splitContainerControl1.Name = StringTable.Messages.iAGT7PZUW(326);
            this.splitContainerControl1.Panel1.Controls.Add(this.groupControlReceive);
            this.splitContainerControl1.Panel1.Text = StringTable.Messages.iAGT7PZUW(374);
            this.splitContainerControl1.Panel2.Controls.Add(this.groupControlTransmit);
            this.splitContainerControl1.Panel2.Text = StringTable.Messages.iAGT7PZUW(390);
            this.splitContainerControl1.Size = new Size(994, 488);
            this.splitContainerControl1.SplitterPosition = 473;
            this.splitContainerControl1.TabIndex = 0;
            // 
            // groupControlReceive
            // 
            this.groupControlReceive.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlReceive.AppearanceCaption.TextOptions.HAlignment = HorzAlignment.Center;
            this.groupControlReceive.CaptionLocation = Locations.Top;
            this.groupControlReceive.Controls.Add(this.gridControlReceive);
            this.groupControlReceive.Dock = DockStyle.Fill;
            this.groupControlReceive.Location = new Point(0, 0);
            this.groupControlReceive.Margin = new Padding(3, 4, 3, 4);
            this.groupControlReceive.Name = StringTable.Messages.iAGT7PZUW(406);
            this.groupControlReceive.Size = new Size(473, 488);
            this.groupControlReceive.TabIndex = 0;
            this.groupControlReceive.Text = StringTable.Messages.iAGT7PZUW(448);
            // 
            // gridControlReceive
            // 
            this.gridControlReceive.DataSource = this.bindingSourceReceive;
            this.gridControlReceive.Dock = DockStyle.Fill;
            this.gridControlReceive.EmbeddedNavigator.Margin = new Padding(3, 4, 3, 4);
            this.gridControlReceive.Location = new Point(29, 1);
            this.gridControlReceive.MainView = this.gridView1;
            this.gridControlReceive.Margin = new Padding(3, 4, 3, 4);
            this.gridControlReceive.MenuManager = this.barManager1;
            this.gridControlReceive.Name = StringTable.Messages.iAGT7PZUW(466);
            this.gridControlReceive.Size = new Size(442, 485);
            this.gridControlReceive.TabIndex = 0;
            this.gridControlReceive.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new GridColumn[] {
            this.gridColumnName,
            this.gridColumnValue,
            this.gridColumnMapping});
            this.gridView1.DetailHeight = 420;
            this.gridView1.GridControl = this.gridControlReceive;
            this.gridView1.IndicatorWidth = 40;
            this.gridView1.Name = StringTable.Messages.iAGT7PZUW(506);
            this.gridView1.OptionsView.ShowAutoFilterRow = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(this.gridView1_CustomDrawRowIndicator);
            // 
            // gridColumnName
            // 
            this.gridColumnName.Caption = StringTable.Messages.iAGT7PZUW(528);
            this.gridColumnName.FieldName = StringTable.Messages.iAGT7PZUW(528);
            this.gridColumnName.MinWidth = 25;
            this.gridColumnName.Name = StringTable.Messages.iAGT7PZUW(540);
            this.gridColumnName.OptionsColumn.AllowEdit = false;
            this.gridColumnName.Visible = true;
            this.gridColumnName.VisibleIndex = 0;
            this.gridColumnName.Width = 94;
            // 
            // gridColumnValue
            // 
            this.gridColumnValue.Caption = StringTable.Messages.iAGT7PZUW(572);
            this.gridColumnValue.FieldName = StringTable.Messages.iAGT7PZUW(572);
            this.gridColumnValue.MinWidth = 25;
            this.gridColumnValue.Name = StringTable.Messages.iAGT7PZUW(586);
            this.gridColumnValue.OptionsColumn.AllowEdit = false;
            this.gridColumnValue.Visible = true;
            this.gridColumnValue.VisibleIndex = 1;
            this.gridColumnValue.Width = 94;
            // 
            // gridColumnMapping
            // 
            this.gridColumnMapping.Caption = StringTable.Messages.iAGT7PZUW(620);
            this.gridColumnMapping.FieldName = StringTable.Messages.iAGT7PZUW(620);
            this.gridColumnMapping.MinWidth = 25;
            this.gridColumnMapping.Name = StringTable.Messages.iAGT7PZUW(638);
            this.gridColumnMapping.Visible = true;
            this.gridColumnMapping.VisibleIndex = 2;
            this.gridColumnMapping.Width = 94;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new Bar[] {
            this.bar1,
            this.bar2,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new BarItem[] {
            this.barButtonItemConnect,
            this.barButtonItemDisconnect,
            this.barButtonItemSetting,
            this.barSubItem1,
            this.barSubItem2,
            this.barButtonItemExit});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 6;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = StringTable.Messages.iAGT7PZUW(676);
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 1;
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barButtonItemConnect, BarItemPaintStyle.CaptionGlyph),
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barButtonItemDisconnect, BarItemPaintStyle.CaptionGlyph),
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barButtonItemSetting, BarItemPaintStyle.CaptionGlyph),
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barButtonItemExit, BarItemPaintStyle.CaptionGlyph)});
            this.bar1.Text = StringTable.Messages.iAGT7PZUW(676);
            // 
            // barButtonItemConnect
            // 
            this.barButtonItemConnect.Caption = StringTable.Messages.iAGT7PZUW(690);
            this.barButtonItemConnect.Id = 0;
            this.barButtonItemConnect.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(StringTable.Messages.iAGT7PZUW(708))));
            this.barButtonItemConnect.Name = StringTable.Messages.iAGT7PZUW(796);
            this.barButtonItemConnect.ItemClick += new ItemClickEventHandler(this.barButtonItemConnect_ItemClick);
            // 
            // barButtonItemDisconnect
            // 
            this.barButtonItemDisconnect.Caption = StringTable.Messages.iAGT7PZUW(840);
            this.barButtonItemDisconnect.Id = 1;
            this.barButtonItemDisconnect.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(StringTable.Messages.iAGT7PZUW(864))));
            this.barButtonItemDisconnect.Name = StringTable.Messages.iAGT7PZUW(958);
            this.barButtonItemDisconnect.ItemClick += new ItemClickEventHandler(this.barButtonItemDisconnect_ItemClick);
            // 
            // barButtonItemSetting
            // 
            this.barButtonItemSetting.Caption = StringTable.Messages.iAGT7PZUW(1008);
            this.barButtonItemSetting.Id = 2;
            this.barButtonItemSetting.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(StringTable.Messages.iAGT7PZUW(1026))));
            this.barButtonItemSetting.Name = StringTable.Messages.iAGT7PZUW(1114);
            this.barButtonItemSetting.ItemClick += new ItemClickEventHandler(this.barButtonItemSetting_ItemClick);
            // 
            // barButtonItemExit
            // 
            this.barButtonItemExit.Caption = StringTable.Messages.iAGT7PZUW(1158);
            this.barButtonItemExit.Id = 5;
            this.barButtonItemExit.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(StringTable.Messages.iAGT7PZUW(1170))));
            this.barButtonItemExit.Name = StringTable.Messages.iAGT7PZUW(1252);
            this.barButtonItemExit.ItemClick += new ItemClickEventHandler(this.barButtonItemExit_ItemClick);
            // 
            // bar2
            // 
            this.bar2.BarName = StringTable.Messages.iAGT7PZUW(1290);
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.barSubItem1),
            new LinkPersistInfo(this.barSubItem2)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = StringTable.Messages.iAGT7PZUW(1290);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = StringTable.Messages.iAGT7PZUW(1312);
            this.barSubItem1.Id = 3;
            this.barSubItem1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.barButtonItemConnect),
            new LinkPersistInfo(this.barButtonItemDisconnect),
            new LinkPersistInfo(this.barButtonItemSetting),
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.barButtonItemExit, "", true, true, true, 0, null, BarItemPaintStyle.CaptionGlyph)});
            this.barSubItem1.Name = StringTable.Messages.iAGT7PZUW(1324);
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = StringTable.Messages.iAGT7PZUW(1350);
            this.barSubItem2.Id = 4;
            this.barSubItem2.Name = StringTable.Messages.iAGT7PZUW(1362);
            // 
            // bar3
            // 
            this.bar3.BarName = StringTable.Messages.iAGT7PZUW(1388);
            this.bar3.CanDockStyle = BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = StringTable.Messages.iAGT7PZUW(1388);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Margin = new Padding(3, 4, 3, 4);
            this.barDockControlTop.Size = new Size(994, 58);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 546);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Margin = new Padding(3, 4, 3, 4);
            this.barDockControlBottom.Size = new Size(994, 20);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 58);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Margin = new Padding(3, 4, 3, 4);
            this.barDockControlLeft.Size = new Size(0, 488);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(994, 58);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Margin = new Padding(3, 4, 3, 4);
            this.barDockControlRight.Size = new Size(0, 488);
            // 
            // groupControlTransmit
            // 
            this.groupControlTransmit.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlTransmit.AppearanceCaption.TextOptions.HAlignment = HorzAlignment.Center;
            this.groupControlTransmit.CaptionLocation = Locations.Top;
            this.groupControlTransmit.Controls.Add(this.gridControlTransmit);
            this.groupControlTransmit.Dock = DockStyle.Fill;
            this.groupControlTransmit.Location = new Point(0, 0);
            this.groupControlTransmit.Margin = new Padding(3, 4, 3, 4);
            this.groupControlTransmit.Name = StringTable.Messages.iAGT7PZUW(1412);
            this.groupControlTransmit.Size = new Size(509, 488);
            this.groupControlTransmit.TabIndex = 1;
            this.groupControlTransmit.Text = StringTable.Messages.iAGT7PZUW(1456);
            // 
            // gridControlTransmit
            // 
            this.gridControlTransmit.ContextMenuStrip = this.contextMenuStripSend;
            this.gridControlTransmit.DataSource = this.bindingSourceTransmit;
            this.gridControlTransmit.Dock = DockStyle.Fill;
            this.gridControlTransmit.EmbeddedNavigator.Margin = new Padding(3, 4, 3, 4);
            this.gridControlTransmit.Location = new Point(29, 1);
            this.gridControlTransmit.MainView = this.gridView2;
            this.gridControlTransmit.Margin = new Padding(3, 4, 3, 4);
            this.gridControlTransmit.MenuManager = this.barManager1;
            this.gridControlTransmit.Name = StringTable.Messages.iAGT7PZUW(1476);
            this.gridControlTransmit.Size = new Size(478, 485);
            this.gridControlTransmit.TabIndex = 1;
            this.gridControlTransmit.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // contextMenuStripSend
            // 
            this.contextMenuStripSend.ImageScalingSize = new Size(20, 20);
            this.contextMenuStripSend.Items.AddRange(new ToolStripItem[] {
            this.SendToolStripMenuItem});
            this.contextMenuStripSend.Name = StringTable.Messages.iAGT7PZUW(1518);
            this.contextMenuStripSend.Size = new Size(112, 28);
            // 
            // SendToolStripMenuItem
            // 
            this.SendToolStripMenuItem.Name = StringTable.Messages.iAGT7PZUW(1562);
            this.SendToolStripMenuItem.Size = new Size(111, 24);
            this.SendToolStripMenuItem.Text = StringTable.Messages.iAGT7PZUW(1608);
            this.SendToolStripMenuItem.Click += new EventHandler(this.sendToolStripMenuItem_Click);
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new GridColumn[] {
            this.gridColumnTime,
            this.gridColumnCommand});
            this.gridView2.DetailHeight = 420;
            this.gridView2.GridControl = this.gridControlTransmit;
            this.gridView2.Name = StringTable.Messages.iAGT7PZUW(1620);
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(this.gridView1_CustomDrawRowIndicator);
            this.gridView2.KeyUp += new KeyEventHandler(this.gridView2_KeyUp);
            // 
            // gridColumnTime
            // 
            this.gridColumnTime.Caption = StringTable.Messages.iAGT7PZUW(1642);
            this.gridColumnTime.DisplayFormat.FormatString = StringTable.Messages.iAGT7PZUW(1654);
            this.gridColumnTime.DisplayFormat.FormatType = FormatType.DateTime;
            this.gridColumnTime.FieldName = StringTable.Messages.iAGT7PZUW(1642);
            this.gridColumnTime.MinWidth = 25;
            this.gridColumnTime.Name = StringTable.Messages.iAGT7PZUW(1684);
            this.gridColumnTime.OptionsColumn.AllowEdit = false;
            this.gridColumnTime.Visible = true;
            this.gridColumnTime.VisibleIndex = 0;
            this.gridColumnTime.Width = 90;
            // 
            // gridColumnCommand
            // 
            this.gridColumnCommand.Caption = StringTable.Messages.iAGT7PZUW(1716);
            this.gridColumnCommand.FieldName = StringTable.Messages.iAGT7PZUW(1734);
            this.gridColumnCommand.MinWidth = 25;
            this.gridColumnCommand.Name = StringTable.Messages.iAGT7PZUW(1760);
            this.gridColumnCommand.OptionsColumn.AllowEdit = false;
            this.gridColumnCommand.Visible = true;
            this.gridColumnCommand.VisibleIndex = 1;
            this.gridColumnCommand.Width = 340;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // FC2005RemoteFrm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(994, 566);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IconOptions.Icon = ((Icon)(resources.GetObject(StringTable.Messages.iAGT7PZUW(1798))));
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = StringTable.Messages.iAGT7PZUW(1866);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = StringTable.Messages.iAGT7PZUW(1900);
            this.FormClosing += new FormClosingEventHandler(this.FC2005Form_FormClosing);
            this.Load += new EventHandler(this.FC2005Form_Load);
            ((ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.groupControlReceive)).EndInit();
            this.groupControlReceive.ResumeLayout(false);
            ((ISupportInitialize)(this.gridControlReceive)).EndInit();
            ((ISupportInitialize)(this.bindingSourceReceive)).EndInit();
            ((ISupportInitialize)(this.gridView1)).EndInit();
            ((ISupportInitialize)(this.barManager1)).EndInit();
            ((ISupportInitialize)(this.groupControlTransmit)).EndInit();
            this.groupControlTransmit.ResumeLayout(false);
            ((ISupportInitialize)(this.gridControlTransmit)).EndInit();
            this.contextMenuStripSend.ResumeLayout(false);
            ((ISupportInitialize)(this.bindingSourceTransmit)).EndInit();
            ((ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
#pragma warning restore IDE0011
