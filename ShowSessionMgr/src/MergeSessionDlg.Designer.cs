using System;
using System.Drawing;
using System.Windows.Forms;

namespace ShowSessionMgr
{
    partial class MergeSessionDlg
    {
        private System.ComponentModel.IContainer components = null;

        private Button buttonDown;
        private Button buttonAddSession;
        private Button buttonRemove;
        private Button buttonClose;
        private Button buttonMerge;
        private ListBox listSession;
        private TextBox textNewSessionName;
        private Label label1;
        private Button buttonUp;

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
            this.buttonAddSession = new Button();
            this.buttonClose = new Button();
            this.buttonMerge = new Button();
            this.listSession = new ListBox();
            this.textNewSessionName = new TextBox();
            this.label1 = new Label();
            this.buttonRemove = new Button();
            this.buttonDown = new Button();
            this.buttonUp = new Button();
            this.SuspendLayout();
            //
            // buttonAddSession
            //
            this.buttonAddSession.BackColor = SystemColors.Control;
            this.buttonAddSession.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonAddSession.Location = new Point(601, 22);
            this.buttonAddSession.Margin = new Padding(0);
            this.buttonAddSession.Name = "buttonAddSession";
            this.buttonAddSession.Size = new Size(132, 49);
            this.buttonAddSession.TabIndex = 2;
            this.buttonAddSession.Text = "Add...";
            this.buttonAddSession.UseVisualStyleBackColor = true;
            this.buttonAddSession.Click += new EventHandler(this.buttonAddSession_Click);
            //
            // buttonClose
            //
            this.buttonClose.BackColor = SystemColors.Control;
            this.buttonClose.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.Location = new Point(601, 241);
            this.buttonClose.Margin = new Padding(4);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(132, 49);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            //
            // buttonMerge
            //
            this.buttonMerge.BackColor = SystemColors.Control;
            this.buttonMerge.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonMerge.Location = new Point(26, 241);
            this.buttonMerge.Margin = new Padding(4);
            this.buttonMerge.Name = "buttonMerge";
            this.buttonMerge.Size = new Size(132, 49);
            this.buttonMerge.TabIndex = 5;
            this.buttonMerge.Text = "Merge";
            this.buttonMerge.UseVisualStyleBackColor = true;
            this.buttonMerge.Click += new EventHandler(this.buttonMerge_Click);
            //
            // listSession
            //
            this.listSession.BackColor = SystemColors.Window;
            this.listSession.FormattingEnabled = true;
            this.listSession.ItemHeight = 16;
            this.listSession.Location = new Point(26, 22);
            this.listSession.Margin = new Padding(4);
            this.listSession.Name = "listSession";
            this.listSession.Size = new Size(417, 196);
            this.listSession.TabIndex = 6;
            //
            // textNewSessionName
            //
            this.textNewSessionName.BackColor = SystemColors.Window;
            this.textNewSessionName.Location = new Point(200, 268);
            this.textNewSessionName.Margin = new Padding(4);
            this.textNewSessionName.Name = "textNewSessionName";
            this.textNewSessionName.Size = new Size(243, 22);
            this.textNewSessionName.TabIndex = 7;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.ForeColor = SystemColors.ControlText;
            this.label1.Location = new Point(197, 241);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(93, 17);
            this.label1.TabIndex = 8;
            this.label1.Text = "Merge Name:";
            //
            // buttonRemove
            //
            this.buttonRemove.BackColor = SystemColors.Control;
            this.buttonRemove.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonRemove.Location = new Point(471, 100);
            this.buttonRemove.Margin = new Padding(4);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new Size(98, 35);
            this.buttonRemove.TabIndex = 3;
            this.buttonRemove.Text = "Delete";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new EventHandler(this.buttonRemove_Click);
            //
            // buttonDown
            //
            this.buttonDown.BackColor = SystemColors.Control;
            this.buttonDown.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonDown.Location = new Point(471, 169);
            this.buttonDown.Margin = new Padding(4);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new Size(98, 49);
            this.buttonDown.TabIndex = 1;
            this.buttonDown.Text = "Move Down";
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new EventHandler(this.buttonDown_Click);
            //
            // buttonUp
            //
            this.buttonUp.Location = new Point(471, 22);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new Size(98, 49);
            this.buttonUp.TabIndex = 9;
            this.buttonUp.Text = "Move Up";
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new EventHandler(this.buttonUp_Click);
            //
            // MergeSessionDlg
            //
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(764, 323);
            this.Controls.Add(this.buttonUp);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textNewSessionName);
            this.Controls.Add(this.listSession);
            this.Controls.Add(this.buttonMerge);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonAddSession);
            this.Controls.Add(this.buttonDown);
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(782, 370);
            this.Name = "MergeSessionDlg";
            this.Text = "Merge Session";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
