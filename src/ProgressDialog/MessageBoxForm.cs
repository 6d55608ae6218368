/*
 * Shows a small fixed-size, topmost message window: a gradient-painted panel fills the form and
 * holds a bold caption label, a message label and an OK button that closes the form. GradientPanel
 * keeps its gradient settings in private fields, and each setter stores the value and invalidates
 * the panel so the next paint uses it. The form's string and color properties pass straight
 * through to label1, label2 and the panel's get and set methods. InitializeComponent applies the
 * default text and colors, so callers must set these properties after construction for their
 * values to stick.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ProgressDialog
{
	internal class MessageBoxForm : Form
	{
		/// <summary>
		/// Panel that fills its whole client area with a two-color linear gradient instead of a
		/// plain background.
		/// </summary>
		internal class GradientPanel : Panel
		{
			private Color gradientBegin;

			private Color gradientEnd;

			/// <summary>
			/// When true, OnPaint uses Horizontal mode, so colors change from left to right; when
			/// false, they change from top to bottom.
			/// </summary>
			private bool vertical;

			/// <summary>
			/// When false, OnPaint swaps the begin and end colors; it does not pick a diagonal
			/// direction.
			/// </summary>
			private bool diagonal;

			/// <summary>
			/// When true, this overrides vertical and draws a diagonal gradient whose direction
			/// comes from forwardDiagonal.
			/// </summary>
			private bool blended;

			private bool forwardDiagonal;

			private bool bellShape;

			public Color GetGradientBegin()
			{
				return gradientBegin;
			}

			public void SetGradientBegin(Color value)
			{
				gradientBegin = value;
				Invalidate();
			}

			public bool GetBellShape()
			{
				return bellShape;
			}

			public void SetBellShape(bool value)
			{
				bellShape = value;
				Invalidate();
			}

			public bool GetVertical()
			{
				return vertical;
			}

			public void SetVertical(bool value)
			{
				vertical = value;
				Invalidate();
			}

			public bool GetBlended()
			{
				return blended;
			}

			public void SetBlended(bool value)
			{
				blended = value;
				Invalidate();
			}

			public bool GetForwardDiagonal()
			{
				return forwardDiagonal;
			}

			public void SetForwardDiagonal(bool value)
			{
				forwardDiagonal = value;
				Invalidate();
			}

			public bool GetDiagonal()
			{
				return diagonal;
			}

			public void SetDiagonal(bool value)
			{
				diagonal = value;
				Invalidate();
			}

			public Color GetGradientEnd()
			{
				return gradientEnd;
			}

			public void SetGradientEnd(Color value)
			{
				gradientEnd = value;
				Invalidate();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public GradientPanel()
			{
				gradientBegin = SystemColors.ActiveCaption;
				gradientEnd = SystemColors.Control;
				vertical = true;
				diagonal = true;
				blended = false;
				forwardDiagonal = true;
				bellShape = false;
				// ResizeRedraw makes a resize repaint the whole surface, so the gradient is
				// rebuilt for the new size. UserPaint, AllPaintingInWmPaint and DoubleBuffer make
				// painting happen once, off screen, which keeps the gradient from flickering.
				SetStyle(ControlStyles.ResizeRedraw, value: true);
				SetStyle(ControlStyles.DoubleBuffer, value: true);
				SetStyle(ControlStyles.AllPaintingInWmPaint, value: true);
				SetStyle(ControlStyles.UserPaint, value: true);
				SetStyle(ControlStyles.ContainerControl, value: true);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override void OnPaint(PaintEventArgs e)
			{
				Color beginColor = gradientBegin;
				Color endColor = gradientEnd;
				LinearGradientMode linearGradientMode;
				if (vertical)
				{
					linearGradientMode = LinearGradientMode.Horizontal;
				}
				else
				{
					linearGradientMode = LinearGradientMode.Vertical;
				}
				if (!diagonal)
				{
					beginColor = gradientEnd;
					endColor = gradientBegin;
				}
				if (blended)
				{
					if (forwardDiagonal)
					{
						linearGradientMode = LinearGradientMode.ForwardDiagonal;
					}
					else
					{
						linearGradientMode = LinearGradientMode.BackwardDiagonal;
					}
				}
				// A LinearGradientBrush cannot be built from a rectangle with zero width or
				// height, so a collapsed panel skips painting.
				if (base.Width <= 0)
				{
					return;
				}
				if (base.Height <= 0)
				{
					return;
				}
				Rectangle bounds = new Rectangle(0, 0, base.Width, base.Height);
				using LinearGradientBrush linearGradientBrush = new LinearGradientBrush(bounds, beginColor, endColor, linearGradientMode);
				if (bellShape)
				{
					// With a focus of 0.7, the end color peaks 70% of the way across and fades
					// back to the begin color at both edges.
					linearGradientBrush.SetSigmaBellShape(0.7f);
				}
				e.Graphics.FillRectangle(linearGradientBrush, bounds);
			}
		}

		private IContainer components;

		private GradientPanel panel1;

		private Button button1;

		private Label label1;

		private Label label2;

		/// <summary>
		/// Snag_Caption and MessageBoxCaption are two names for label1.Text, and Snag_Text and
		/// MessageBoxText both map to label2.Text, so a write through one name is read back through
		/// the other.
		/// </summary>
		public string Snag_Caption
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return label1.Text;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				label1.Text = value;
			}
		}

		public string MessageBoxCaption
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return label1.Text;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				label1.Text = value;
			}
		}

		public string Snag_Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return label2.Text;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				label2.Text = value;
			}
		}

		public string MessageBoxText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return label2.Text;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				label2.Text = value;
			}
		}

		/// <summary>
		/// Gradient_Begin and MessageBoxGradientBegin, like the two end-color properties, forward
		/// to the same panel field, and each set triggers a repaint.
		/// </summary>
		public Color Gradient_Begin
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return panel1.GetGradientBegin();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				panel1.SetGradientBegin(value);
			}
		}

		public Color MessageBoxGradientBegin
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return panel1.GetGradientBegin();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				panel1.SetGradientBegin(value);
			}
		}

		public Color MessageBoxGradientEnd
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return panel1.GetGradientEnd();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				panel1.SetGradientEnd(value);
			}
		}

		public Color Gradient_End
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return panel1.GetGradientEnd();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				panel1.SetGradientEnd(value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MessageBoxForm()
		{
			InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The default gradient runs from white to light blue. The layout assumes a 282 by 154
		/// client area, and the anchors make the labels stretch and keep the button at the right if
		/// that size changes. SuspendLayout and ResumeLayout group these changes so layout is not
		/// recalculated after each one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			panel1 = new GradientPanel();
			label1 = new Label();
			label2 = new Label();
			button1 = new Button();
			panel1.SuspendLayout();
			SuspendLayout();
			panel1.SetGradientBegin(Color.White);
			panel1.Controls.Add(label2);
			panel1.Controls.Add(label1);
			panel1.Controls.Add(button1);
			panel1.SetBlended(value: false);
			panel1.SetForwardDiagonal(value: true);
			panel1.Dock = DockStyle.Fill;
			panel1.SetGradientEnd(Color.FromArgb(157, 211, 252));
			panel1.SetVertical(value: true);
			panel1.SetDiagonal(value: true);
			panel1.Location = new Point(0, 0);
			panel1.Name = "panel1";
			panel1.SetBellShape(value: false);
			panel1.Size = new Size(282, 154);
			panel1.TabIndex = 0;
			label1.BackColor = Color.Transparent;
			label1.Font = new Font("Dialog", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			label1.Location = new Point(0, 8);
			label1.Name = "label1";
			label1.Size = new Size(280, 16);
			label1.TabIndex = 1;
			label1.Text = "Caption";
			label1.TextAlign = ContentAlignment.TopCenter;
			label1.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
			label2.BackColor = Color.Transparent;
			label2.Location = new Point(8, 32);
			label2.Name = "label2";
			label2.Size = new Size(268, 88);
			label2.TabIndex = 2;
			label2.Text = "Message Text";
			label2.Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right | AnchorStyles.Top;
			button1.BackColor = SystemColors.Control;
			button1.Location = new Point(200, 127);
			button1.Name = "button1";
			button1.Size = new Size(75, 20);
			button1.TabIndex = 0;
			button1.Text = "OK";
			button1.UseVisualStyleBackColor = false;
			button1.Click += button1_Click;
			button1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			base.AutoScaleBaseSize = new Size(5, 13);
			base.ClientSize = new Size(282, 154);
			base.Controls.Add(panel1);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.Name = "MessageBoxForm";
			base.ShowIcon = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			base.TopMost = true;
			panel1.ResumeLayout(performLayout: false);
			ResumeLayout(performLayout: false);
		}

		/// <summary>
		/// The OK button's only action is to close the form.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void button1_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
