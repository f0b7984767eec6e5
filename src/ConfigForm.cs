/*
 * Lets the user set the owner window's opacity in tenths from 10% to 100%, previewing each
 * trackbar step on the owner at once. Save copies the slider value into Config.Opacity and writes
 * the config file. Cancel or any other close puts the owner back to Config.Opacity. Every handler
 * reads the owner, so the dialog must be shown with an owning form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace com.evvonia
{
	/// <summary>
	/// Dialog for modifying the opacity of the main window.
	/// </summary>
	internal class ConfigForm : Form
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.GroupBox grpOpacity;
		private System.Windows.Forms.TrackBar trkOpacity;
		private System.Windows.Forms.Label lbl100;
		private System.Windows.Forms.Label lbl10;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ConfigForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Opacity maps to slider steps by tenths, so 0.7 gives 7; the cast truncates, so 0.75
			// also gives 7.
			this.trkOpacity.Value = (int) (Config.Opacity * 10);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConfigForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.grpOpacity = new System.Windows.Forms.GroupBox();
            this.lbl100 = new System.Windows.Forms.Label();
            this.lbl10 = new System.Windows.Forms.Label();
            this.trkOpacity = new System.Windows.Forms.TrackBar();
            this.grpOpacity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkOpacity)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(200, 112);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(112, 112);
            this.btnSave.Name = "btnSave";
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // grpOpacity
            // 
            this.grpOpacity.Controls.Add(this.lbl100);
            this.grpOpacity.Controls.Add(this.lbl10);
            this.grpOpacity.Controls.Add(this.trkOpacity);
            this.grpOpacity.Location = new System.Drawing.Point(8, 16);
            this.grpOpacity.Name = "grpOpacity";
            this.grpOpacity.Size = new System.Drawing.Size(272, 88);
            this.grpOpacity.TabIndex = 11;
            this.grpOpacity.TabStop = false;
            this.grpOpacity.Text = "Opacity";
            // 
            // lbl100
            // 
            this.lbl100.Location = new System.Drawing.Point(224, 24);
            this.lbl100.Name = "lbl100";
            this.lbl100.Size = new System.Drawing.Size(40, 16);
            this.lbl100.TabIndex = 11;
            this.lbl100.Text = "100%";
            // 
            // lbl10
            // 
            this.lbl10.Location = new System.Drawing.Point(16, 24);
            this.lbl10.Name = "lbl10";
            this.lbl10.Size = new System.Drawing.Size(32, 16);
            this.lbl10.TabIndex = 12;
            this.lbl10.Text = "10%";
            // 
            // trkOpacity
            // 
            this.trkOpacity.Location = new System.Drawing.Point(8, 40);
            this.trkOpacity.Minimum = 1;
            this.trkOpacity.Name = "trkOpacity";
            this.trkOpacity.Size = new System.Drawing.Size(256, 45);
            this.trkOpacity.TabIndex = 13;
            this.trkOpacity.Scroll += new System.EventHandler(this.trkOpacity_Scroll);
            // 
            // ConfigForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(290, 141);
            this.Controls.Add(this.grpOpacity);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigForm";
            this.ShowInTaskbar = false;
            this.Text = "EPG Config";
            this.grpOpacity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trkOpacity)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void btnSave_Click(object sender, EventArgs e)
		{
			// The cast to double comes before the division, so step 7 gives 0.7 rather than
			// integer 0.
			Config.Opacity = (double) this.trkOpacity.Value / 10;

			Config.Save();

			this.DialogResult = DialogResult.OK;
			this.Hide();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.trkOpacity.Value = (int) (Config.Opacity * 10);

			this.Owner.Opacity = Config.Opacity;
			
			this.DialogResult = DialogResult.Cancel;
			this.Hide();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Closing from the title bar does not pass through btnCancel_Click, so the live preview
			// is undone here for every close but Save.
			if (this.DialogResult != DialogResult.OK)
				this.Owner.Opacity = Config.Opacity;

			base.OnClosing(e);
		}

		private void trkOpacity_Scroll(object sender, EventArgs e)
		{
			// Preview only; nothing reaches Config until Save.
			this.Owner.Opacity = (double) this.trkOpacity.Value / 10;
		}
	}
}
