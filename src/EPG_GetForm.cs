/*
 * Modal dialog for the listings source of an EPG_Get: the text box starts with the current Source,
 * Save writes the text back and persists it, and Cancel closes without changing anything.
 */
using System;
using System.Windows.Forms;

namespace com.evvonia
{
	/// <summary>
	/// Dialog for the listings source, the URL of an XMLTV document.
	/// </summary>
	internal class EPG_GetForm : Form
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.GroupBox grpSource;
		private System.Windows.Forms.TextBox txtSource;
		/// <summary>
		/// The caller's instance, changed in place when Save is clicked.
		/// </summary>
		private EPG_Get epgGet;

		public EPG_GetForm(EPG_Get epgGet)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.epgGet = epgGet;
			this.txtSource.Text = epgGet.Source;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.grpSource = new System.Windows.Forms.GroupBox();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.grpSource.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(200, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(112, 80);
            this.btnSave.Name = "btnSave";
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // grpSource
            // 
            this.grpSource.Controls.Add(this.txtSource);
            this.grpSource.Location = new System.Drawing.Point(8, 16);
            this.grpSource.Name = "grpSource";
            this.grpSource.Size = new System.Drawing.Size(272, 56);
            this.grpSource.TabIndex = 0;
            this.grpSource.TabStop = false;
            this.grpSource.Text = "Listings source (XMLTV URL)";
            // 
            // txtSource
            // 
            this.txtSource.Location = new System.Drawing.Point(8, 24);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(256, 20);
            this.txtSource.TabIndex = 0;
            // 
            // EPG_GetForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(290, 109);
            this.Controls.Add(this.grpSource);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EPG_GetForm";
            this.ShowInTaskbar = false;
            this.Text = "EPG_Get Config";
            this.grpSource.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void btnSave_Click(object sender, EventArgs e)
		{
			this.epgGet.Source = this.txtSource.Text;
			// Persisting here lets every later EPG_Get, which reads this file in its constructor,
			// use the new source.
			this.epgGet.SaveConfig();

			this.DialogResult = DialogResult.OK;
			this.Hide();
		}
	}
}
