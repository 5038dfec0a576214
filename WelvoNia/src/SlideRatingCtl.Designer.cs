namespace WelvoNia
{
    partial class SlideRatingCtl
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ad indicare se gestite o meno le risorse da eliminare; 
        /// falso in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlideRatingCtl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboScaleMax = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboScaleMin = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numericDistribute = new System.Windows.Forms.NumericUpDown();
            this.checkDistribue = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericDistribute)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numericDistribute);
            this.groupBox1.Controls.Add(this.checkDistribue);
            this.groupBox1.Controls.Add(this.comboScaleMax);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.comboScaleMin);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // comboScaleMax
            // 
            this.comboScaleMax.FormattingEnabled = true;
            resources.ApplyResources(this.comboScaleMax, "comboScaleMax");
            this.comboScaleMax.Name = "comboScaleMax";
            this.comboScaleMax.SelectedIndexChanged += new System.EventHandler(this.comboScaleMax_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // comboScaleMin
            // 
            this.comboScaleMin.FormattingEnabled = true;
            resources.ApplyResources(this.comboScaleMin, "comboScaleMin");
            this.comboScaleMin.Name = "comboScaleMin";
            this.comboScaleMin.SelectedIndexChanged += new System.EventHandler(this.comboScaleMin_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numericDistribute
            // 
            resources.ApplyResources(this.numericDistribute, "numericDistribute");
            this.numericDistribute.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numericDistribute.Name = "numericDistribute";
            // 
            // checkDistribue
            // 
            resources.ApplyResources(this.checkDistribue, "checkDistribue");
            this.checkDistribue.Name = "checkDistribue";
            this.checkDistribue.UseVisualStyleBackColor = true;
            this.checkDistribue.CheckedChanged += new System.EventHandler(this.checkDistribue_CheckedChanged);
            // 
            // SlideRatingCtl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "SlideRatingCtl";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericDistribute)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboScaleMax;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboScaleMin;
        private System.Windows.Forms.NumericUpDown numericDistribute;
        private System.Windows.Forms.CheckBox checkDistribue;
    }
}
