/*
 * A WinForms user control that draws a one-pixel colored border around a borderless TextBox by
 * nesting it inside two panels. The outer panel fills the control, and its background is the
 * border color; the inner panel sits at (1,1), holds the text box and carries the fill color. A
 * resize handler keeps the inner panel two pixels smaller than the control. The public properties
 * and ScrollToCaret read from and write to the inner text box directly.
 */
using System;
using System.Windows.Forms;

namespace ZennoTro.Controls
{
    public class BorderedTextBox : UserControl
    {
        private System.ComponentModel.IContainer components;
        private TextBox innerTextBox;
        private Panel outerPanel;
        private Panel innerPanel;

        public BorderedTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Text is passed straight to the inner text box, so the UserControl's own Text is never
        /// stored or shown.
        /// </summary>
        public override string Text
        {
            get
            {
                return innerTextBox.Text;
            }
            set
            {
                innerTextBox.Text = value;
            }
        }

        public override System.Drawing.Color ForeColor
        {
            get
            {
                return innerTextBox.ForeColor;
            }
            set
            {
                innerTextBox.ForeColor = value;
            }
        }

        /// <summary>
        /// The border is only the strip of outerPanel's background left visible around innerPanel.
        /// </summary>
        public System.Drawing.Color BorderColor
        {
            get
            {
                return outerPanel.BackColor;
            }
            set
            {
                outerPanel.BackColor = value;
            }
        }

        /// <summary>
        /// The setter paints innerPanel and the text box, not the UserControl itself, so the
        /// padding around the text matches it. The BackColor assignment in InitializeComponent also
        /// runs through here and replaces innerPanel's earlier color.
        /// </summary>
        public override System.Drawing.Color BackColor
        {
            get
            {
                return innerTextBox.BackColor;
            }
            set
            {
                innerPanel.BackColor = value;
                innerTextBox.BackColor = value;
            }
        }

        public bool Multiline
        {
            get
            {
                return innerTextBox.Multiline;
            }
            set
            {
                innerTextBox.Multiline = value;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return innerTextBox.ReadOnly;
            }
            set
            {
                innerTextBox.ReadOnly = value;
            }
        }

        public int SelectionStart
        {
            get
            {
                return innerTextBox.SelectionStart;
            }
            set
            {
                innerTextBox.SelectionStart = value;
            }
        }

        public void ScrollToCaret()
        {
            innerTextBox.ScrollToCaret();
        }

        public ScrollBars ScrollBars
        {
            get
            {
                return innerTextBox.ScrollBars;
            }
            set
            {
                innerTextBox.ScrollBars = value;
            }
        }

        /// <summary>
        /// For example, a 144x26 control gives a 142x24 innerPanel at (1,1), which leaves a
        /// one-pixel band on each side. The text box is anchored on all four sides, so it follows
        /// innerPanel.
        /// </summary>
        private void BorderedTextBox_Resize(object sender, EventArgs e)
        {
            innerPanel.Size = new System.Drawing.Size(Size.Width - 2, Size.Height - 2);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.innerTextBox = new System.Windows.Forms.TextBox();
            this.outerPanel = new System.Windows.Forms.Panel();
            this.innerPanel = new System.Windows.Forms.Panel();
            this.outerPanel.SuspendLayout();
            this.innerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // innerTextBox
            // 
            this.innerTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.innerTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.innerTextBox.Location = new System.Drawing.Point(4, 2);
            this.innerTextBox.Name = "innerTextBox";
            this.innerTextBox.Size = new System.Drawing.Size(130, 13);
            this.innerTextBox.TabIndex = 0;
            // 
            // outerPanel
            // 
            this.outerPanel.Controls.Add(this.innerPanel);
            this.outerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outerPanel.Location = new System.Drawing.Point(0, 0);
            this.outerPanel.Name = "outerPanel";
            this.outerPanel.Size = new System.Drawing.Size(144, 26);
            this.outerPanel.TabIndex = 1;
            // 
            // innerPanel
            // 
            this.innerPanel.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.innerPanel.Controls.Add(this.innerTextBox);
            this.innerPanel.Location = new System.Drawing.Point(1, 1);
            this.innerPanel.Name = "innerPanel";
            this.innerPanel.Padding = new System.Windows.Forms.Padding(1);
            this.innerPanel.Size = new System.Drawing.Size(142, 24);
            this.innerPanel.TabIndex = 0;
            // 
            // BorderedTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(192, 0, 192);
            this.Controls.Add(this.outerPanel);
            this.Name = "BorderedTextBox";
            this.Size = new System.Drawing.Size(144, 26);
            this.Resize += new System.EventHandler(this.BorderedTextBox_Resize);
            this.outerPanel.ResumeLayout(false);
            this.innerPanel.ResumeLayout(false);
            this.innerPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
