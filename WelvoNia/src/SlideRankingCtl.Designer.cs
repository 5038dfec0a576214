namespace WelvoNia
{
    partial class SlideRankingCtl
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlideRankingCtl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkOver100 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericPrio10 = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.numericPrio9 = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.numericPrio8 = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.numericPrio7 = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.numericPrio6 = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.numericPrio5 = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.numericPrio4 = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numericPrio3 = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.numericPrio2 = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numericPrio1 = new System.Windows.Forms.NumericUpDown();
            this.comboItem = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkDistribute = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrio10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrio9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrio8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrio7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrio6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrio5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrio4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrio3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrio2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrio1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkDistribute);
            this.groupBox1.Controls.Add(this.checkOver100);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.numericPrio10);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.numericPrio9);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.numericPrio8);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.numericPrio7);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.numericPrio6);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.numericPrio5);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.numericPrio4);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.numericPrio3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.numericPrio2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.numericPrio1);
            this.groupBox1.Controls.Add(this.comboItem);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkOver100
            // 
            resources.ApplyResources(this.checkOver100, "checkOver100");
            this.checkOver100.Name = "checkOver100";
            this.checkOver100.UseVisualStyleBackColor = true;
            this.checkOver100.CheckedChanged += new System.EventHandler(this.checkOver100_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numericPrio10
            // 
            resources.ApplyResources(this.numericPrio10, "numericPrio10");
            this.numericPrio10.Name = "numericPrio10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // numericPrio9
            // 
            resources.ApplyResources(this.numericPrio9, "numericPrio9");
            this.numericPrio9.Name = "numericPrio9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // numericPrio8
            // 
            resources.ApplyResources(this.numericPrio8, "numericPrio8");
            this.numericPrio8.Name = "numericPrio8";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // numericPrio7
            // 
            resources.ApplyResources(this.numericPrio7, "numericPrio7");
            this.numericPrio7.Name = "numericPrio7";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // numericPrio6
            // 
            resources.ApplyResources(this.numericPrio6, "numericPrio6");
            this.numericPrio6.Name = "numericPrio6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // numericPrio5
            // 
            resources.ApplyResources(this.numericPrio5, "numericPrio5");
            this.numericPrio5.Name = "numericPrio5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // numericPrio4
            // 
            resources.ApplyResources(this.numericPrio4, "numericPrio4");
            this.numericPrio4.Name = "numericPrio4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // numericPrio3
            // 
            resources.ApplyResources(this.numericPrio3, "numericPrio3");
            this.numericPrio3.Name = "numericPrio3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numericPrio2
            // 
            resources.ApplyResources(this.numericPrio2, "numericPrio2");
            this.numericPrio2.Name = "numericPrio2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // numericPrio1
            // 
            resources.ApplyResources(this.numericPrio1, "numericPrio1");
            this.numericPrio1.Name = "numericPrio1";
            // 
            // comboItem
            // 
            this.comboItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboItem.FormattingEnabled = true;
            this.comboItem.Items.AddRange(new object[] {
            resources.GetString("comboItem.Items"),
            resources.GetString("comboItem.Items1"),
            resources.GetString("comboItem.Items2"),
            resources.GetString("comboItem.Items3"),
            resources.GetString("comboItem.Items4"),
            resources.GetString("comboItem.Items5"),
            resources.GetString("comboItem.Items6"),
            resources.GetString("comboItem.Items7"),
            resources.GetString("comboItem.Items8"),
            resources.GetString("comboItem.Items9")});
            resources.ApplyResources(this.comboItem, "comboItem");
            this.comboItem.Name = "comboItem";
            this.comboItem.SelectedIndexChanged += new System.EventHandler(this.comboItem_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // checkDistribute
            // 
            resources.ApplyResources(this.checkDistribute, "checkDistribute");
            this.checkDistribute.Name = "checkDistribute";
            this.checkDistribute.UseVisualStyleBackColor = true;
            // 
            // SlideRankingCtl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "SlideRankingCtl";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrio10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrio9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrio8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrio7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrio6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrio5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrio4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrio3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrio2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrio1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numericPrio9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numericPrio8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown numericPrio7;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown numericPrio6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numericPrio5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericPrio4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericPrio3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericPrio2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericPrio1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericPrio10;
        private System.Windows.Forms.CheckBox checkOver100;
        private System.Windows.Forms.CheckBox checkDistribute;
    }
}
