namespace WelvoNia
{
    partial class SlideProperties
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlideProperties));
            this.label1 = new System.Windows.Forms.Label();
            this.comboSlideType = new System.Windows.Forms.ComboBox();
            this.buttonApply = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.numericDecimal = new System.Windows.Forms.NumericUpDown();
            this.comboSoundVote = new System.Windows.Forms.ComboBox();
            this.checkVote = new System.Windows.Forms.CheckBox();
            this.buttonImport = new System.Windows.Forms.Button();
            this.checkRefreshTime = new System.Windows.Forms.CheckBox();
            this.numericRefreshTime = new System.Windows.Forms.NumericUpDown();
            this.buttonPrefs = new System.Windows.Forms.Button();
            this.textSlideName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.checkRevisable = new System.Windows.Forms.CheckBox();
            this.checkNonAuto = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkPercentage = new System.Windows.Forms.CheckBox();
            this.comboNonVote = new System.Windows.Forms.ComboBox();
            this.checkNonVote = new System.Windows.Forms.CheckBox();
            this.comboDemo = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonVotingRightsDefine = new System.Windows.Forms.Button();
            this.textVotingRights = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.slideComparisonCtl1 = new WelvoNia.SlideComparisonCtl();
            this.slideStandardCtl1 = new WelvoNia.SlideStandardCtl();
            this.slideTextingCtl1 = new WelvoNia.SlideTextingCtl();
            this.slideGameControl1 = new WelvoNia.SlideGameControl();
            this.slideDemoCtl1 = new WelvoNia.SlideDemoCtl();
            this.slideRankingCtl1 = new WelvoNia.SlideRankingCtl();
            this.slideRatingCtl1 = new WelvoNia.SlideRatingCtl();
            this.slideFreeAlphaNumericCtl1 = new WelvoNia.SlideFreeAlphaNumericCtl();
            this.slideTeamGame1 = new WelvoNia.SlideTeamGame();
            this.slideGameControlNew1 = new WelvoNia.SlideGameControlNew();
            this.slideYesNoAbsCtl1 = new WelvoNia.SlideYesNoAbsCtl();
            this.slideDelegateCtl1 = new WelvoNia.SlideDelegateCtl();
            this.slideBubble1 = new WelvoNia.SlideBubble();
            ((System.ComponentModel.ISupportInitialize)(this.numericDecimal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRefreshTime)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboSlideType
            // 
            this.comboSlideType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSlideType.FormattingEnabled = true;
            resources.ApplyResources(this.comboSlideType, "comboSlideType");
            this.comboSlideType.Name = "comboSlideType";
            this.comboSlideType.SelectedIndexChanged += new System.EventHandler(this.comboSlideType_SelectedIndexChanged);
            // 
            // buttonApply
            // 
            resources.ApplyResources(this.buttonApply, "buttonApply");
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numericDecimal
            // 
            resources.ApplyResources(this.numericDecimal, "numericDecimal");
            this.numericDecimal.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericDecimal.Name = "numericDecimal";
            // 
            // comboSoundVote
            // 
            this.comboSoundVote.FormattingEnabled = true;
            resources.ApplyResources(this.comboSoundVote, "comboSoundVote");
            this.comboSoundVote.Name = "comboSoundVote";
            // 
            // checkVote
            // 
            resources.ApplyResources(this.checkVote, "checkVote");
            this.checkVote.Name = "checkVote";
            this.checkVote.UseVisualStyleBackColor = true;
            // 
            // buttonImport
            // 
            resources.ApplyResources(this.buttonImport, "buttonImport");
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // checkRefreshTime
            // 
            resources.ApplyResources(this.checkRefreshTime, "checkRefreshTime");
            this.checkRefreshTime.Name = "checkRefreshTime";
            this.checkRefreshTime.UseVisualStyleBackColor = true;
            // 
            // numericRefreshTime
            // 
            resources.ApplyResources(this.numericRefreshTime, "numericRefreshTime");
            this.numericRefreshTime.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericRefreshTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericRefreshTime.Name = "numericRefreshTime";
            this.numericRefreshTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // buttonPrefs
            // 
            resources.ApplyResources(this.buttonPrefs, "buttonPrefs");
            this.buttonPrefs.Name = "buttonPrefs";
            this.buttonPrefs.UseVisualStyleBackColor = true;
            this.buttonPrefs.Click += new System.EventHandler(this.buttonPrefs_Click);
            // 
            // textSlideName
            // 
            resources.ApplyResources(this.textSlideName, "textSlideName");
            this.textSlideName.Name = "textSlideName";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // checkRevisable
            // 
            resources.ApplyResources(this.checkRevisable, "checkRevisable");
            this.checkRevisable.Checked = true;
            this.checkRevisable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkRevisable.Name = "checkRevisable";
            this.checkRevisable.UseVisualStyleBackColor = true;
            // 
            // checkNonAuto
            // 
            resources.ApplyResources(this.checkNonAuto, "checkNonAuto");
            this.checkNonAuto.Name = "checkNonAuto";
            this.checkNonAuto.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // checkPercentage
            // 
            resources.ApplyResources(this.checkPercentage, "checkPercentage");
            this.checkPercentage.Checked = true;
            this.checkPercentage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkPercentage.Name = "checkPercentage";
            this.checkPercentage.UseVisualStyleBackColor = true;
            // 
            // comboNonVote
            // 
            this.comboNonVote.FormattingEnabled = true;
            resources.ApplyResources(this.comboNonVote, "comboNonVote");
            this.comboNonVote.Name = "comboNonVote";
            // 
            // checkNonVote
            // 
            resources.ApplyResources(this.checkNonVote, "checkNonVote");
            this.checkNonVote.Name = "checkNonVote";
            this.checkNonVote.UseVisualStyleBackColor = true;
            // 
            // comboDemo
            // 
            this.comboDemo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDemo.FormattingEnabled = true;
            resources.ApplyResources(this.comboDemo, "comboDemo");
            this.comboDemo.Name = "comboDemo";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // buttonVotingRightsDefine
            // 
            resources.ApplyResources(this.buttonVotingRightsDefine, "buttonVotingRightsDefine");
            this.buttonVotingRightsDefine.Name = "buttonVotingRightsDefine";
            this.buttonVotingRightsDefine.UseVisualStyleBackColor = true;
            this.buttonVotingRightsDefine.Click += new System.EventHandler(this.buttonVotingRightsDefine_Click);
            // 
            // textVotingRights
            // 
            resources.ApplyResources(this.textVotingRights, "textVotingRights");
            this.textVotingRights.Name = "textVotingRights";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // slideComparisonCtl1
            // 
            resources.ApplyResources(this.slideComparisonCtl1, "slideComparisonCtl1");
            this.slideComparisonCtl1.Name = "slideComparisonCtl1";
            // 
            // slideStandardCtl1
            // 
            resources.ApplyResources(this.slideStandardCtl1, "slideStandardCtl1");
            this.slideStandardCtl1.Name = "slideStandardCtl1";
            // 
            // slideTextingCtl1
            // 
            resources.ApplyResources(this.slideTextingCtl1, "slideTextingCtl1");
            this.slideTextingCtl1.Name = "slideTextingCtl1";
            // 
            // slideGameControl1
            // 
            resources.ApplyResources(this.slideGameControl1, "slideGameControl1");
            this.slideGameControl1.Name = "slideGameControl1";
            // 
            // slideDemoCtl1
            // 
            resources.ApplyResources(this.slideDemoCtl1, "slideDemoCtl1");
            this.slideDemoCtl1.Name = "slideDemoCtl1";
            // 
            // slideRankingCtl1
            // 
            resources.ApplyResources(this.slideRankingCtl1, "slideRankingCtl1");
            this.slideRankingCtl1.Name = "slideRankingCtl1";
            // 
            // slideRatingCtl1
            // 
            resources.ApplyResources(this.slideRatingCtl1, "slideRatingCtl1");
            this.slideRatingCtl1.Name = "slideRatingCtl1";
            // 
            // slideFreeAlphaNumericCtl1
            // 
            resources.ApplyResources(this.slideFreeAlphaNumericCtl1, "slideFreeAlphaNumericCtl1");
            this.slideFreeAlphaNumericCtl1.Name = "slideFreeAlphaNumericCtl1";
            // 
            // slideTeamGame1
            // 
            resources.ApplyResources(this.slideTeamGame1, "slideTeamGame1");
            this.slideTeamGame1.Name = "slideTeamGame1";
            // 
            // slideGameControlNew1
            // 
            resources.ApplyResources(this.slideGameControlNew1, "slideGameControlNew1");
            this.slideGameControlNew1.Name = "slideGameControlNew1";
            // 
            // slideYesNoAbsCtl1
            // 
            resources.ApplyResources(this.slideYesNoAbsCtl1, "slideYesNoAbsCtl1");
            this.slideYesNoAbsCtl1.Name = "slideYesNoAbsCtl1";
            // 
            // slideDelegateCtl1
            // 
            resources.ApplyResources(this.slideDelegateCtl1, "slideDelegateCtl1");
            this.slideDelegateCtl1.Name = "slideDelegateCtl1";
            // 
            // slideBubble1
            // 
            resources.ApplyResources(this.slideBubble1, "slideBubble1");
            this.slideBubble1.Name = "slideBubble1";
            // 
            // SlideProperties
            // 
            this.AcceptButton = this.buttonApply;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.slideDelegateCtl1);
            this.Controls.Add(this.slideComparisonCtl1);
            this.Controls.Add(this.slideStandardCtl1);
            this.Controls.Add(this.slideTextingCtl1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonVotingRightsDefine);
            this.Controls.Add(this.textVotingRights);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.comboNonVote);
            this.Controls.Add(this.checkNonVote);
            this.Controls.Add(this.comboDemo);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.numericDecimal);
            this.Controls.Add(this.numericRefreshTime);
            this.Controls.Add(this.checkPercentage);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.checkNonAuto);
            this.Controls.Add(this.checkRevisable);
            this.Controls.Add(this.textSlideName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonPrefs);
            this.Controls.Add(this.checkRefreshTime);
            this.Controls.Add(this.comboSoundVote);
            this.Controls.Add(this.checkVote);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.slideGameControl1);
            this.Controls.Add(this.slideDemoCtl1);
            this.Controls.Add(this.slideRankingCtl1);
            this.Controls.Add(this.comboSlideType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.slideRatingCtl1);
            this.Controls.Add(this.slideFreeAlphaNumericCtl1);
            this.Controls.Add(this.slideTeamGame1);
            this.Controls.Add(this.slideGameControlNew1);
            this.Controls.Add(this.slideYesNoAbsCtl1);
            this.Controls.Add(this.slideBubble1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SlideProperties";
            this.Load += new System.EventHandler(this.SlideProperties_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericDecimal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRefreshTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboSlideType;
        private SlideRankingCtl slideRankingCtl1;
        private SlideDemoCtl slideDemoCtl1;
        private SlideGameControl slideGameControl1;
        private SlideStandardCtl slideStandardCtl1;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericDecimal;
        private System.Windows.Forms.ComboBox comboSoundVote;
        private System.Windows.Forms.CheckBox checkVote;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.CheckBox checkRefreshTime;
        private System.Windows.Forms.NumericUpDown numericRefreshTime;
        private System.Windows.Forms.Button buttonPrefs;
        private System.Windows.Forms.TextBox textSlideName;
        private System.Windows.Forms.Label label3;
        private SlideRatingCtl slideRatingCtl1;
        private System.Windows.Forms.CheckBox checkRevisable;
        private System.Windows.Forms.CheckBox checkNonAuto;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkPercentage;
        private System.Windows.Forms.ComboBox comboNonVote;
        private System.Windows.Forms.CheckBox checkNonVote;
        private System.Windows.Forms.ComboBox comboDemo;
        private System.Windows.Forms.Label label6;
        private SlideFreeAlphaNumericCtl slideFreeAlphaNumericCtl1;
        private System.Windows.Forms.Button buttonVotingRightsDefine;
        private System.Windows.Forms.TextBox textVotingRights;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button buttonCancel;
        private SlideTeamGame slideTeamGame1;
        private SlideGameControlNew slideGameControlNew1;
        private SlideTextingCtl slideTextingCtl1;
        private SlideYesNoAbsCtl slideYesNoAbsCtl1;
        private SlideComparisonCtl slideComparisonCtl1;
        private SlideDelegateCtl slideDelegateCtl1;
        private SlideBubble slideBubble1;
    }
}
