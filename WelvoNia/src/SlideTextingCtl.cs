/*
 * Reads a free-text slide's moderation, anonymity and category settings from Config.getRenderer()
 * in Initialize, lets the user edit them, and writes them back in OK. While the user edits, the
 * categories live only in comboCategories. The add and remove buttons change that list, and OK
 * serialises it to a JSON string array with Newtonsoft.Json. checkAnonymous sits inside
 * groupModerated, which checkModerated's handler enables and disables. Remove leaves every stored
 * property as it is.
 */
using JaldaDex;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace WelvoNia
{
    /// <summary>
    /// Settings panel for a free-text slide: moderation, anonymity, and categories stored as a JSON
    /// array of strings.
    /// </summary>
    public  class SlideTextingCtl : UserControl 
    {
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.GroupBox groupModerated;
      private System.Windows.Forms.CheckBox checkAnonymous;
      private System.Windows.Forms.CheckBox checkModerated;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Button buttonAddCategory;
      private System.Windows.Forms.ComboBox comboCategories;
      private System.Windows.Forms.Button buttonRemoveCategory;
      
      public SlideTextingCtl()
        {


            // This wires checkModerated_CheckedChanged, so the Checked changes made later in
            // Initialize reach that handler.
            InitializeComponent();
        }



      public void Initialize()
        {
            // Everything is reset first so that a NO in the properties leaves the box unticked.
            // Ticking checkModerated below raises CheckedChanged, which re-enables groupModerated.
            groupModerated.Enabled = false;
                 // If the box was already unticked, setting it to false raises no event. That is
                 // why groupModerated is disabled directly above.
                 checkModerated.Checked = false;
                checkAnonymous.Checked = false;
            // Any stored value other than the YES name, including NO, leaves both boxes unticked.
            if (Config.getRenderer().getProperty(RendererProperty.TextingModerated).Equals(RendererValue.YES.ToString()))
            {
                checkModerated.Checked = true;
                // Anonymity is read only when moderation is on.
                if (Config.getRenderer().getProperty(RendererProperty.TextingAnonymous).Equals(RendererValue.YES.ToString()))
                {
                    checkAnonymous.Checked = true;
                }

            }
            string catJson = Config.getRenderer().getProperty(RendererProperty.TextingCategories);
            // The raw JSON goes to the trace listeners before parsing, so a malformed value can be
            // seen there.
            Trace.WriteLine("catJson " + catJson);

            // A blank property means no categories. Otherwise it must be a JSON string array, e.g.
            // ["Questions","Comments"]. Items already in the combo are kept.
            if (!string.IsNullOrWhiteSpace(catJson))
            {
              // Deserialising into string[] keeps the stored order, so the combo lists the
              // categories in the same order OK wrote them.
              string[] tabCat= Newtonsoft.Json.JsonConvert.DeserializeObject<string[]>(catJson);
              foreach (string s in tabCat)
              {
                  Trace.WriteLine("add cat  " + s);
                  comboCategories.Items.Add(s);
              }
              
            }
        }

      public bool OK()
      {
          // Anonymity is stored as NO whenever moderation is off, so anonymous is never YES
          // without moderated YES.
          if (checkModerated.Checked)
          {
              Config.getRenderer().setProperty(RendererProperty.TextingModerated, RendererValue.YES.ToString());
              if (checkAnonymous.Checked)
              {
                  Config.getRenderer().setProperty(RendererProperty.TextingAnonymous, RendererValue.YES.ToString());
              }
              else
              {
                  Config.getRenderer().setProperty(RendererProperty.TextingAnonymous, RendererValue.NO.ToString());
              }
          }
          else
          {
              Config.getRenderer().setProperty(RendererProperty.TextingModerated, RendererValue.NO.ToString());
              Config.getRenderer().setProperty(RendererProperty.TextingAnonymous, RendererValue.NO.ToString());

          }
          // Combo order is kept. An empty list serialises to "[]", which Initialize reads back as
          // no categories.
          string[] tab = new string[comboCategories.Items.Count];
          for (int i = 0; i < comboCategories.Items.Count; i++)
          {
              // Items are read by index, so the combo's current order becomes the order of the
              // JSON array.
              tab[i] = (string)comboCategories.Items[i];
          }
          // The serialiser escapes quotes and backslashes, for example Say "Hi" becomes "Say
          // \"Hi\"", and Initialize's deserialiser undoes that, so category text round-trips.
          string catJson = Newtonsoft.Json.JsonConvert.SerializeObject(tab);
          Trace.WriteLine("catJson " + catJson);
          Config.getRenderer().setProperty(RendererProperty.TextingCategories,catJson);
          // The property is read back only to trace what the renderer now holds.
          Trace.WriteLine("catJson after : " + Config.getRenderer().getProperty(RendererProperty.TextingCategories));


          return true;
      }

      /// <summary>
      /// Nothing to undo; the stored texting properties are kept.
      /// </summary>
      public bool Remove()
      {
          return true;
      }

      private void checkModerated_CheckedChanged(object sender, EventArgs e)
      {
          // Unticking only disables checkAnonymous and keeps its tick, but OK still stores
          // anonymity as NO in that case.
          groupModerated.Enabled = checkModerated.Checked;
      }

      private void buttonAddCategory_Click(object sender, EventArgs e)
      {
          // Duplicates are not checked. A new category is stored only when OK runs.
          ShowSessionMgr.TextingAddCategory a = new ShowSessionMgr.TextingAddCategory ();
          if (a.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          {
              // A cancelled dialog adds nothing.
              comboCategories.Items.Add(a.Category);
          }
      }

      private void buttonRemoveCategory_Click(object sender, EventArgs e)
      {
          // With nothing selected, nothing is removed. Items.Remove drops the first equal entry.
          if (comboCategories.SelectedItem !=null )
          {
              comboCategories.Items.Remove(comboCategories.SelectedItem );
          }
      }

      /// <summary>
      /// The components container is disposed only on an explicit dispose. The base call disposes
      /// the child controls.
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
      /// Texts and layout come from the resource file. groupModerated holds only checkAnonymous, so
      /// enabling that group affects just that one box.
      /// </summary>
      private void InitializeComponent()
      {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlideTextingCtl));
          this.groupBox1 = new System.Windows.Forms.GroupBox();
          this.label3 = new System.Windows.Forms.Label();
          this.groupModerated = new System.Windows.Forms.GroupBox();
          this.checkAnonymous = new System.Windows.Forms.CheckBox();
          this.buttonAddCategory = new System.Windows.Forms.Button();
          this.checkModerated = new System.Windows.Forms.CheckBox();
          this.comboCategories = new System.Windows.Forms.ComboBox();
          this.buttonRemoveCategory = new System.Windows.Forms.Button();
          this.groupBox1.SuspendLayout();
          this.groupModerated.SuspendLayout();
          this.SuspendLayout();
          // 
          // groupBox1
          // 
          this.groupBox1.Controls.Add(this.buttonRemoveCategory);
          this.groupBox1.Controls.Add(this.label3);
          this.groupBox1.Controls.Add(this.groupModerated);
          this.groupBox1.Controls.Add(this.buttonAddCategory);
          this.groupBox1.Controls.Add(this.checkModerated);
          this.groupBox1.Controls.Add(this.comboCategories);
          resources.ApplyResources(this.groupBox1, "groupBox1");
          this.groupBox1.Name = "groupBox1";
          this.groupBox1.TabStop = false;
          // 
          // label3
          // 
          resources.ApplyResources(this.label3, "label3");
          this.label3.Name = "label3";
          // 
          // groupModerated
          // 
          this.groupModerated.Controls.Add(this.checkAnonymous);
          resources.ApplyResources(this.groupModerated, "groupModerated");
          this.groupModerated.Name = "groupModerated";
          this.groupModerated.TabStop = false;
          // 
          // checkAnonymous
          // 
          resources.ApplyResources(this.checkAnonymous, "checkAnonymous");
          this.checkAnonymous.Name = "checkAnonymous";
          this.checkAnonymous.UseVisualStyleBackColor = true;
          // 
          // buttonAddCategory
          // 
          resources.ApplyResources(this.buttonAddCategory, "buttonAddCategory");
          this.buttonAddCategory.Name = "buttonAddCategory";
          this.buttonAddCategory.UseVisualStyleBackColor = true;
          this.buttonAddCategory.Click += new System.EventHandler(this.buttonAddCategory_Click);
          // 
          // checkModerated
          // 
          resources.ApplyResources(this.checkModerated, "checkModerated");
          this.checkModerated.Name = "checkModerated";
          this.checkModerated.UseVisualStyleBackColor = true;
          this.checkModerated.CheckedChanged += new System.EventHandler(this.checkModerated_CheckedChanged);
          // 
          // comboCategories
          // 
          this.comboCategories.FormattingEnabled = true;
          resources.ApplyResources(this.comboCategories, "comboCategories");
          this.comboCategories.Name = "comboCategories";
          // 
          // buttonRemoveCategory
          // 
          resources.ApplyResources(this.buttonRemoveCategory, "buttonRemoveCategory");
          this.buttonRemoveCategory.Name = "buttonRemoveCategory";
          this.buttonRemoveCategory.UseVisualStyleBackColor = true;
          this.buttonRemoveCategory.Click += new System.EventHandler(this.buttonRemoveCategory_Click);
          // 
          // SlideTextingCtl
          // 
          resources.ApplyResources(this, "$this");
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Controls.Add(this.groupBox1);
          this.Name = "SlideTextingCtl";
          this.groupBox1.ResumeLayout(false);
          this.groupBox1.PerformLayout();
          this.groupModerated.ResumeLayout(false);
          this.groupModerated.PerformLayout();
          this.ResumeLayout(false);
      }
    }
}
