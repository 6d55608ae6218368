// Stand-in for the DevExpress controls that the FC2005 remote window uses. DevExpress is a
// third-party library that is not served here, so this file gives the few types the form names,
// built on Windows Forms. This part: the form, the split container and the captioned group box.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>A Form whose IconOptions.Icon is the form's icon.</summary>
    public class XtraForm : Form
    {
        public XtraForm()
        {
            IconOptions = new FormIconOptions(this);
        }

        public FormIconOptions IconOptions { get; }
    }

    public class FormIconOptions
    {
        private readonly Form owner;

        public FormIconOptions(Form owner)
        {
            this.owner = owner;
        }

        /// <summary>The form's icon; null leaves the default icon.</summary>
        public Icon Icon
        {
            get { return owner.Icon; }
            set { owner.Icon = value; }
        }
    }

    /// <summary>Two panels with a movable splitter; SplitterPosition is the width of the first panel.</summary>
    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        private int pendingPosition = -1;
        private bool initializing;

        public SplitContainerControl()
        {
            FixedPanel = FixedPanel.Panel1;
        }

        public int SplitterPosition
        {
            get { return pendingPosition >= 0 ? pendingPosition : SplitterDistance; }
            set
            {
                pendingPosition = value;
                ApplySplitterPosition();
            }
        }

        void ISupportInitialize.BeginInit()
        {
            initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            initializing = false;
            ApplySplitterPosition();
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplySplitterPosition();
        }

        // The position is kept until the control is wide enough to take it.
        private void ApplySplitterPosition()
        {
            int max = Width - SplitterWidth - Panel2MinSize;
            if (initializing || pendingPosition < Panel1MinSize || pendingPosition > max)
            {
                return;
            }
            SplitterDistance = pendingPosition;
            pendingPosition = -1;
        }
    }

    /// <summary>A box with a caption (its Text) around its controls.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public Locations CaptionLocation { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
