namespace ShowSessionMgr
{
    partial class PreferenceControl
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.comboSoundOpenSlide = new System.Windows.Forms.ComboBox();
            this.checkOpenSlide = new System.Windows.Forms.CheckBox();
            this.comboSoundStopVote = new System.Windows.Forms.ComboBox();
            this.checkStopVote = new System.Windows.Forms.CheckBox();
            this.comboSoundStartVote = new System.Windows.Forms.ComboBox();
            this.checkStartVote = new System.Windows.Forms.CheckBox();
            this.comboSoundVote = new System.Windows.Forms.ComboBox();
            this.checkVote = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkOpenSlideNo = new System.Windows.Forms.CheckBox();
            this.checkStopVoteNo = new System.Windows.Forms.CheckBox();
            this.checkStartVoteNo = new System.Windows.Forms.CheckBox();
            this.checkVoteNo = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboSoundOpenSlide
            // 
            this.comboSoundOpenSlide.FormattingEnabled = true;
            this.comboSoundOpenSlide.Location = new System.Drawing.Point(146, 107);
            this.comboSoundOpenSlide.Name = "comboSoundOpenSlide";
            this.comboSoundOpenSlide.Size = new System.Drawing.Size(136, 21);
            this.comboSoundOpenSlide.TabIndex = 23;
            // 
            // checkOpenSlide
            // 
            this.checkOpenSlide.AutoSize = true;
            this.checkOpenSlide.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkOpenSlide.Location = new System.Drawing.Point(31, 109);
            this.checkOpenSlide.Name = "checkOpenSlide";
            this.checkOpenSlide.Size = new System.Drawing.Size(78, 17);
            this.checkOpenSlide.TabIndex = 22;
            this.checkOpenSlide.Text = "Open Slide";
            this.checkOpenSlide.UseVisualStyleBackColor = true;
            // 
            // comboSoundStopVote
            // 
            this.comboSoundStopVote.FormattingEnabled = true;
            this.comboSoundStopVote.Location = new System.Drawing.Point(146, 80);
            this.comboSoundStopVote.Name = "comboSoundStopVote";
            this.comboSoundStopVote.Size = new System.Drawing.Size(136, 21);
            this.comboSoundStopVote.TabIndex = 21;
            // 
            // checkStopVote
            // 
            this.checkStopVote.AutoSize = true;
            this.checkStopVote.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkStopVote.Location = new System.Drawing.Point(31, 82);
            this.checkStopVote.Name = "checkStopVote";
            this.checkStopVote.Size = new System.Drawing.Size(73, 17);
            this.checkStopVote.TabIndex = 20;
            this.checkStopVote.Text = "Stop Vote";
            this.checkStopVote.UseVisualStyleBackColor = true;
            // 
            // comboSoundStartVote
            // 
            this.comboSoundStartVote.FormattingEnabled = true;
            this.comboSoundStartVote.Location = new System.Drawing.Point(146, 53);
            this.comboSoundStartVote.Name = "comboSoundStartVote";
            this.comboSoundStartVote.Size = new System.Drawing.Size(136, 21);
            this.comboSoundStartVote.TabIndex = 19;
            // 
            // checkStartVote
            // 
            this.checkStartVote.AutoSize = true;
            this.checkStartVote.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkStartVote.Location = new System.Drawing.Point(31, 55);
            this.checkStartVote.Name = "checkStartVote";
            this.checkStartVote.Size = new System.Drawing.Size(73, 17);
            this.checkStartVote.TabIndex = 18;
            this.checkStartVote.Text = "Start Vote";
            this.checkStartVote.UseVisualStyleBackColor = true;
            // 
            // comboSoundVote
            // 
            this.comboSoundVote.FormattingEnabled = true;
            this.comboSoundVote.Location = new System.Drawing.Point(146, 26);
            this.comboSoundVote.Name = "comboSoundVote";
            this.comboSoundVote.Size = new System.Drawing.Size(136, 21);
            this.comboSoundVote.TabIndex = 17;
            // 
            // checkVote
            // 
            this.checkVote.AutoSize = true;
            this.checkVote.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkVote.Location = new System.Drawing.Point(31, 28);
            this.checkVote.Name = "checkVote";
            this.checkVote.Size = new System.Drawing.Size(102, 17);
            this.checkVote.TabIndex = 16;
            this.checkVote.Text = "Play during vote";
            this.checkVote.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkOpenSlideNo);
            this.groupBox1.Controls.Add(this.checkStopVoteNo);
            this.groupBox1.Controls.Add(this.checkStartVoteNo);
            this.groupBox1.Controls.Add(this.checkVoteNo);
            this.groupBox1.Controls.Add(this.checkVote);
            this.groupBox1.Controls.Add(this.comboSoundOpenSlide);
            this.groupBox1.Controls.Add(this.comboSoundVote);
            this.groupBox1.Controls.Add(this.checkOpenSlide);
            this.groupBox1.Controls.Add(this.checkStartVote);
            this.groupBox1.Controls.Add(this.comboSoundStopVote);
            this.groupBox1.Controls.Add(this.comboSoundStartVote);
            this.groupBox1.Controls.Add(this.checkStopVote);
            this.groupBox1.Location = new System.Drawing.Point(15, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(381, 148);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Sounds";
            // 
            // checkOpenSlideNo
            // 
            this.checkOpenSlideNo.AutoSize = true;
            this.checkOpenSlideNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkOpenSlideNo.Location = new System.Drawing.Point(288, 109);
            this.checkOpenSlideNo.Name = "checkOpenSlideNo";
            this.checkOpenSlideNo.Size = new System.Drawing.Size(74, 17);
            this.checkOpenSlideNo.TabIndex = 27;
            this.checkOpenSlideNo.Text = "No Sound";
            this.checkOpenSlideNo.UseVisualStyleBackColor = true;
            // 
            // checkStopVoteNo
            // 
            this.checkStopVoteNo.AutoSize = true;
            this.checkStopVoteNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkStopVoteNo.Location = new System.Drawing.Point(288, 82);
            this.checkStopVoteNo.Name = "checkStopVoteNo";
            this.checkStopVoteNo.Size = new System.Drawing.Size(74, 17);
            this.checkStopVoteNo.TabIndex = 26;
            this.checkStopVoteNo.Text = "No Sound";
            this.checkStopVoteNo.UseVisualStyleBackColor = true;
            // 
            // checkStartVoteNo
            // 
            this.checkStartVoteNo.AutoSize = true;
            this.checkStartVoteNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkStartVoteNo.Location = new System.Drawing.Point(288, 55);
            this.checkStartVoteNo.Name = "checkStartVoteNo";
            this.checkStartVoteNo.Size = new System.Drawing.Size(74, 17);
            this.checkStartVoteNo.TabIndex = 25;
            this.checkStartVoteNo.Text = "No Sound";
            this.checkStartVoteNo.UseVisualStyleBackColor = true;
            // 
            // checkVoteNo
            // 
            this.checkVoteNo.AutoSize = true;
            this.checkVoteNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkVoteNo.Location = new System.Drawing.Point(288, 28);
            this.checkVoteNo.Name = "checkVoteNo";
            this.checkVoteNo.Size = new System.Drawing.Size(74, 17);
            this.checkVoteNo.TabIndex = 24;
            this.checkVoteNo.Text = "No Sound";
            this.checkVoteNo.UseVisualStyleBackColor = true;
            // 
            // PreferenceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "PreferenceControl";
            this.Size = new System.Drawing.Size(421, 350);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox comboSoundOpenSlide;
        private System.Windows.Forms.CheckBox checkOpenSlide;
        private System.Windows.Forms.ComboBox comboSoundStopVote;
        private System.Windows.Forms.CheckBox checkStopVote;
        private System.Windows.Forms.ComboBox comboSoundStartVote;
        private System.Windows.Forms.CheckBox checkStartVote;
        private System.Windows.Forms.ComboBox comboSoundVote;
        private System.Windows.Forms.CheckBox checkVote;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkOpenSlideNo;
        private System.Windows.Forms.CheckBox checkStopVoteNo;
        private System.Windows.Forms.CheckBox checkStartVoteNo;
        private System.Windows.Forms.CheckBox checkVoteNo;
    }
}
