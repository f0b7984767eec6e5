/*
 * Tests of storage and fetching that write only through the classes and dialogs the program uses,
 * then read back through a new EPG_Storage, so each check covers the files on disk and not just
 * objects in memory.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace com.evvonia
{
    public class EPG_StorageTests : InWorkingDirectory
    {
        [Fact]
        public void AddShowTypeStoresOneTypeOfEachName()
        {
            ShowType myShowType = new ShowType();
            myShowType.name = "1";

            new EPG_Storage().AddShowType(myShowType);
            // The second call reads the first one's file and finds the name already stored.
            new EPG_Storage().AddShowType(myShowType);

            Assert.Equal("1", Assert.Single(new EPG_Storage().ShowTypes).name);
        }

        [Fact]
        public void StoragePathSavedInDialogIsUsedFromThenOn()
        {
            using (EPG_StorageForm storageForm = new EPG_StorageForm(new EPG_Storage()))
            {
                Find<TextBox>(storageForm, "txtPath").Text = "other.dat";
                Click(storageForm, "btnSave");
            }
            ShowType myShowType = new ShowType();
            myShowType.name = "1";

            new EPG_Storage().AddShowType(myShowType);

            Assert.True(File.Exists("other.dat"));
            // Only the new path is written, and the default file is never created.
            Assert.False(File.Exists("EPG_Storage.dat"));
            Assert.Single(new EPG_Storage().ShowTypes);
        }
    }

    public class EPG_GetTests : InWorkingDirectory
    {
        /// <summary>
        /// Placeholders in order: channel, start, stop, title, category.
        /// </summary>
        private const string Programme = "<programme channel=\"{0}\" start=\"{1}\" stop=\"{2}\"><title>{3}</title><category>{4}</category></programme>";

        private static void SaveSource(string xmltv)
        {
            File.WriteAllText("listings.xml", "<?xml version=\"1.0\"?><!DOCTYPE tv SYSTEM \"xmltv.dtd\"><tv>" + xmltv + "</tv>");
            using (EPG_GetForm getForm = new EPG_GetForm(new EPG_Get()))
            {
                // A file URI lets WebClient read the document from disk, so no server is needed.
                Find<TextBox>(getForm, "txtSource").Text = new Uri(Path.GetFullPath("listings.xml")).AbsoluteUri;
                Click(getForm, "btnSave");
            }
        }

        [Fact]
        public void GetListingsStoresTheProgrammesOfTheSourceInPlaceOfEarlierOnes()
        {
            // The first start, 18:00 at +0100, is expected as 17:00 UTC; times without an offset
            // are taken as UTC, so the second stop stays 21:00.
            SaveSource(string.Format(Programme, "one", "20261213180000 +0100", "20261213190000 +0100", "News", "News")
                + string.Format(Programme, "one", "20261213190000", "20261213210000", "Film", "Movie")
                + string.Format(Programme, "two", "20261213180000", "20261213183000", "Weather", "News"));

            new EPG_Get().GetListings();

            EPG_Storage storage = new EPG_Storage();
            Assert.Equal(new[] { "one", "one", "two" }, storage.Shows.ConvertAll(show => show.channel));
            Assert.Equal(new[] { "News", "Film", "Weather" }, storage.Shows.ConvertAll(show => show.title));
            Assert.Equal(new DateTime(2026, 12, 13, 17, 0, 0), storage.Shows[0].start);
            Assert.Equal(new DateTime(2026, 12, 13, 21, 0, 0), storage.Shows[1].stop);
            // The two News categories give one show type, and types keep the order in which they
            // were first met.
            Assert.Equal(new[] { "News", "Movie" }, storage.ShowTypes.ConvertAll(showType => showType.name));

            SaveSource(string.Format(Programme, "two", "20261214180000", "20261214183000", "Weather", "News"));
            // A second fetch replaces the earlier three shows instead of adding to them.
            new EPG_Get().GetListings();

            Assert.Equal("Weather", Assert.Single(new EPG_Storage().Shows).title);
        }
    }
}
