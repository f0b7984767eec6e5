/*
 * Modal dialog for an EPG_Storage: it shows the storage file's path, the stored show type names
 * and the show count, all read once when the dialog opens, and Save sets and persists a new path.
 */
using System;
using System.Windows.Forms;

namespace com.evvonia
{
	/// <summary>
	/// Dialog for the storage file's path, listing the stored show types and the number of shows.
	/// </summary>
	internal class EPG_StorageForm : Form
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.GroupBox grpPath;
		private System.Windows.Forms.TextBox txtPath;
		private System.Windows.Forms.GroupBox grpShowTypes;
		private System.Windows.Forms.ListBox lstShowTypes;
		private System.Windows.Forms.Label lblShows;
		private EPG_Storage storage;

		public EPG_StorageForm(EPG_Storage storage)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.storage = storage;
			this.txtPath.Text = storage.StoragePath;
			foreach (ShowType showType in storage.ShowTypes)
				this.lstShowTypes.Items.Add(showType.name);
			// With an empty store this reads "0 shows stored".
			this.lblShows.Text = storage.Shows.Count + " shows stored";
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
            this.grpPath = new System.Windows.Forms.GroupBox();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.grpShowTypes = new System.Windows.Forms.GroupBox();
            this.lstShowTypes = new System.Windows.Forms.ListBox();
            this.lblShows = new System.Windows.Forms.Label();
            this.grpPath.SuspendLayout();
            this.grpShowTypes.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(200, 232);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(112, 232);
            this.btnSave.Name = "btnSave";
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // grpPath
            // 
            this.grpPath.Controls.Add(this.txtPath);
            this.grpPath.Location = new System.Drawing.Point(8, 16);
            this.grpPath.Name = "grpPath";
            this.grpPath.Size = new System.Drawing.Size(272, 56);
            this.grpPath.TabIndex = 0;
            this.grpPath.TabStop = false;
            this.grpPath.Text = "Storage file";
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(8, 24);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(256, 20);
            this.txtPath.TabIndex = 0;
            // 
            // grpShowTypes
            // 
            this.grpShowTypes.Controls.Add(this.lstShowTypes);
            this.grpShowTypes.Location = new System.Drawing.Point(8, 80);
            this.grpShowTypes.Name = "grpShowTypes";
            this.grpShowTypes.Size = new System.Drawing.Size(272, 120);
            this.grpShowTypes.TabIndex = 1;
            this.grpShowTypes.TabStop = false;
            this.grpShowTypes.Text = "Show types";
            // 
            // lstShowTypes
            // 
            this.lstShowTypes.Location = new System.Drawing.Point(8, 24);
            this.lstShowTypes.Name = "lstShowTypes";
            this.lstShowTypes.Size = new System.Drawing.Size(256, 82);
            this.lstShowTypes.TabIndex = 0;
            // 
            // lblShows
            // 
            this.lblShows.Location = new System.Drawing.Point(16, 208);
            this.lblShows.Name = "lblShows";
            this.lblShows.Size = new System.Drawing.Size(256, 16);
            this.lblShows.TabIndex = 2;
            // 
            // EPG_StorageForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(290, 261);
            this.Controls.Add(this.grpPath);
            this.Controls.Add(this.grpShowTypes);
            this.Controls.Add(this.lblShows);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EPG_StorageForm";
            this.ShowInTaskbar = false;
            this.Text = "EPG_Storage Config";
            this.grpPath.ResumeLayout(false);
            this.grpShowTypes.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void btnSave_Click(object sender, EventArgs e)
		{
			this.storage.StoragePath = this.txtPath.Text;
			// Only the path changes: no stored data is moved, and later saves and new EPG_Storage
			// instances use the new file.
			this.storage.SaveConfig();

			this.DialogResult = DialogResult.OK;
			this.Hide();
		}
	}
}
