/*
 * Loads a team-game slide's settings from the renderer returned by Config.getRenderer() into the
 * controls in Initialize, lets the user edit them, and writes them back in OK. The settings are
 * which answers count as right, an optional highlight colour packed into one integer, a
 * demographic name picked from a combo, a point value or an answer-quote marker, and one of three
 * game options. Initialize must run before OK, because OK reads only the answer boxes Initialize
 * enabled and the combo Initialize filled. Remove resets only the colour property, and two event
 * handlers keep the colour button and the point spinner in step with the user's choices.
 */
using JaldaDex;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WelvoNia
{
    /// <summary>
    /// Settings panel for a team-game slide. Initialize copies the renderer's stored properties
    /// into the controls, and OK writes them back.
    /// </summary>
    public class SlideTeamGame : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkRightColor;
        private System.Windows.Forms.CheckBox checkAns6;
        private System.Windows.Forms.CheckBox checkAns7;
        private System.Windows.Forms.CheckBox checkAns8;
        private System.Windows.Forms.CheckBox checkAns9;
        private System.Windows.Forms.CheckBox checkAns10;
        private System.Windows.Forms.CheckBox checkAns5;
        private System.Windows.Forms.CheckBox checkAns4;
        private System.Windows.Forms.CheckBox checkAns3;
        private System.Windows.Forms.CheckBox checkAns2;
        private System.Windows.Forms.CheckBox checkAns1;
        private System.Windows.Forms.Button buttonRightColor;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown numericPoints;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboDemo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RadioButton radioTeamGameOption3;
        private System.Windows.Forms.RadioButton radioTeamGameOption2;
        private System.Windows.Forms.RadioButton radioTeamGameOption1;
        private System.Windows.Forms.CheckBox checkUseAnswerquote;

        public SlideTeamGame()
        {
            // This builds every child control and sets its Name. Initialize and OK find the answer
            // boxes by those names, so it must run first.
            InitializeComponent();
        }


       

        /// <summary>
        /// demoList supplies extra choices that are added after the renderer's own demographics.
        /// getRights() must hold at least getAnswerNumber() entries, and that number must be at
        /// most 10, since there is one checkAns box per answer.
        /// </summary>
        public void Initialize(string[] demoList )
        {
            bool[] rights = Config.getRenderer().getRights();
            
            int numberAnswer = Config.getRenderer().getAnswerNumber();
            
            for (int i = 0; i < numberAnswer; i++)
            {
                // The lookup goes by the Name set in InitializeComponent, so i=0 maps to checkAns1
                // and i=9 to checkAns10. Renaming a box in the designer breaks this lookup and the
                // matching one in OK.
                CheckBox c = (CheckBox)groupBox2.Controls["checkAns" + (i + 1)];
                c.Checked = rights[i];
                c.Enabled = true;
            }
            // Boxes past the answer count are cleared and disabled so that no leftover tick is
            // read back.
            for (int i = numberAnswer; i < 10; i++)
            {
                CheckBox c = (CheckBox)groupBox2.Controls["checkAns" + (i + 1)];
                c.Checked = false;
                c.Enabled = false;
            }

            // -1 means no highlight colour. An unparsable stored value also falls back to -1.
            int clr = -1;
            string scolor = Config.getRenderer().getProperty(RendererProperty.RightAnswerColor);
            if (!string.IsNullOrEmpty(scolor))
            {
                try
                {
                    // Any negative stored number, including the -1 that OK and Remove write, also
                    // ends up as no colour, because of the check below.
                    clr = Convert.ToInt32(scolor);
                }
                catch (Exception )
                {

                }
            }
            if (clr >=0 )
            {
               checkRightColor.Checked=true;
                // The colour is stored as R + G*256 + B*65536. For example, R=10, G=20, B=30 packs
                // to 1971210, and 1971210%65536%256=10, (1971210/256)%256=20, 1971210/65536=30.
                Color c = Color.FromArgb(255, clr%65536 %256, (clr / 256) %256,clr/65536);
                buttonRightColor.BackColor = c;
            }
            else
            {
               // The button keeps whatever colour it had. OK ignores that colour while the box is
               // unticked.
               checkRightColor.Checked=false;
            }
         
            // Clearing first lets Initialize run again without stacking the same entries twice.
            comboDemo.Items.Clear();
            
            // The blank first entry lets the user pick no demographic, which OK stores as "".
            comboDemo.Items.Add("");
            string[] questionLists = Config.getRenderer().getDemographies();
            for (int i = 0; i < questionLists.Length; i++)
            {
                comboDemo.Items.Add(questionLists[i]);
            }
            // Names already in the list, including the renderer's, are not added twice.
            for (int i = 0; i < demoList.Length; i++)
            {
                if (comboDemo.Items.Contains(demoList[i]) == false)
                {
                    comboDemo.Items.Add(demoList[i]);
                }
            }
            string currentDemo= Config.getRenderer().getProperty(RendererProperty.TeamGame);
            if (!string.IsNullOrEmpty(currentDemo))
            {
                // When the stored name is empty, nothing is selected, and OK then writes "", just
                // as it does for the blank entry.
                comboDemo.SelectedItem = currentDemo;
            }
            string st_points= Config.getRenderer().getProperty(RendererProperty.TeamGamePoint);
            if (!string.IsNullOrEmpty(st_points ))
            {
                // Decimal.MaxValue marks "use answer quote" instead of a fixed point count.
                // Parsing here and ToString in OK both use the current culture. numericPoints
                // accepts only -1000000 to 1000000.
                Decimal points = Convert.ToDecimal(st_points);
                if (points == Decimal.MaxValue)
                {
                    checkUseAnswerquote.Checked = true;
                    numericPoints.Enabled = false;
                }
                else
                {
                    checkUseAnswerquote.Checked = false;
                    numericPoints.Enabled = true; 
                    numericPoints.Value = points;
                }
            }

            // An unrecognised option leaves the radio buttons as they are. The designer checks
            // option 1 by default.
            if (Config.getRenderer().getProperty(RendererProperty.TeamGameOption).Equals(RendererTeamGameOption.OPTION1.ToString()))
            {
                radioTeamGameOption1.Checked = true;
            }
            else if (Config.getRenderer().getProperty(RendererProperty.TeamGameOption).Equals(RendererTeamGameOption.OPTION2.ToString()))
            {
                radioTeamGameOption2.Checked = true;
            }
            else if (Config.getRenderer().getProperty(RendererProperty.TeamGameOption).Equals(RendererTeamGameOption.OPTION3.ToString()))
            {
                radioTeamGameOption3.Checked = true;
            }
        }
        /// <summary>
        /// Exceptions are traced and give false, but settings written before the failing step stay
        /// written.
        /// </summary>
        public bool OK()
        {
            try {

                int numberAnswer = Config.getRenderer().getAnswerNumber();
                // Only the boxes Initialize enabled are read.
                bool[] rights = new bool[numberAnswer];
                for (int i = 0; i < numberAnswer; i++)
                {
                    CheckBox c = (CheckBox)groupBox2.Controls["checkAns" + (i + 1)];
                    rights[i] = c.Checked;
                }
                // The rights are passed to updateSlide rather than setProperty, and they are
                // written before any property below.
                Config.getRenderer().updateSlide(null, int.MinValue, null, rights, null, false);

                if (checkRightColor.Checked)
                {
                    Color c = buttonRightColor.BackColor;
                    // This is the same packing Initialize decodes. Alpha is dropped, and
                    // Initialize restores it as 255.
                    int value = (int)c.R + (int)c.G * 256 + (int)c.B * 256 * 256;
                    Config.getRenderer().setProperty(RendererProperty.RightAnswerColor, Convert.ToString(value));
                }
                else
                {
                    // When the checkbox is disabled, the stored colour is left unchanged.
                    if (checkRightColor.Enabled)
                    {
                        Config.getRenderer().setProperty(RendererProperty.RightAnswerColor, Convert.ToString(-1));
                    }
                }
                // SelectedItem is null when nothing was picked. The blank first entry gives ""
                // through the cast instead, so both cases store the same value.
                if (comboDemo.SelectedItem != null)
                {
                    Config.getRenderer().setProperty(RendererProperty.TeamGame, (string)comboDemo.SelectedItem);
                }
                else
                {
                    Config.getRenderer().setProperty(RendererProperty.TeamGame, "");
                }

                Decimal points = numericPoints.Value;
                if (checkUseAnswerquote.Checked)
                {
                    // The spinner's own value is discarded while the answer-quote marker is in
                    // use.
                    points = Decimal.MaxValue;
                }
                // Decimal.MaxValue is written as 79228162514264337593543950335, and Initialize's
                // Convert.ToDecimal parses that back to exactly Decimal.MaxValue, so the marker
                // round-trips.
                Config.getRenderer().setProperty(RendererProperty.TeamGamePoint, points.ToString());

                // The three radio buttons share groupBox3, so at most one is checked. If none is
                // checked, the stored option is left unchanged.
                if (radioTeamGameOption1.Checked)
                {
                    Config.getRenderer().setProperty(RendererProperty.TeamGameOption, RendererTeamGameOption.OPTION1.ToString());
                }
                else if (radioTeamGameOption2.Checked)
                {
                    Config.getRenderer().setProperty(RendererProperty.TeamGameOption, RendererTeamGameOption.OPTION2.ToString());
                }
                else if (radioTeamGameOption3.Checked)
                {
                    Config.getRenderer().setProperty(RendererProperty.TeamGameOption, RendererTeamGameOption.OPTION3.ToString());
                }

                return true;
            }

            catch (Exception e)
            {
                // Only the stack trace is traced, not the exception message.
                System.Diagnostics.Trace.WriteLine("Team Game Ok error " + e.StackTrace);
           
            }
            // This is reached only after an exception has been caught.
            return false;
        }
        /// <summary>
        /// Only the highlight colour is reset to -1. The other team-game properties stay stored.
        /// </summary>
        public bool Remove()
        {
            
            // This writes the same -1 that Initialize reads as an unticked colour box and OK
            // writes when the box is unticked.
            Config.getRenderer().setProperty(RendererProperty.RightAnswerColor, Convert.ToString(-1));
            return true;
           
        }

        private void buttonRightColor_Click(object sender, EventArgs e)
        {
            ColorDialog r = new ColorDialog ();
            r.AnyColor =false ;
            // Solid colours only, so the shown colour is exactly what OK packs. Cancel keeps the
            // current colour.
            r.SolidColorOnly=true ;
            // The dialog opens on the button's current colour, so confirming it without a change
            // keeps that colour.
            r.Color = buttonRightColor.BackColor;
            DialogResult d=r.ShowDialog();
            if (d == DialogResult.OK)
            {
              buttonRightColor.BackColor = r.Color;
            }
        }

        /// <summary>
        /// Keeps the spinner disabled while the answer-quote marker applies. Initialize sets the
        /// same state directly.
        /// </summary>
        private void checkUseAnswerquote_CheckedChanged(object sender, EventArgs e)
        {
            numericPoints.Enabled = ! checkUseAnswerquote.Checked;
        }

        /// <summary>
        /// The components container is disposed only on an explicit dispose. The base call disposes
        /// the child controls added in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts, sizes and positions come from the resource file through ApplyResources.
        /// numericPoints gets its -1000000 minimum from the sign flag in the last int of the
        /// decimal bits. The Name of each control must stay equal to its field name, because the
        /// answer-box lookups build names such as "checkAns3".
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlideTeamGame));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkUseAnswerquote = new System.Windows.Forms.CheckBox();
            this.radioTeamGameOption3 = new System.Windows.Forms.RadioButton();
            this.radioTeamGameOption2 = new System.Windows.Forms.RadioButton();
            this.radioTeamGameOption1 = new System.Windows.Forms.RadioButton();
            this.numericPoints = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.comboDemo = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonRightColor = new System.Windows.Forms.Button();
            this.checkAns6 = new System.Windows.Forms.CheckBox();
            this.checkRightColor = new System.Windows.Forms.CheckBox();
            this.checkAns7 = new System.Windows.Forms.CheckBox();
            this.checkAns1 = new System.Windows.Forms.CheckBox();
            this.checkAns8 = new System.Windows.Forms.CheckBox();
            this.checkAns2 = new System.Windows.Forms.CheckBox();
            this.checkAns9 = new System.Windows.Forms.CheckBox();
            this.checkAns3 = new System.Windows.Forms.CheckBox();
            this.checkAns10 = new System.Windows.Forms.CheckBox();
            this.checkAns4 = new System.Windows.Forms.CheckBox();
            this.checkAns5 = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPoints)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkUseAnswerquote);
            this.groupBox3.Controls.Add(this.radioTeamGameOption3);
            this.groupBox3.Controls.Add(this.radioTeamGameOption2);
            this.groupBox3.Controls.Add(this.radioTeamGameOption1);
            this.groupBox3.Controls.Add(this.numericPoints);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.comboDemo);
            this.groupBox3.Controls.Add(this.label6);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // checkUseAnswerquote
            // 
            resources.ApplyResources(this.checkUseAnswerquote, "checkUseAnswerquote");
            this.checkUseAnswerquote.Name = "checkUseAnswerquote";
            this.checkUseAnswerquote.UseVisualStyleBackColor = true;
            this.checkUseAnswerquote.CheckedChanged += new System.EventHandler(this.checkUseAnswerquote_CheckedChanged);
            // 
            // radioTeamGameOption3
            // 
            resources.ApplyResources(this.radioTeamGameOption3, "radioTeamGameOption3");
            this.radioTeamGameOption3.Name = "radioTeamGameOption3";
            this.radioTeamGameOption3.UseVisualStyleBackColor = true;
            // 
            // radioTeamGameOption2
            // 
            resources.ApplyResources(this.radioTeamGameOption2, "radioTeamGameOption2");
            this.radioTeamGameOption2.Name = "radioTeamGameOption2";
            this.radioTeamGameOption2.UseVisualStyleBackColor = true;
            // 
            // radioTeamGameOption1
            // 
            resources.ApplyResources(this.radioTeamGameOption1, "radioTeamGameOption1");
            this.radioTeamGameOption1.Checked = true;
            this.radioTeamGameOption1.Name = "radioTeamGameOption1";
            this.radioTeamGameOption1.TabStop = true;
            this.radioTeamGameOption1.UseVisualStyleBackColor = true;
            // 
            // numericPoints
            // 
            resources.ApplyResources(this.numericPoints, "numericPoints");
            this.numericPoints.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericPoints.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numericPoints.Name = "numericPoints";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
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
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonRightColor);
            this.groupBox2.Controls.Add(this.checkAns6);
            this.groupBox2.Controls.Add(this.checkRightColor);
            this.groupBox2.Controls.Add(this.checkAns7);
            this.groupBox2.Controls.Add(this.checkAns1);
            this.groupBox2.Controls.Add(this.checkAns8);
            this.groupBox2.Controls.Add(this.checkAns2);
            this.groupBox2.Controls.Add(this.checkAns9);
            this.groupBox2.Controls.Add(this.checkAns3);
            this.groupBox2.Controls.Add(this.checkAns10);
            this.groupBox2.Controls.Add(this.checkAns4);
            this.groupBox2.Controls.Add(this.checkAns5);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // buttonRightColor
            // 
            resources.ApplyResources(this.buttonRightColor, "buttonRightColor");
            this.buttonRightColor.Name = "buttonRightColor";
            this.buttonRightColor.UseVisualStyleBackColor = true;
            this.buttonRightColor.Click += new System.EventHandler(this.buttonRightColor_Click);
            // 
            // checkAns6
            // 
            resources.ApplyResources(this.checkAns6, "checkAns6");
            this.checkAns6.Name = "checkAns6";
            this.checkAns6.UseVisualStyleBackColor = true;
            // 
            // checkRightColor
            // 
            resources.ApplyResources(this.checkRightColor, "checkRightColor");
            this.checkRightColor.Name = "checkRightColor";
            this.checkRightColor.UseVisualStyleBackColor = true;
            // 
            // checkAns7
            // 
            resources.ApplyResources(this.checkAns7, "checkAns7");
            this.checkAns7.Name = "checkAns7";
            this.checkAns7.UseVisualStyleBackColor = true;
            // 
            // checkAns1
            // 
            resources.ApplyResources(this.checkAns1, "checkAns1");
            this.checkAns1.Name = "checkAns1";
            this.checkAns1.UseVisualStyleBackColor = true;
            // 
            // checkAns8
            // 
            resources.ApplyResources(this.checkAns8, "checkAns8");
            this.checkAns8.Name = "checkAns8";
            this.checkAns8.UseVisualStyleBackColor = true;
            // 
            // checkAns2
            // 
            resources.ApplyResources(this.checkAns2, "checkAns2");
            this.checkAns2.Name = "checkAns2";
            this.checkAns2.UseVisualStyleBackColor = true;
            // 
            // checkAns9
            // 
            resources.ApplyResources(this.checkAns9, "checkAns9");
            this.checkAns9.Name = "checkAns9";
            this.checkAns9.UseVisualStyleBackColor = true;
            // 
            // checkAns3
            // 
            resources.ApplyResources(this.checkAns3, "checkAns3");
            this.checkAns3.Name = "checkAns3";
            this.checkAns3.UseVisualStyleBackColor = true;
            // 
            // checkAns10
            // 
            resources.ApplyResources(this.checkAns10, "checkAns10");
            this.checkAns10.Name = "checkAns10";
            this.checkAns10.UseVisualStyleBackColor = true;
            // 
            // checkAns4
            // 
            resources.ApplyResources(this.checkAns4, "checkAns4");
            this.checkAns4.Name = "checkAns4";
            this.checkAns4.UseVisualStyleBackColor = true;
            // 
            // checkAns5
            // 
            resources.ApplyResources(this.checkAns5, "checkAns5");
            this.checkAns5.Name = "checkAns5";
            this.checkAns5.UseVisualStyleBackColor = true;
            // 
            // SlideTeamGame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "SlideTeamGame";
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPoints)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
