namespace ShowSessionMgr
{
    partial class NonResponderDlg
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

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NonResponderDlg));
			this.label1 = new System.Windows.Forms.Label();
			this.NonResponder1 = new System.Windows.Forms.Label();
			this.NonResponder2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.NonResponder3 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.NonResponder4 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.NonResponder5 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.NonResponder6 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.NonResponder7 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.NonResponder8 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.NonResponder9 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.NonResponder10 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.NonResponder20 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.NonResponder19 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.NonResponder18 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.NonResponder17 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.NonResponder16 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.NonResponder15 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.NonResponder14 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.NonResponder13 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.NonResponder12 = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.NonResponder11 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelTotal = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// NonResponder1
			// 
			resources.ApplyResources(this.NonResponder1, "NonResponder1");
			this.NonResponder1.Name = "NonResponder1";
			// 
			// NonResponder2
			// 
			resources.ApplyResources(this.NonResponder2, "NonResponder2");
			this.NonResponder2.Name = "NonResponder2";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// NonResponder3
			// 
			resources.ApplyResources(this.NonResponder3, "NonResponder3");
			this.NonResponder3.Name = "NonResponder3";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// NonResponder4
			// 
			resources.ApplyResources(this.NonResponder4, "NonResponder4");
			this.NonResponder4.Name = "NonResponder4";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// NonResponder5
			// 
			resources.ApplyResources(this.NonResponder5, "NonResponder5");
			this.NonResponder5.Name = "NonResponder5";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// NonResponder6
			// 
			resources.ApplyResources(this.NonResponder6, "NonResponder6");
			this.NonResponder6.Name = "NonResponder6";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// NonResponder7
			// 
			resources.ApplyResources(this.NonResponder7, "NonResponder7");
			this.NonResponder7.Name = "NonResponder7";
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// NonResponder8
			// 
			resources.ApplyResources(this.NonResponder8, "NonResponder8");
			this.NonResponder8.Name = "NonResponder8";
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// NonResponder9
			// 
			resources.ApplyResources(this.NonResponder9, "NonResponder9");
			this.NonResponder9.Name = "NonResponder9";
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// NonResponder10
			// 
			resources.ApplyResources(this.NonResponder10, "NonResponder10");
			this.NonResponder10.Name = "NonResponder10";
			// 
			// label20
			// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			// 
			// NonResponder20
			// 
			resources.ApplyResources(this.NonResponder20, "NonResponder20");
			this.NonResponder20.Name = "NonResponder20";
			// 
			// label22
			// 
			resources.ApplyResources(this.label22, "label22");
			this.label22.Name = "label22";
			// 
			// NonResponder19
			// 
			resources.ApplyResources(this.NonResponder19, "NonResponder19");
			this.NonResponder19.Name = "NonResponder19";
			// 
			// label24
			// 
			resources.ApplyResources(this.label24, "label24");
			this.label24.Name = "label24";
			// 
			// NonResponder18
			// 
			resources.ApplyResources(this.NonResponder18, "NonResponder18");
			this.NonResponder18.Name = "NonResponder18";
			// 
			// label26
			// 
			resources.ApplyResources(this.label26, "label26");
			this.label26.Name = "label26";
			// 
			// NonResponder17
			// 
			resources.ApplyResources(this.NonResponder17, "NonResponder17");
			this.NonResponder17.Name = "NonResponder17";
			// 
			// label28
			// 
			resources.ApplyResources(this.label28, "label28");
			this.label28.Name = "label28";
			// 
			// NonResponder16
			// 
			resources.ApplyResources(this.NonResponder16, "NonResponder16");
			this.NonResponder16.Name = "NonResponder16";
			// 
			// label30
			// 
			resources.ApplyResources(this.label30, "label30");
			this.label30.Name = "label30";
			// 
			// NonResponder15
			// 
			resources.ApplyResources(this.NonResponder15, "NonResponder15");
			this.NonResponder15.Name = "NonResponder15";
			// 
			// label32
			// 
			resources.ApplyResources(this.label32, "label32");
			this.label32.Name = "label32";
			// 
			// NonResponder14
			// 
			resources.ApplyResources(this.NonResponder14, "NonResponder14");
			this.NonResponder14.Name = "NonResponder14";
			// 
			// label34
			// 
			resources.ApplyResources(this.label34, "label34");
			this.label34.Name = "label34";
			// 
			// NonResponder13
			// 
			resources.ApplyResources(this.NonResponder13, "NonResponder13");
			this.NonResponder13.Name = "NonResponder13";
			// 
			// label36
			// 
			resources.ApplyResources(this.label36, "label36");
			this.label36.Name = "label36";
			// 
			// NonResponder12
			// 
			resources.ApplyResources(this.NonResponder12, "NonResponder12");
			this.NonResponder12.Name = "NonResponder12";
			// 
			// label38
			// 
			resources.ApplyResources(this.label38, "label38");
			this.label38.Name = "label38";
			// 
			// NonResponder11
			// 
			resources.ApplyResources(this.NonResponder11, "NonResponder11");
			this.NonResponder11.Name = "NonResponder11";
			// 
			// label40
			// 
			resources.ApplyResources(this.label40, "label40");
			this.label40.Name = "label40";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// labelTotal
			// 
			resources.ApplyResources(this.labelTotal, "labelTotal");
			this.labelTotal.Name = "labelTotal";
			// 
			// NonResponderDlg
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.labelTotal);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.NonResponder20);
			this.Controls.Add(this.label22);
			this.Controls.Add(this.NonResponder19);
			this.Controls.Add(this.label24);
			this.Controls.Add(this.NonResponder18);
			this.Controls.Add(this.label26);
			this.Controls.Add(this.NonResponder17);
			this.Controls.Add(this.label28);
			this.Controls.Add(this.NonResponder16);
			this.Controls.Add(this.label30);
			this.Controls.Add(this.NonResponder15);
			this.Controls.Add(this.label32);
			this.Controls.Add(this.NonResponder14);
			this.Controls.Add(this.label34);
			this.Controls.Add(this.NonResponder13);
			this.Controls.Add(this.label36);
			this.Controls.Add(this.NonResponder12);
			this.Controls.Add(this.label38);
			this.Controls.Add(this.NonResponder11);
			this.Controls.Add(this.label40);
			this.Controls.Add(this.NonResponder10);
			this.Controls.Add(this.label20);
			this.Controls.Add(this.NonResponder9);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.NonResponder8);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.NonResponder7);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.NonResponder6);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.NonResponder5);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.NonResponder4);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.NonResponder3);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.NonResponder2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.NonResponder1);
			this.Controls.Add(this.label1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NonResponderDlg";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label NonResponder1;
        private System.Windows.Forms.Label NonResponder2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label NonResponder3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label NonResponder4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label NonResponder5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label NonResponder6;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label NonResponder7;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label NonResponder8;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label NonResponder9;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label NonResponder10;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label NonResponder20;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label NonResponder19;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label NonResponder18;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label NonResponder17;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label NonResponder16;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label NonResponder15;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label NonResponder14;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label NonResponder13;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label NonResponder12;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label NonResponder11;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelTotal;
    }
}
