/*
 * Lets a moderator run one text vote: start and stop polling, review incoming answers, edit or
 * reject them, push chosen ones to the live slide, and sort them into categories that can become
 * slides of their own. The form registers as the vote's listener when built and unregisters on
 * closing, so in between the vote can ask for a refresh at any time, possibly from another thread.
 * The list box always shows textingVote.NonDisplayedVotes, and selectedData ties the list, the
 * text box and the buttons together. Categories are kept in two places, the vote and the combo
 * box, and every handler that adds one updates both.
 */
using System;
using System.Windows.Forms;
using BaseStationMgr;
using System.Collections.Generic;
using System.Diagnostics;
using Newtonsoft.Json;
using JaldaDex;

namespace ShowSessionMgr {
	/// <summary>
	/// Moderator window for one text vote. It registers itself as the vote's listener and shows the
	/// answers that have not yet been sent to the slide.
	/// </summary>
	public class TextingVoteManager : Form, TextingVoteListener {

		/// <summary>
		/// The vote being moderated. Every button handler reads or changes it, and refreshList
		/// rebuilds the list from it.
		/// </summary>
		private TextingVote textingVote;
		private Session session;
		/// <summary>
		/// The answer that Reject, Update, Send to slide and Send to category act on.
		/// listVotes_SelectedIndexChanged sets it, and refreshList clears it once the answer has
		/// left the undisplayed list.
		/// </summary>
		private TextingData selectedData;

		/// <summary>
		/// Number of answers per category slide. It is also the length of the string array passed
		/// to createSlide.
		/// </summary>
		private int displayedVotesSize = 8;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox listVotes;
		private System.Windows.Forms.Button buttonSendSlide;
		private System.Windows.Forms.TextBox textData;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonReject;
		private System.Windows.Forms.Button buttonUpdate;
		private System.Windows.Forms.Button buttonSendCategory;
		private System.Windows.Forms.ComboBox comboCategories;
		private System.Windows.Forms.Button buttonAddCategory;
		private System.Windows.Forms.Button buttonOpenCategory;
		private System.Windows.Forms.Button buttonCreateCategorySlide;
		private System.Windows.Forms.Button buttonStartPolling;
		private System.Windows.Forms.Button buttonStopPolling;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button buttonTest;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelQuestion;

		/// <summary>
		/// Designer constructor. session and textingVote stay null, so Load only works with the
		/// other constructor.
		/// </summary>
		public TextingVoteManager() {
			InitializeComponent();
		}
		public TextingVoteManager(Session session, TextingVote textingVote) {
			this.session = session;
			this.textingVote = textingVote;
			// From here on, updateTextingVote can be called. FormClosing undoes this by passing
			// null.
			textingVote.setListener(this);
			InitializeComponent();
		}
		#region TextingVoteListener Members

		private void TextingVoteManager_Load(object sender, EventArgs e) {
			// Start is enabled only while no vote is polling, and Stop only while one is.
			bool isPolling = session.isVotePolling();
			buttonStartPolling.Enabled = !isPolling;
			buttonStopPolling.Enabled = isPolling;
			labelQuestion.Text = session.CurrentQuestion.getQuestion().getText();
			// Preset categories are read once, from a renderer property, when the form loads.
			string catStringJson = ((SolteMexRendererInterface)Config.getRenderer()).getProperty (RendererProperty.TextingCategories);
			Trace.WriteLine ("catJson " + catStringJson);
			// An empty or whitespace property means there are no preset categories. Otherwise it
			// must be a JSON string array.
			if(!String.IsNullOrWhiteSpace(catStringJson)){
				string[] categories =	JsonConvert.DeserializeObject<string[]>(catStringJson);
				foreach(string cat in categories){
					Trace.WriteLine("add cat  " + cat);
					// Each category goes to both textingVote and the combo so the two lists stay
					// in step, the same as in buttonAddCategory_Click.
					textingVote.addCategory(cat);
					comboCategories.Items.Add (cat);
				}
			}
			// Category slides stay disabled until polling is stopped.
			buttonCreateCategorySlide.Enabled=false;
		}

		public void updateTextingVote() {
			// The listener may be called off the UI thread. BeginInvoke queues the refresh on the
			// UI thread and returns without waiting for it.
			if (this.InvokeRequired) {
				this.BeginInvoke(new MethodInvoker(() => { refreshList(); }));
				return;
			}
			refreshList();
		}

		private void refreshList() {
			// Clearing the items fires SelectedIndexChanged, whose handler sets selectedData from
			// the now empty selection, so the old value is saved here and put back afterwards.
			TextingData selected = selectedData;
			listVotes.Items.Clear();
			selectedData = selected;
			List<TextingData> votes = textingVote.NonDisplayedVotes;
			foreach (TextingData tData in votes) {
				listVotes.Items.Add(tData);
			}
			// The selection is kept only while the answer is still undisplayed. Otherwise it is
			// cleared so the buttons act on nothing stale.
			if (selectedData != null) {
				if (votes.Contains(selectedData)){
					// Setting SelectedItem fires the selection handler again, which reloads
					// textData and re-enables Reject and Update.
					listVotes.SelectedItem = selectedData;
				} else {
					selectedData = null;
					listVotes.SelectedItem = null;
				}
			}
		}

		private void buttonTest_Click(object sender, EventArgs e) {
			// Adds four sample answers without any keypads.
			for (int i=0; i<4; i++) {
				textingVote.addVote ("Keypad " + (i+1), "Text " + (i+1));
			}
		}

		private void listVotes_SelectedIndexChanged(object sender, EventArgs e) {
			// Both buttons start disabled and are enabled only when an item is selected. When
			// nothing is selected, textData keeps whatever text it last showed.
			buttonReject.Enabled = false;
			buttonUpdate.Enabled = false;
			selectedData = (TextingData)listVotes.SelectedItem;
			Trace.WriteLine ("istVotes_Selected >>" + selectedData);
			if (selectedData != null) {
				textData.Text = selectedData.Text;
				buttonReject.Enabled = true;
				buttonUpdate.Enabled = true;
			}
		}

		private void buttonReject_Click(object sender, EventArgs e) {
			if (selectedData != null) {
				// This handler does not call refreshList itself.
				textingVote.removeVote(selectedData);
			}
		}

		private void buttonUpdate_Click(object sender, EventArgs e) {
			if (selectedData != null) {
				// The text is edited in place. refreshList redraws the list so the new text shows.
				selectedData.Text=textData.Text;
				refreshList();
			}
		}

		private void buttonAddCategory_Click(object sender, EventArgs e) {
			TextingAddCategory dialog = new TextingAddCategory();
			if(dialog.ShowDialog() == DialogResult.OK) {
				textingVote.addCategory(dialog.Category);
				comboCategories.Items.Add(dialog.Category);
			}
		}

		private void buttonOpenCategory_Click(object sender, EventArgs e) {
			string category = (string)comboCategories.SelectedItem;
			if (category != null) {
				// A null list for the chosen category is skipped, and no dialog opens.
				List<TextingData> votes = textingVote.getVotesForCategory (category);
				if (votes != null) {
						TextingCategory dialog = new TextingCategory ();
						dialog.Votes = votes;
						if (dialog.ShowDialog () == DialogResult.OK) {
							// The list the dialog returns replaces the category's stored list only
							// when the dialog closes with OK.
							textingVote.updateVotesListForCategory (category, dialog.Votes);
						}
				}
			}
		}

		private void buttonSendCategory_Click(object sender, EventArgs e) {
			if (selectedData != null) {
				string category = (string)comboCategories.SelectedItem;
				if (category != null) {
					List<TextingData> votes = textingVote.getVotesForCategory (category);
					if (votes != null) {
						// The category list gets selectedData.Copy() rather than the listed object
						// itself.
						selectedData.Category = category;
						TextingData copy = selectedData.Copy();
						votes.Add (copy);
					}
				}
			}
		}

		private void buttonStartPolling_Click(object sender, EventArgs e) {
			buttonStartPolling.Enabled = false;
			buttonStopPolling.Enabled = true;
			// The session vote is started before initSlide. Stop does not re-enable Start, so
			// polling runs at most once per opening of this window unless Load found it already
			// running.
			session.startVote(true, true);
			textingVote.initSlide();
		}

		private void buttonStopPolling_Click(object sender, EventArgs e) {
			// Stopping polling is what unlocks category slides, which stay disabled after Load.
			buttonStopPolling.Enabled = false;
			buttonCreateCategorySlide.Enabled=true;
			session.stopVote();
		}

		private void buttonCreateCategorySlide_Click(object sender, EventArgs e) {
			string category = (string)comboCategories.SelectedItem;
			if (category != null) {
				List<TextingData> votes = textingVote.getVotesForCategory (category);
				// index moves through the whole category list across pages, and kind is the page
				// number used in slide names.
				int index=0;
				int kind=1;
				// Splits the category into pages of displayedVotesSize answers, and the last page
				// is padded with empty strings. With 19 answers this makes three slides, "cat 1",
				// "cat 2" and "cat 3", and the last holds 3 answers plus 5 blanks. With no answers
				// no slide is made.
				while(index < votes.Count){
					string[] votesData = new string[displayedVotesSize];
					for(int i=0;i<votesData.Length;i++){
						if(index < votes.Count){
							votesData[i]=votes[index].Text;
						}else{
							votesData[i]="";
						}
						// index also advances on blank slots, so after the last page it is at or
						// past votes.Count and the while loop ends.
						index++;
					}
					Trace.WriteLine ("Create QATextingCat Slide");
					string catvotename = category;
					// Numbering is added only when the answers fill more than one page. Exactly 8
					// answers give one slide named just the category.
					if(votes.Count > displayedVotesSize){
						catvotename = category+" "+kind;
						kind++;
					}
					((SolteMexRendererInterface)Config.getRenderer()).createSlide ("QATextingCat",
						catvotename,
						0,
						votesData,
						null,
						null,
						null,
						true
						);
				}
			}
		}

		private void buttonSendSlide_Click(object sender, EventArgs e) {
			if (selectedData != null) {
				Trace.WriteLine ("buttonSendSlide start");
					// The answer is marked as displayed before the slide is refreshed, so
					// refreshSlide can include it.
					textingVote.addDisplayedVote (selectedData);
					textingVote.refreshSlide ();
					// Runs after addDisplayedVote so the list shows only NonDisplayedVotes.
					refreshList ();
				Trace.WriteLine ("buttonSendSlide end");
			}
		}

		private void TextingVoteManager_FormClosing(object sender, FormClosingEventArgs e) {
			Trace.WriteLine ("TextingVoteManager_FormClosing");
			// The listener is removed first, so vote updates no longer reach this closing form
			// while the renderer is repositioned.
			textingVote.setListener(null);
			((SolteMexRendererInterface)Config.getRenderer()).ForceCurrentAnimationPosition();
			((SolteMexRendererInterface)Config.getRenderer()).gotoSlideShowAnimationCount(3);
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Child components are released only on an explicit Dispose, not from a finalizer.
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextingVoteManager));
            this.label1 = new System.Windows.Forms.Label();
            this.listVotes = new System.Windows.Forms.ListBox();
            this.buttonSendSlide = new System.Windows.Forms.Button();
            this.textData = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonReject = new System.Windows.Forms.Button();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.buttonSendCategory = new System.Windows.Forms.Button();
            this.comboCategories = new System.Windows.Forms.ComboBox();
            this.buttonAddCategory = new System.Windows.Forms.Button();
            this.buttonOpenCategory = new System.Windows.Forms.Button();
            this.buttonCreateCategorySlide = new System.Windows.Forms.Button();
            this.buttonStartPolling = new System.Windows.Forms.Button();
            this.buttonStopPolling = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonTest = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.labelQuestion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // listVotes
            // 
            this.listVotes.FormattingEnabled = true;
            resources.ApplyResources(this.listVotes, "listVotes");
            this.listVotes.Name = "listVotes";
            this.listVotes.SelectedIndexChanged += new System.EventHandler(this.listVotes_SelectedIndexChanged);
            // 
            // buttonSendSlide
            // 
            resources.ApplyResources(this.buttonSendSlide, "buttonSendSlide");
            this.buttonSendSlide.Name = "buttonSendSlide";
            this.buttonSendSlide.UseVisualStyleBackColor = true;
            this.buttonSendSlide.Click += new System.EventHandler(this.buttonSendSlide_Click);
            // 
            // textData
            // 
            resources.ApplyResources(this.textData, "textData");
            this.textData.Name = "textData";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // buttonReject
            // 
            resources.ApplyResources(this.buttonReject, "buttonReject");
            this.buttonReject.Name = "buttonReject";
            this.buttonReject.UseVisualStyleBackColor = true;
            this.buttonReject.Click += new System.EventHandler(this.buttonReject_Click);
            // 
            // buttonUpdate
            // 
            resources.ApplyResources(this.buttonUpdate, "buttonUpdate");
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // buttonSendCategory
            // 
            resources.ApplyResources(this.buttonSendCategory, "buttonSendCategory");
            this.buttonSendCategory.Name = "buttonSendCategory";
            this.buttonSendCategory.UseVisualStyleBackColor = true;
            this.buttonSendCategory.Click += new System.EventHandler(this.buttonSendCategory_Click);
            // 
            // comboCategories
            // 
            this.comboCategories.FormattingEnabled = true;
            resources.ApplyResources(this.comboCategories, "comboCategories");
            this.comboCategories.Name = "comboCategories";
            // 
            // buttonAddCategory
            // 
            resources.ApplyResources(this.buttonAddCategory, "buttonAddCategory");
            this.buttonAddCategory.Name = "buttonAddCategory";
            this.buttonAddCategory.UseVisualStyleBackColor = true;
            this.buttonAddCategory.Click += new System.EventHandler(this.buttonAddCategory_Click);
            // 
            // buttonOpenCategory
            // 
            resources.ApplyResources(this.buttonOpenCategory, "buttonOpenCategory");
            this.buttonOpenCategory.Name = "buttonOpenCategory";
            this.buttonOpenCategory.UseVisualStyleBackColor = true;
            this.buttonOpenCategory.Click += new System.EventHandler(this.buttonOpenCategory_Click);
            // 
            // buttonCreateCategorySlide
            // 
            resources.ApplyResources(this.buttonCreateCategorySlide, "buttonCreateCategorySlide");
            this.buttonCreateCategorySlide.Name = "buttonCreateCategorySlide";
            this.buttonCreateCategorySlide.UseVisualStyleBackColor = true;
            this.buttonCreateCategorySlide.Click += new System.EventHandler(this.buttonCreateCategorySlide_Click);
            // 
            // buttonStartPolling
            // 
            resources.ApplyResources(this.buttonStartPolling, "buttonStartPolling");
            this.buttonStartPolling.Name = "buttonStartPolling";
            this.buttonStartPolling.UseVisualStyleBackColor = true;
            this.buttonStartPolling.Click += new System.EventHandler(this.buttonStartPolling_Click);
            // 
            // buttonStopPolling
            // 
            resources.ApplyResources(this.buttonStopPolling, "buttonStopPolling");
            this.buttonStopPolling.Name = "buttonStopPolling";
            this.buttonStopPolling.UseVisualStyleBackColor = true;
            this.buttonStopPolling.Click += new System.EventHandler(this.buttonStopPolling_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // buttonTest
            // 
            resources.ApplyResources(this.buttonTest, "buttonTest");
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // labelQuestion
            // 
            resources.ApplyResources(this.labelQuestion, "labelQuestion");
            this.labelQuestion.Name = "labelQuestion";
            // 
            // TextingVoteManager
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelQuestion);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.buttonTest);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonStopPolling);
            this.Controls.Add(this.buttonStartPolling);
            this.Controls.Add(this.buttonCreateCategorySlide);
            this.Controls.Add(this.buttonOpenCategory);
            this.Controls.Add(this.buttonAddCategory);
            this.Controls.Add(this.comboCategories);
            this.Controls.Add(this.buttonSendCategory);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.buttonReject);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textData);
            this.Controls.Add(this.buttonSendSlide);
            this.Controls.Add(this.listVotes);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TextingVoteManager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TextingVoteManager_FormClosing);
            this.Load += new System.EventHandler(this.TextingVoteManager_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
