using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace com.evvonia
{
	/// <summary>
	/// EPG is the primary program GUI
	/// Directly accesses the EPG_Get and EPG_Storage DLLs
	/// </summary>
	public class EPG : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuFileUpdateListings;
		private System.Windows.Forms.MenuItem menuFileClose;
		private System.Windows.Forms.MenuItem menuConfigure;
		private System.Windows.Forms.MenuItem menuConfigureEPG_Get;
		private System.Windows.Forms.MenuItem menuConfigureEPG_Storage;
		private System.Windows.Forms.MenuItem menuItem1;
		private MenuItem menuConfigureEPG;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor restores last position, and opacity
		/// </summary>
		public EPG()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		    // On first run Load throws FileNotFoundException, which is handled below.
		    try
			{
				Config.Load();

				if (Config.Maximized)
					this.WindowState = FormWindowState.Maximized;
				else
				{
					// StartPosition is Manual, so this stored location is used as given.
					this.DesktopLocation = new Point(Config.X, Config.Y);
					this.Size = new Size(Config.Width, Config.Height);
				}

				// A file written before any opacity was set holds 0, which would make the window
				// invisible.
				if (Config.Opacity >= 0.1)
					this.Opacity = Config.Opacity;
				else
				{
					// Value < 10% is not acceptable, default to opaqe
					Config.Opacity = 1.0;
					this.Opacity = 1.0;
				}
			}
			catch(FileNotFoundException)
			{
				// With no config file, one is written with full opacity and the window opens
				// maximized.
				Config.Opacity = 1.0;
				Config.Save();
				this.WindowState = FormWindowState.Maximized;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// Saves state
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The state is read from the form before base.Dispose tears it down. It is saved on
			// every call, including when disposing is false.
			Config.Maximized = (this.WindowState == FormWindowState.Maximized);
			// A minimized window reports an off-screen location and a tiny size, so its normal
			// bounds are saved instead.
			Rectangle bounds = (this.WindowState == FormWindowState.Minimized) ? this.RestoreBounds : this.DesktopBounds;
			Config.X = bounds.X;
			Config.Y = bounds.Y;
			Config.Width = bounds.Width;
			Config.Height = bounds.Height;
			Config.Opacity = this.Opacity;
			
			Config.Save();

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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EPG));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuFile = new System.Windows.Forms.MenuItem();
            this.menuFileUpdateListings = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuFileClose = new System.Windows.Forms.MenuItem();
            this.menuConfigure = new System.Windows.Forms.MenuItem();
            this.menuConfigureEPG = new System.Windows.Forms.MenuItem();
            this.menuConfigureEPG_Get = new System.Windows.Forms.MenuItem();
            this.menuConfigureEPG_Storage = new System.Windows.Forms.MenuItem();
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFile,
            this.menuConfigure});
            // 
            // menuFile
            // 
            this.menuFile.Index = 0;
            this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFileUpdateListings,
            this.menuItem1,
            this.menuFileClose});
            this.menuFile.Text = "&File";
            // 
            // menuFileUpdateListings
            // 
            this.menuFileUpdateListings.Index = 0;
            this.menuFileUpdateListings.Text = "&Update Listings";
            this.menuFileUpdateListings.Click += new System.EventHandler(this.menuFileUpdateListings_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 1;
            this.menuItem1.Text = "-";
            // 
            // menuFileClose
            // 
            this.menuFileClose.Index = 2;
            this.menuFileClose.Text = "&Close";
            this.menuFileClose.Click += new System.EventHandler(this.menuFileClose_Click);
            // 
            // menuConfigure
            // 
            this.menuConfigure.Index = 1;
            this.menuConfigure.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuConfigureEPG,
            this.menuConfigureEPG_Get,
            this.menuConfigureEPG_Storage});
            this.menuConfigure.Text = "&Configure";
            // 
            // menuConfigureEPG
            // 
            this.menuConfigureEPG.Index = 0;
            this.menuConfigureEPG.Text = "EPG";
            this.menuConfigureEPG.Click += new System.EventHandler(this.menuConfigureEPG_Click);
            // 
            // menuConfigureEPG_Get
            // 
            this.menuConfigureEPG_Get.Index = 1;
            this.menuConfigureEPG_Get.Text = "EPG_&Get";
            this.menuConfigureEPG_Get.Click += new System.EventHandler(this.menuConfigureEPG_Get_Click);
            // 
            // menuConfigureEPG_Storage
            // 
            this.menuConfigureEPG_Storage.Index = 2;
            this.menuConfigureEPG_Storage.Text = "EPG_&Storage";
            this.menuConfigureEPG_Storage.Click += new System.EventHandler(this.menuConfigureEPG_Storage_Click);
            // 
            // EPG
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(672, 390);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "EPG";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "EPG";
        }
        #endregion

        /// <summary>
		/// Main method to initialize program
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new EPG());
		}

		/// <summary>
		/// Event handler for Update Listings
		/// Gets updated listings via EPG_Get
		/// </summary>
		private void menuFileUpdateListings_Click(object sender, System.EventArgs e)
		{
			EPG_Get myEpg_Get = new EPG_Get();
			myEpg_Get.GetListings();
			
			myEpg_Get = null;
		}
		
		/// <summary>
		/// Event handler for Set EPG_Get Config
		/// </summary>
		private void menuConfigureEPG_Get_Click(object sender, System.EventArgs e)
		{
			EPG_Get myEpg_Get = new EPG_Get();
			myEpg_Get.ShowConfig();

			myEpg_Get = null;
		}

		/// <summary>
		/// Event handler for Set EPG_Storage Config
		/// </summary>
		private void menuConfigureEPG_Storage_Click(object sender, System.EventArgs e)
		{
			EPG_Storage myEpg_Storage = new EPG_Storage();
			ShowType myShowType = new ShowType();
			myShowType.name = "1";

			myEpg_Storage.AddShowType(myShowType);
			myEpg_Storage.ShowConfig();

			myEpg_Storage = null;
		}

		/// <summary>
		/// Ends program on click of Close menu
		/// </summary>
		private void menuFileClose_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// Shows GUI for modifying opacity
		/// </summary>
		private void menuConfigureEPG_Click(object sender, EventArgs e)
		{
			// The result is ignored because the dialog has already applied and saved the opacity
			// itself.
			Config.ShowConfig(this);
		}

    }
}
