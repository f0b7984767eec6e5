/*
 * Tests of the main window and its settings, plus a base class that gives each test its own empty
 * temporary working directory, so the relative config and storage file names used throughout start
 * fresh. Helpers let a test drive a form's controls without showing it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The program keeps its files in the working directory and Config is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace com.evvonia
{
    /// <summary>
    /// Each test runs in a new, empty working directory
    /// </summary>
    public abstract class InWorkingDirectory : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor, so the old directory is captured before
        /// it is changed.
        /// </summary>
        private readonly string previous = Environment.CurrentDirectory;
        private readonly string directory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        protected InWorkingDirectory()
        {
            Environment.CurrentDirectory = this.directory;
        }

        public void Dispose()
        {
            // Restoring first means the temporary directory is no longer the current one when it
            // is deleted with all its files.
            Environment.CurrentDirectory = this.previous;
            Directory.Delete(this.directory, true);
        }

        /// <summary>
        /// Clicks a button of a form that is not shown, through its Click event
        /// </summary>
        internal static void Click(Form form, string button)
        {
            // OnClick is protected, so reflection raises the Click event as a real click would.
            typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Find<Button>(form, button), new object[] { EventArgs.Empty });
        }

        internal static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too; a name with no match throws instead of returning null.
            return (T)form.Controls.Find(name, true)[0];
        }
    }

    public class EPGTests : InWorkingDirectory
    {
        [Fact]
        public void FirstStartWritesConfigAndOpensOpaqueAndMaximized()
        {
            // Because Config is static, starting from 0 means the later 1.0 can only come from
            // this start-up.
            Config.Opacity = 0;

            using (EPG epg = new EPG())
            {
                Assert.True(File.Exists("EPG.config"));
                Assert.Equal(1.0, Config.Opacity);
                Assert.Equal(FormWindowState.Maximized, epg.WindowState);
            }
        }

        [Theory]
        [InlineData(0.6, 0.6)]
        [InlineData(0.05, 1.0)]
        public void StartRestoresStoredSizePositionAndOpacity(double stored, double expected)
        {
            Config.Maximized = false;
            Config.X = 30;
            Config.Y = 40;
            Config.Width = 500;
            Config.Height = 300;
            Config.Opacity = stored;
            Config.Save();
            // Zeroed after saving so that 500 by 300 can only come from the file read at start-up.
            Config.Width = Config.Height = 0;

            using (EPG epg = new EPG())
            {
                Assert.Equal(new Point(30, 40), epg.DesktopLocation);
                Assert.Equal(new Size(500, 300), epg.Size);
                // A stored 0.05 is expected back as 1.0, on the window and in Config alike, while
                // 0.6 is kept as it is.
                Assert.Equal(expected, epg.Opacity);
                Assert.Equal(expected, Config.Opacity);
            }
        }

        [Fact]
        public void CloseWritesWindowStateThatLoadReadsBack()
        {
            EPG epg = new EPG();
            epg.WindowState = FormWindowState.Normal;
            epg.Size = new Size(444, 333);
            epg.Opacity = 0.8;

            // The test expects disposing to write the window's state; the values are then
            // overwritten so that only Load can restore them.
            epg.Dispose();
            Config.Maximized = true;
            Config.Width = Config.Height = 0;
            Config.Opacity = 0;
            Config.Load();

            Assert.False(Config.Maximized);
            Assert.Equal(444, Config.Width);
            Assert.Equal(333, Config.Height);
            Assert.Equal(0.8, Config.Opacity);
        }

        [Fact]
        public void OpacityDialogSaveKeepsTrackBarValueAndCancelPutsItBack()
        {
            using (EPG epg = new EPG())
            using (ConfigForm configForm = new ConfigForm())
            {
                configForm.Owner = epg;
                // A track bar value of 7 is expected to be saved as an opacity of 0.7.
                Find<TrackBar>(configForm, "trkOpacity").Value = 7;
                Click(configForm, "btnSave");
                Config.Opacity = 0;
                Config.Load();
                Assert.Equal(0.7, Config.Opacity);

                // The owner's opacity is changed behind the dialog, and Cancel is expected to set
                // it back to the saved 0.7.
                epg.Opacity = 0.3;
                Click(configForm, "btnCancel");
                Assert.Equal(0.7, epg.Opacity);
            }
        }

        [Theory]
        [InlineData(null)]
        [InlineData("not a config")]
        public void LoadOfMissingOrUnreadableConfigThrows(string contents)
        {
            if (contents != null)
                File.WriteAllText("EPG.config", contents);

            // Both a missing file and unreadable text are expected to raise FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => Config.Load());
        }
    }
}
