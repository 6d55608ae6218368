// Stand-in for the DevExpress controls that the FC2005 remote window uses. DevExpress is a
// third-party library that is not served here, so this file gives the few types the form names,
// built on Windows Forms. This part: the bar manager, its bars and items. The main-menu bar
// becomes a MenuStrip, the status bar a StatusStrip and any other bar a ToolStrip, placed in the
// BarDockControl on the bar's side.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle
    {
        None,
        Left,
        Top,
        Right,
        Bottom,
        Standalone
    }

    [Flags]
    public enum BarCanDockStyle
    {
        None = 0,
        Floating = 1,
        Left = 2,
        Top = 4,
        Right = 8,
        Bottom = 16,
        Standalone = 32,
        All = 63
    }

    [Flags]
    public enum BarLinkUserDefines
    {
        None = 0,
        Caption = 1,
        Glyph = 2,
        PaintStyle = 4,
        Width = 8
    }

    public enum BarItemPaintStyle
    {
        Standard,
        Caption,
        CaptionInMenu,
        CaptionGlyph
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    /// <summary>Owns the bars and items of a form and builds their menus and toolbars at EndInit.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        private Control form;
        private bool initializing;

        public BarManager(IContainer container)
        {
            container?.Add(this);
        }

        public ItemCollection<Bar> Bars { get; } = new ItemCollection<Bar>();
        public ItemCollection<BarDockControl> DockControls { get; } = new ItemCollection<BarDockControl>();
        public ItemCollection<BarItem> Items { get; } = new ItemCollection<BarItem>();
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }

        public Control Form
        {
            get { return form; }
            set
            {
                form = value;
                if (!initializing)
                {
                    Build();
                }
            }
        }

        void ISupportInitialize.BeginInit()
        {
            initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            initializing = false;
            Build();
        }

        // Puts one strip per bar into the dock control on the bar's side. A docked control added
        // later sits nearer the edge, so bars are added from the last row to the first.
        private void Build()
        {
            foreach (BarItem item in Items)
            {
                item.ClearViews();
            }
            foreach (BarDockControl dock in DockControls)
            {
                dock.ClearStrips();
            }

            IEnumerable<Bar> ordered = Bars.OrderByDescending(b => b.DockRow).ThenByDescending(b => b.DockCol);
            foreach (Bar bar in ordered)
            {
                BarDockControl dock = DockControls.FirstOrDefault(d => d.Dock == ToDockStyle(bar.DockStyle));
                if (dock == null)
                {
                    continue;
                }
                ToolStrip strip = CreateStrip(bar);
                dock.AddStrip(strip);
                if (bar == MainMenu && form is Form owner)
                {
                    owner.MainMenuStrip = (MenuStrip)strip;
                }
            }
        }

        private ToolStrip CreateStrip(Bar bar)
        {
            ToolStrip strip;
            if (bar == MainMenu)
            {
                strip = new BarMenuStrip();
            }
            else if (bar == StatusBar)
            {
                strip = new BarStatusStrip();
            }
            else
            {
                strip = new BarToolStrip();
            }
            strip.Text = bar.Text;
            strip.ShowItemToolTips = false;
            strip.Items.AddRange(CreateItems(bar.LinksPersistInfo, strip is MenuStrip).ToArray());
            return strip;
        }

        private static List<ToolStripItem> CreateItems(IEnumerable<LinkPersistInfo> links, bool inMenu)
        {
            List<ToolStripItem> result = new List<ToolStripItem>();
            foreach (LinkPersistInfo link in links)
            {
                if (link.Item == null || !link.Visible)
                {
                    continue;
                }
                if (link.BeginGroup && result.Count > 0)
                {
                    result.Add(new ToolStripSeparator());
                }
                result.Add(CreateItem(link.Item, inMenu));
            }
            return result;
        }

        private static ToolStripItem CreateItem(BarItem item, bool inMenu)
        {
            ToolStripItem view;
            if (item is BarSubItem sub)
            {
                ToolStripDropDownItem dropDown = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
                dropDown.DropDownItems.AddRange(CreateItems(sub.LinksPersistInfo, true).ToArray());
                view = dropDown;
            }
            else if (inMenu)
            {
                view = new ToolStripMenuItem();
            }
            else
            {
                view = new ToolStripButton();
            }
            view.DisplayStyle = ToolStripItemDisplayStyle.Text;
            item.AddView(view);
            return view;
        }

        // The strips are made before the form scales its controls; they keep the size that their
        // font and items give them instead of being scaled again.
        private sealed class BarMenuStrip : MenuStrip
        {
            protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
            {
                base.ScaleControl(factor, specified & BoundsSpecified.Location);
            }
        }

        private sealed class BarToolStrip : ToolStrip
        {
            protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
            {
                base.ScaleControl(factor, specified & BoundsSpecified.Location);
            }
        }

        private sealed class BarStatusStrip : StatusStrip
        {
            protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
            {
                base.ScaleControl(factor, specified & BoundsSpecified.Location);
            }
        }

        private static DockStyle ToDockStyle(BarDockStyle style)
        {
            switch (style)
            {
                case BarDockStyle.Top: return DockStyle.Top;
                case BarDockStyle.Bottom: return DockStyle.Bottom;
                case BarDockStyle.Left: return DockStyle.Left;
                case BarDockStyle.Right: return DockStyle.Right;
                default: return DockStyle.None;
            }
        }
    }

    /// <summary>A menu bar, toolbar or status bar: the items it shows are its LinksPersistInfo.</summary>
    public class Bar : Component
    {
        public string BarName { get; set; } = "";
        public string Text { get; set; } = "";
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public BarOptions OptionsBar { get; } = new BarOptions();
        public ItemCollection<LinkPersistInfo> LinksPersistInfo { get; } = new ItemCollection<LinkPersistInfo>();
    }

    /// <summary>Bar display options; kept only as values.</summary>
    public class BarOptions
    {
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
    }

    /// <summary>
    /// One place where an item is shown in a bar or a sub menu. The caption, width, glyph and paint
    /// style a link may set only change its look and are not kept.
    /// </summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
        {
            Item = item;
            Visible = true;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle)
            : this(item)
        {
        }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup,
            bool visible, bool userVisible, int width, Image glyph, BarItemPaintStyle paintStyle)
            : this(item)
        {
            BeginGroup = beginGroup;
            Visible = visible && userVisible;
        }

        public BarItem Item { get; }
        /// <summary>A separator comes before the item.</summary>
        public bool BeginGroup { get; }
        public bool Visible { get; }
    }

    /// <summary>A command shown by its Caption in every menu or toolbar that links it.</summary>
    public class BarItem : Component
    {
        private readonly List<ToolStripItem> views = new List<ToolStripItem>();
        private string caption = "";
        private bool enabled = true;

        public event ItemClickEventHandler ItemClick;

        public int Id { get; set; }
        public string Name { get; set; } = "";
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value ?? "";
                foreach (ToolStripItem view in views)
                {
                    view.Text = caption;
                }
            }
        }

        /// <summary>A disabled item is greyed and cannot be clicked; it may change at any time.</summary>
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                foreach (ToolStripItem view in views)
                {
                    view.Enabled = enabled;
                }
            }
        }

        public void PerformClick()
        {
            if (enabled)
            {
                ItemClick?.Invoke(this, new ItemClickEventArgs(this));
            }
        }

        internal void AddView(ToolStripItem view)
        {
            view.Text = caption;
            view.Enabled = enabled;
            view.Click += (sender, e) => PerformClick();
            views.Add(view);
        }

        internal void ClearViews()
        {
            views.Clear();
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    /// <summary>An item that opens a sub menu of its LinksPersistInfo.</summary>
    public class BarSubItem : BarItem
    {
        public ItemCollection<LinkPersistInfo> LinksPersistInfo { get; } = new ItemCollection<LinkPersistInfo>();
    }

    public class BarItemImageOptions
    {
        public SvgImage SvgImage { get; set; }
    }

    /// <summary>
    /// The strip of the form's edge where bars are docked. Once bars are placed it is exactly as
    /// high (or wide) as they need, and empty it takes no room.
    /// </summary>
    public class BarDockControl : Control
    {
        private bool hasBars;

        public BarManager Manager { get; set; }

        internal void ClearStrips()
        {
            while (Controls.Count > 0)
            {
                Control strip = Controls[0];
                Controls.RemoveAt(0);
                strip.Dispose();
            }
            hasBars = true;
            FitToStrips();
        }

        internal void AddStrip(ToolStrip strip)
        {
            strip.Dock = IsVertical ? DockStyle.Left : DockStyle.Top;
            strip.SizeChanged += (sender, e) => FitToStrips();
            Controls.Add(strip);
            FitToStrips();
        }

        private bool IsVertical
        {
            get { return Dock == DockStyle.Left || Dock == DockStyle.Right; }
        }

        // An empty dock control is hidden, as a native window cannot be zero wide everywhere.
        private void FitToStrips()
        {
            SetBounds(Left, Top, Width, Height);
            Visible = Controls.Count > 0;
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (hasBars)
            {
                int total = Controls.Cast<Control>().Sum(c => IsVertical ? c.Width : c.Height);
                if (IsVertical)
                {
                    width = total;
                }
                else
                {
                    height = total;
                }
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }
    }
}
