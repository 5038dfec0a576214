/*
 * Provides a dialog for editing one slide's properties across seven tabs, driven by the slide code
 * the configured renderer reports. The constructor loads security data. Initialize then uses the
 * slide code to enable or disable the editing controls, shows at most one custom info control,
 * gates the message and preference tabs through secu, and loads each control's current values. OK
 * calls each control's OK to save only when Initialize saw a nonempty slide code, then hides the
 * form. Cancel hides it with a Cancel result and saves nothing.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using AuthoringMgr;
using Global;
using PriveDorGeneric;
using QuestionsMgr;

#endregion

namespace ShowSessionMgr
{
    /// <summary>
    /// Summary description for SlidePropertiesTab.
    /// </summary>
    public class SlidePropertiesTab : Form
    {
        private IContainer components;
        private TabControl tabs;
        private TabPage tabQuestionProp;
        private TabPage tabParameters;
        private Button buttonDebug;
        private Button buttonCancel;
        private Button buttonOk;
        private TabPage tabMessage;
        private ParamChoicesControl controlQuestion;
        private SlidePropertiesControl controlSlide;
        private MessageControl controlMessage;
        private TabPage tabControlPreferences;
        private PreferenceControl preferenceControl1;
        private TabPage tabPageAdvanced;
        private TabPage tabPageCustomInfo;
        private SlidePropertiesControlAdvanced controlSlideAdvanced;
        private ControlCustomInfoSeatSlide controlCustomInfoSeat;
        private ControlCustomInfoPrioDynSlide controlCustomInfoPrioDyn;
        private ControlCustomInfoM12Slide controlCustomInfoM12;
        private ControlCustomInfoAuctionSlide controlCustomInfoAuctionSlide1;
        private ControlCustomInfoHCBSlide controlCustomInfoHCBSlide1;
        private ControlCustomIndoS18Slide controlCustomIndoS18Slide1;
        private TabPage tabObjects;
        private SlideObjectControl controlObject;
        /// <summary>
        /// Set by Initialize. When false, OK returns DialogResult.OK without calling any control's
        /// OK, so no edits are saved.
        /// </summary>
        private bool SolteMexSlideFlag;

        /// <summary>
        /// Disposes the components container when present; base.Dispose then disposes the form and
        /// its child controls, including every tab's editing control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tab pages, each holding one Fill-docked control, except Custom Info, which
        /// stacks six Fill-docked controls in the same area and relies on Initialize to show only
        /// one. Layout is suspended on every container during setup and resumed at the end. Tabs
        /// appear in the order they are added to tabs.Controls, not in TabIndex order.
        /// </summary>
        private void InitializeComponent()
        {
            tabs = new System.Windows.Forms.TabControl();
            tabQuestionProp = new System.Windows.Forms.TabPage();
            controlQuestion = new QuestionsMgr.ParamChoicesControl();
            tabObjects = new System.Windows.Forms.TabPage();
            tabParameters = new System.Windows.Forms.TabPage();
            controlSlide = new AuthoringMgr.SlidePropertiesControl();
            tabPageAdvanced = new System.Windows.Forms.TabPage();
            controlSlideAdvanced = new AuthoringMgr.SlidePropertiesControlAdvanced();
            tabMessage = new System.Windows.Forms.TabPage();
            tabControlPreferences = new System.Windows.Forms.TabPage();
            tabPageCustomInfo = new System.Windows.Forms.TabPage();
            controlCustomIndoS18Slide1 = new AuthoringMgr.ControlCustomIndoS18Slide();
            controlCustomInfoHCBSlide1 = new AuthoringMgr.ControlCustomInfoHCBSlide();
            controlCustomInfoAuctionSlide1 = new AuthoringMgr.ControlCustomInfoAuctionSlide();
            controlCustomInfoSeat = new AuthoringMgr.ControlCustomInfoSeatSlide();
            controlCustomInfoPrioDyn = new AuthoringMgr.ControlCustomInfoPrioDynSlide();
            controlCustomInfoM12 = new AuthoringMgr.ControlCustomInfoM12Slide();
            buttonDebug = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            buttonOk = new System.Windows.Forms.Button();
            controlMessage = new ShowSessionMgr.MessageControl();
            preferenceControl1 = new ShowSessionMgr.PreferenceControl();
            controlObject = new AuthoringMgr.SlideObjectControl();
            tabs.SuspendLayout();
            tabQuestionProp.SuspendLayout();
            tabObjects.SuspendLayout();
            tabParameters.SuspendLayout();
            tabPageAdvanced.SuspendLayout();
            tabMessage.SuspendLayout();
            tabControlPreferences.SuspendLayout();
            tabPageCustomInfo.SuspendLayout();
            SuspendLayout();
            //
            // tabs
            //
            tabs.Controls.Add(this.tabQuestionProp);
            tabs.Controls.Add(this.tabObjects);
            tabs.Controls.Add(this.tabParameters);
            tabs.Controls.Add(this.tabPageAdvanced);
            tabs.Controls.Add(this.tabMessage);
            tabs.Controls.Add(this.tabControlPreferences);
            tabs.Controls.Add(this.tabPageCustomInfo);
            tabs.Location = new System.Drawing.Point(12, 12);
            tabs.Name = "tabs";
            tabs.SelectedIndex = 0;
            tabs.Size = new System.Drawing.Size(467, 458);
            tabs.TabIndex = 0;
            //
            // tabQuestionProp
            //
            tabQuestionProp.Controls.Add(this.controlQuestion);
            tabQuestionProp.Location = new System.Drawing.Point(4, 22);
            tabQuestionProp.Name = "tabQuestionProp";
            tabQuestionProp.Padding = new System.Windows.Forms.Padding(3);
            tabQuestionProp.Size = new System.Drawing.Size(459, 432);
            tabQuestionProp.TabIndex = 0;
            tabQuestionProp.Text = "Questions";
            tabQuestionProp.UseVisualStyleBackColor = true;
            //
            // controlQuestion
            //
            controlQuestion.Dock = System.Windows.Forms.DockStyle.Fill;
            controlQuestion.Location = new System.Drawing.Point(3, 3);
            controlQuestion.Name = "controlQuestion";
            controlQuestion.Size = new System.Drawing.Size(453, 426);
            controlQuestion.TabIndex = 0;
            //
            // tabObjects
            //
            tabObjects.Controls.Add(this.controlObject);
            tabObjects.Location = new System.Drawing.Point(4, 22);
            tabObjects.Name = "tabObjects";
            tabObjects.Size = new System.Drawing.Size(459, 432);
            tabObjects.TabIndex = 6;
            tabObjects.Text = "Add Objects";
            tabObjects.UseVisualStyleBackColor = true;
            //
            // tabParameters
            //
            tabParameters.Controls.Add(this.controlSlide);
            tabParameters.Location = new System.Drawing.Point(4, 22);
            tabParameters.Name = "tabParameters";
            tabParameters.Padding = new System.Windows.Forms.Padding(3);
            tabParameters.Size = new System.Drawing.Size(459, 432);
            tabParameters.TabIndex = 1;
            tabParameters.Text = "Parameters";
            tabParameters.UseVisualStyleBackColor = true;
            //
            // controlSlide
            //
            controlSlide.Dock = System.Windows.Forms.DockStyle.Fill;
            controlSlide.Location = new System.Drawing.Point(3, 3);
            controlSlide.Name = "controlSlide";
            controlSlide.Size = new System.Drawing.Size(453, 426);
            controlSlide.TabIndex = 0;
            controlSlide.Load += new System.EventHandler(this.controlSlide_Load);
            //
            // tabPageAdvanced
            //
            tabPageAdvanced.Controls.Add(this.controlSlideAdvanced);
            tabPageAdvanced.Location = new System.Drawing.Point(4, 22);
            tabPageAdvanced.Name = "tabPageAdvanced";
            tabPageAdvanced.Padding = new System.Windows.Forms.Padding(3);
            tabPageAdvanced.Size = new System.Drawing.Size(459, 432);
            tabPageAdvanced.TabIndex = 4;
            tabPageAdvanced.Text = "Advanced";
            tabPageAdvanced.UseVisualStyleBackColor = true;
            //
            // controlSlideAdvanced
            //
            controlSlideAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
            controlSlideAdvanced.Location = new System.Drawing.Point(3, 3);
            controlSlideAdvanced.Name = "controlSlideAdvanced";
            controlSlideAdvanced.Size = new System.Drawing.Size(453, 426);
            controlSlideAdvanced.TabIndex = 0;
            controlSlideAdvanced.Load += new System.EventHandler(this.controlSlideAdvanced_Load);
            //
            // tabMessage
            //
            tabMessage.Controls.Add(this.controlMessage);
            tabMessage.Location = new System.Drawing.Point(4, 22);
            tabMessage.Name = "tabMessage";
            tabMessage.Padding = new System.Windows.Forms.Padding(3);
            tabMessage.Size = new System.Drawing.Size(459, 432);
            tabMessage.TabIndex = 2;
            tabMessage.Text = "Messages";
            tabMessage.UseVisualStyleBackColor = true;
            //
            // tabControlPreferences
            //
            tabControlPreferences.Controls.Add(this.preferenceControl1);
            tabControlPreferences.Location = new System.Drawing.Point(4, 22);
            tabControlPreferences.Name = "tabControlPreferences";
            tabControlPreferences.Padding = new System.Windows.Forms.Padding(3);
            tabControlPreferences.Size = new System.Drawing.Size(459, 432);
            tabControlPreferences.TabIndex = 3;
            tabControlPreferences.Text = "Preferences";
            tabControlPreferences.UseVisualStyleBackColor = true;
            //
            // tabPageCustomInfo
            //
            tabPageCustomInfo.Controls.Add(this.controlCustomIndoS18Slide1);
            tabPageCustomInfo.Controls.Add(this.controlCustomInfoHCBSlide1);
            tabPageCustomInfo.Controls.Add(this.controlCustomInfoAuctionSlide1);
            tabPageCustomInfo.Controls.Add(this.controlCustomInfoSeat);
            tabPageCustomInfo.Controls.Add(this.controlCustomInfoPrioDyn);
            tabPageCustomInfo.Controls.Add(this.controlCustomInfoM12);
            tabPageCustomInfo.Location = new System.Drawing.Point(4, 22);
            tabPageCustomInfo.Name = "tabPageCustomInfo";
            tabPageCustomInfo.Padding = new System.Windows.Forms.Padding(3);
            tabPageCustomInfo.Size = new System.Drawing.Size(459, 432);
            tabPageCustomInfo.TabIndex = 5;
            tabPageCustomInfo.Text = "Custom Info";
            tabPageCustomInfo.UseVisualStyleBackColor = true;
            //
            // controlCustomIndoS18Slide1
            //
            controlCustomIndoS18Slide1.Dock = System.Windows.Forms.DockStyle.Fill;
            controlCustomIndoS18Slide1.Location = new System.Drawing.Point(3, 3);
            controlCustomIndoS18Slide1.Name = "controlCustomIndoS18Slide1";
            controlCustomIndoS18Slide1.Size = new System.Drawing.Size(453, 426);
            controlCustomIndoS18Slide1.TabIndex = 5;
            //
            // controlCustomInfoHCBSlide1
            //
            controlCustomInfoHCBSlide1.Dock = System.Windows.Forms.DockStyle.Fill;
            controlCustomInfoHCBSlide1.Location = new System.Drawing.Point(3, 3);
            controlCustomInfoHCBSlide1.Name = "controlCustomInfoHCBSlide1";
            controlCustomInfoHCBSlide1.Size = new System.Drawing.Size(453, 426);
            controlCustomInfoHCBSlide1.TabIndex = 4;
            //
            // controlCustomInfoAuctionSlide1
            //
            controlCustomInfoAuctionSlide1.Dock = System.Windows.Forms.DockStyle.Fill;
            controlCustomInfoAuctionSlide1.Location = new System.Drawing.Point(3, 3);
            controlCustomInfoAuctionSlide1.Name = "controlCustomInfoAuctionSlide1";
            controlCustomInfoAuctionSlide1.Size = new System.Drawing.Size(453, 426);
            controlCustomInfoAuctionSlide1.TabIndex = 3;
            //
            // controlCustomInfoSeat
            //
            controlCustomInfoSeat.Dock = System.Windows.Forms.DockStyle.Fill;
            controlCustomInfoSeat.Location = new System.Drawing.Point(3, 3);
            controlCustomInfoSeat.Name = "controlCustomInfoSeat";
            controlCustomInfoSeat.Size = new System.Drawing.Size(453, 426);
            controlCustomInfoSeat.TabIndex = 2;
            //
            // controlCustomInfoPrioDyn
            //
            controlCustomInfoPrioDyn.Dock = System.Windows.Forms.DockStyle.Fill;
            controlCustomInfoPrioDyn.Location = new System.Drawing.Point(3, 3);
            controlCustomInfoPrioDyn.Name = "controlCustomInfoPrioDyn";
            controlCustomInfoPrioDyn.Size = new System.Drawing.Size(453, 426);
            controlCustomInfoPrioDyn.TabIndex = 1;
            //
            // controlCustomInfoM12
            //
            controlCustomInfoM12.Dock = System.Windows.Forms.DockStyle.Fill;
            controlCustomInfoM12.Location = new System.Drawing.Point(3, 3);
            controlCustomInfoM12.Name = "controlCustomInfoM12";
            controlCustomInfoM12.Size = new System.Drawing.Size(453, 426);
            controlCustomInfoM12.TabIndex = 0;
            //
            // buttonDebug
            //
            buttonDebug.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            buttonDebug.Location = new System.Drawing.Point(404, 493);
            buttonDebug.Name = "buttonDebug";
            buttonDebug.Size = new System.Drawing.Size(75, 25);
            buttonDebug.TabIndex = 32;
            buttonDebug.Text = "Debug Info";
            buttonDebug.UseVisualStyleBackColor = true;
            buttonDebug.Click += new System.EventHandler(this.buttonDebug_Click);
            //
            // buttonCancel
            //
            buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            buttonCancel.Location = new System.Drawing.Point(249, 493);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(75, 25);
            buttonCancel.TabIndex = 31;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // buttonOk
            //
            buttonOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            buttonOk.Location = new System.Drawing.Point(138, 493);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new System.Drawing.Size(75, 25);
            buttonOk.TabIndex = 30;
            buttonOk.Text = "OK";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            //
            // controlMessage
            //
            controlMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            controlMessage.Location = new System.Drawing.Point(3, 3);
            controlMessage.Name = "controlMessage";
            controlMessage.Size = new System.Drawing.Size(453, 426);
            controlMessage.TabIndex = 0;
            //
            // preferenceControl1
            //
            preferenceControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            preferenceControl1.Location = new System.Drawing.Point(3, 3);
            preferenceControl1.Name = "preferenceControl1";
            preferenceControl1.Size = new System.Drawing.Size(453, 426);
            preferenceControl1.TabIndex = 0;
            //
            // controlObject
            //
            controlObject.Dock = System.Windows.Forms.DockStyle.Fill;
            controlObject.Location = new System.Drawing.Point(0, 0);
            controlObject.Name = "controlObject";
            controlObject.Size = new System.Drawing.Size(459, 432);
            controlObject.TabIndex = 0;
            //
            // SlidePropertiesTab
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(489, 530);
            ControlBox = false;
            Controls.Add(this.buttonDebug);
            Controls.Add(this.buttonCancel);
            Controls.Add(this.buttonOk);
            Controls.Add(this.tabs);
            Name = "SlidePropertiesTab";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Slide Properties";
            Load += new System.EventHandler(this.SlidePropertiesTab_Load);
            tabs.ResumeLayout(false);
            tabQuestionProp.ResumeLayout(false);
            tabObjects.ResumeLayout(false);
            tabParameters.ResumeLayout(false);
            tabPageAdvanced.ResumeLayout(false);
            tabMessage.ResumeLayout(false);
            tabControlPreferences.ResumeLayout(false);
            tabPageCustomInfo.ResumeLayout(false);
            ResumeLayout(false);
        }

        //inisiasi modul security
        OFSecurity secu = new OFSecurity();

        public SlidePropertiesTab()
        {
            // Must run first so that every control field exists before anything else touches it.
            InitializeComponent();

            // Security data is loaded here because Initialize checks secu for the message and
            // preference controls.
            secu.SetLevelPermission(SecurityData.GetLevelPermission());
            // The three setters pass secu the permission, information and data tables from
            // SecurityData, which isLevelAllowed and isTabPageAllowed consult later.
            secu.SetLevelInformation(SecurityData.GetLevelInformation());
            secu.SetSecurityData(SecurityData.GetData());
        }

        /// <summary>
        /// Call before showing the dialog. A null or empty renderer slide code leaves every editing
        /// control disabled but still initialised, so the tabs stay readable.
        /// </summary>
        public void Initialize(Question q, string[] categories, string[] voterCategories)
        {
            // The debug button is shown only in demo mode.
            if (Config.DemoMode)
                buttonDebug.Visible = true;
            else
                buttonDebug.Visible = false;

            // The cast throws InvalidCastException if the renderer does not implement
            // SolteMexRendererInterface. The code is read once here and drives every branch below.
            string solteMexSlideCode = ((Global.SolteMexRendererInterface) Config.getRenderer()).getSlideCode();

            // Keep custom Votewindow hidden by default
            controlCustomInfoM12.Visible = false;
            // All six custom info controls are hidden first, so calling Initialize again with a
            // different slide code cannot leave an earlier one showing.
            controlCustomInfoPrioDyn.Visible = false;
            controlCustomInfoSeat.Visible = false;
            controlCustomInfoAuctionSlide1.Visible = false;
            controlCustomInfoHCBSlide1.Visible = false;
            controlCustomIndoS18Slide1.Visible = false;


            // Check if it is SolteMex Question Slide
            if (solteMexSlideCode == null || solteMexSlideCode.Equals(""))
            {
                // With the flag false, buttonOk_Click skips every save call.
                SolteMexSlideFlag = false;

                // Disabling blocks user edits, but the Initialize calls at the end still fill
                // these controls.
                controlQuestion.Enabled = false;
                controlObject.Enabled = false;
                controlSlideAdvanced.Enabled = false;
                controlSlide.Enabled = false;

                controlMessage.Enabled = false;
                preferenceControl1.Enabled = false;
            }
            else
            {
                // Equals is case-sensitive, so only the exact code "Q" changes the question type,
                // and only when a question is supplied.
                if (solteMexSlideCode.Equals("Q") && q != null)
                {
                    // This runs before controlQuestion.Initialize below, so the question control
                    // is loaded with the SOLTEMEX_K type already set.
                    q.setQuestionType(QuestionType.getTypeObject(QuestionTypeEnum.SOLTEMEX_K));
                }

                // Every standard control is enabled here. The SMS-slide, security and
                // null-question checks below may switch some of them back off.
                controlQuestion.Enabled = true;
                controlObject.Enabled = true;
                controlSlide.Enabled = true;
                controlSlideAdvanced.Enabled = true;

                controlMessage.Enabled = true;
                preferenceControl1.Enabled = true;


                // Tells buttonOk_Click to save. The flag is set before the custom info and
                // security checks, so it stays true even if those disable controls.
                SolteMexSlideFlag = true;

                // At most one custom info control is made visible and initialised. A slide code
                // not listed here leaves all of them hidden.
                if (solteMexSlideCode.Equals("MultiPrioDyn") ||
                    solteMexSlideCode.Equals("MultiPrioHorBar"))
                {
                    // Two slide codes share this control. For example, "MultiPrioHorBar" shows and
                    // initialises controlCustomInfoPrioDyn exactly as "MultiPrioDyn" does.
                    controlCustomInfoPrioDyn.Visible = true;
                    controlCustomInfoPrioDyn.Initialize();
                }
                else if (solteMexSlideCode.Equals("Indiv250"))
                {
                    controlCustomInfoM12.Visible = true;
                    controlCustomInfoM12.Initialize();
                }
                else if (solteMexSlideCode.Equals("Seat1"))
                {
                    controlCustomInfoSeat.Visible = true;
                    controlCustomInfoSeat.Initialize();
                }
                else if (
                    solteMexSlideCode.Equals("AuctionCounter"))
                {
                    controlCustomInfoAuctionSlide1.Visible = true;
                    controlCustomInfoAuctionSlide1.Initialize();
                }
                else if (solteMexSlideCode.Equals("HCBAuctions"))
                {
                    controlCustomInfoHCBSlide1.Visible = true;
                    controlCustomInfoHCBSlide1.Initialize();
                }
                else if (solteMexSlideCode.Equals("Indiv150"))
                {
                    controlCustomIndoS18Slide1.Visible = true;
                    controlCustomIndoS18Slide1.Initialize();
                }

                //if it is SMS Slide, security considerations is a must
                if (solteMexSlideCode.Equals("SMSSlide1"))
                {
                    // This must follow the blanket enable above, which it overrides for this slide
                    // code.
                    controlQuestion.Enabled = false;
                }

                //check for security of message tab
                if (secu.isLevelAllowed(controlMessage.Name))
                {
                    // Calls secu with the tab page for this control. Enabling the control depends
                    // only on isLevelAllowed.
                    secu.isTabPageAllowed(controlMessage.Name, tabMessage);
                    // The control name is the key secu checks, so renaming controlMessage changes
                    // which permission applies.
                    controlMessage.Enabled = true;
                }
                else
                {
                    controlMessage.Enabled = false;
                }

                //check for security of preferences tab
                if (secu.isLevelAllowed(preferenceControl1.Name))
                {
                    // Same pattern as the message tab, keyed on the name of preferenceControl1.
                    secu.isTabPageAllowed(preferenceControl1.Name, tabControlPreferences);
                    preferenceControl1.Enabled = true;
                }
                else
                {
                    preferenceControl1.Enabled = false;
                }
            }

            // This runs after the slide-code branch, so a null question disables the question
            // control even on a voting slide.
            if (q == null)
                controlQuestion.Enabled = false;
            else
                controlQuestion.Initialize(q, categories);

            // These run even when the controls are disabled, so current values are still shown.
            controlSlide.Initialize();
            // controlObject and controlSlide take no arguments, so they get their data elsewhere,
            // not from this method's parameters.
            controlObject.Initialize();
            // voterCategories goes only to the advanced control. categories goes only to the
            // question control above.
            controlSlideAdvanced.Initialize(voterCategories);

            controlMessage.Initialize();
            preferenceControl1.Initialize();
        }

        /// <summary>
        /// OK saves the dialog's edits when the slide code was nonempty, then hides the form.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Set before saving, so the OK result holds whether or not anything is saved.
            DialogResult = DialogResult.OK;
            // The standard controls are saved first, then the one custom info control, in a fixed
            // order.
            if (SolteMexSlideFlag == true)
            {
                // Each OK is called whether or not its control was enabled, so a control disabled
                // by security or by a null question still gets its OK call.
                controlQuestion.OK();
                controlObject.OK();
                controlSlide.OK();
                controlSlideAdvanced.OK();
                controlMessage.OK();
                preferenceControl1.OK();

                // The custom control to save is chosen from the renderer's slide code, as in
                // Initialize, so the control saved here is the one that was shown.
                string rendererSlideVersion =
                    ((Global.SolteMexRendererInterface) Config.getRenderer()).getSlideCode();

                // This chain mirrors the one in Initialize. A new custom info control must be
                // added to both chains, or it will be shown but never saved, or saved without
                // being shown.
                if (rendererSlideVersion.Equals("MultiPrioDyn") ||
                    rendererSlideVersion.Equals("MultiPrioHorBar"))
                {
                    controlCustomInfoPrioDyn.OK();
                }
                else if (rendererSlideVersion.Equals("Indiv250"))
                {
                    controlCustomInfoM12.OK();
                }
                else if (rendererSlideVersion.Equals("Seat1"))
                {
                    controlCustomInfoSeat.OK();
                }
                else if (
                    rendererSlideVersion.Equals("AuctionCounter"))
                {
                    controlCustomInfoAuctionSlide1.OK();
                }
                else if (rendererSlideVersion.Equals("HCBAuctions"))
                {
                    controlCustomInfoHCBSlide1.OK();
                }
                else if (rendererSlideVersion.Equals("Indiv150"))
                {
                    controlCustomIndoS18Slide1.OK();
                }
            }
            // Hidden, not closed, so the caller decides when to dispose the form.
            this.Hide();
        }

        /// <summary>
        /// No control's OK runs, so edits in the tabs are not saved by this form; it is only
        /// hidden, so the caller still owns it.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Hide();
        }

        /// <summary>
        /// Available only when the button is visible, which Initialize allows only in demo mode.
        /// </summary>
        private void buttonDebug_Click(object sender, EventArgs e)
        {
            // Shows the renderer's page info in a modal child dialog.
            string debugText = ((Global.SolteMexRendererInterface) Config.getRenderer()).getPageInfo();
            var di = new DialogInfo(debugText);

            // Passing this as owner makes the info dialog modal over this form until it is closed.
            di.ShowDialog(this);
        }

        /// <summary>
        /// Attached to the form's Load event but empty, so all setup comes from the constructor and
        /// Initialize.
        /// </summary>
        private void SlidePropertiesTab_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Attached to controlSlideAdvanced.Load in InitializeComponent and does nothing.
        /// </summary>
        private void controlSlideAdvanced_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Attached to controlSlide.Load in InitializeComponent and does nothing.
        /// </summary>
        private void controlSlide_Load(object sender, EventArgs e)
        {
        }

        private void controlObject_Load(object sender, EventArgs e)
        {
        }
    }
}
