using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Windows.Forms;

namespace WelvoNia
{
    partial class SlideGameControlNew
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelvoNia.SlideGameControlNew));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkMultiChoice = new System.Windows.Forms.CheckBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Answer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Correct = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Points = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupSpeedScoring = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textSpeedScoringDecrease = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numericSpeedScoringEvery = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numericSpeedScoringDelay = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.numericNoVote = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.checkSpeedScoring = new System.Windows.Forms.CheckBox();
            this.buttonRightColor = new System.Windows.Forms.Button();
            this.checkRightColor = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupSpeedScoring.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSpeedScoringEvery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSpeedScoringDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoVote)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkMultiChoice);
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Controls.Add(this.groupSpeedScoring);
            this.groupBox1.Controls.Add(this.checkSpeedScoring);
            this.groupBox1.Controls.Add(this.buttonRightColor);
            this.groupBox1.Controls.Add(this.checkRightColor);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkMultiChoice
            // 
            resources.ApplyResources(this.checkMultiChoice, "checkMultiChoice");
            this.checkMultiChoice.Name = "checkMultiChoice";
            this.checkMultiChoice.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Answer,
            this.Correct,
            this.Points});
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.ShowEditingIcon = false;
            // 
            // Answer
            // 
            this.Answer.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Answer, "Answer");
            this.Answer.Name = "Answer";
            // 
            // Correct
            // 
            resources.ApplyResources(this.Correct, "Correct");
            this.Correct.Name = "Correct";
            this.Correct.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Correct.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Points
            // 
            resources.ApplyResources(this.Points, "Points");
            this.Points.Name = "Points";
            // 
            // groupSpeedScoring
            // 
            this.groupSpeedScoring.Controls.Add(this.label6);
            this.groupSpeedScoring.Controls.Add(this.textSpeedScoringDecrease);
            this.groupSpeedScoring.Controls.Add(this.label5);
            this.groupSpeedScoring.Controls.Add(this.label4);
            this.groupSpeedScoring.Controls.Add(this.label3);
            this.groupSpeedScoring.Controls.Add(this.numericSpeedScoringEvery);
            this.groupSpeedScoring.Controls.Add(this.label2);
            this.groupSpeedScoring.Controls.Add(this.numericSpeedScoringDelay);
            this.groupSpeedScoring.Controls.Add(this.label1);
            this.groupSpeedScoring.Controls.Add(this.numericNoVote);
            this.groupSpeedScoring.Controls.Add(this.label10);
            resources.ApplyResources(this.groupSpeedScoring, "groupSpeedScoring");
            this.groupSpeedScoring.Name = "groupSpeedScoring";
            this.groupSpeedScoring.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // textSpeedScoringDecrease
            // 
            resources.ApplyResources(this.textSpeedScoringDecrease, "textSpeedScoringDecrease");
            this.textSpeedScoringDecrease.Name = "textSpeedScoringDecrease";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // numericSpeedScoringEvery
            // 
            resources.ApplyResources(this.numericSpeedScoringEvery, "numericSpeedScoringEvery");
            this.numericSpeedScoringEvery.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericSpeedScoringEvery.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numericSpeedScoringEvery.Name = "numericSpeedScoringEvery";
            this.numericSpeedScoringEvery.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numericSpeedScoringDelay
            // 
            resources.ApplyResources(this.numericSpeedScoringDelay, "numericSpeedScoringDelay");
            this.numericSpeedScoringDelay.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericSpeedScoringDelay.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numericSpeedScoringDelay.Name = "numericSpeedScoringDelay";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numericNoVote
            // 
            resources.ApplyResources(this.numericNoVote, "numericNoVote");
            this.numericNoVote.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericNoVote.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numericNoVote.Name = "numericNoVote";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // checkSpeedScoring
            // 
            resources.ApplyResources(this.checkSpeedScoring, "checkSpeedScoring");
            this.checkSpeedScoring.Name = "checkSpeedScoring";
            this.checkSpeedScoring.UseVisualStyleBackColor = true;
            this.checkSpeedScoring.CheckedChanged += new System.EventHandler(this.checkSpeedScoring_CheckedChanged);
            // 
            // buttonRightColor
            // 
            resources.ApplyResources(this.buttonRightColor, "buttonRightColor");
            this.buttonRightColor.Name = "buttonRightColor";
            this.buttonRightColor.UseVisualStyleBackColor = true;
            this.buttonRightColor.Click += new System.EventHandler(this.buttonRightColor_Click);
            // 
            // checkRightColor
            // 
            resources.ApplyResources(this.checkRightColor, "checkRightColor");
            this.checkRightColor.Name = "checkRightColor";
            this.checkRightColor.UseVisualStyleBackColor = true;
            // 
            // SlideGameControlNew
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "SlideGameControlNew";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupSpeedScoring.ResumeLayout(false);
            this.groupSpeedScoring.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSpeedScoringEvery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSpeedScoringDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoVote)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkRightColor;
        private System.Windows.Forms.Button buttonRightColor;
        private System.Windows.Forms.NumericUpDown numericNoVote;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupSpeedScoring;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericSpeedScoringDelay;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkSpeedScoring;
        private System.Windows.Forms.TextBox textSpeedScoringDecrease;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericSpeedScoringEvery;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkMultiChoice;
        private System.Windows.Forms.DataGridViewTextBoxColumn Answer;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Correct;
        private System.Windows.Forms.DataGridViewTextBoxColumn Points;        
    }
}
