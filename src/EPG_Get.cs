using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;

namespace com.evvonia
{
    /// <summary>
    /// EPG_Get fetches listings from an XMLTV document and hands them to EPG_Storage
    /// The URL of that document is kept in EPG_Get.config
    /// </summary>
    internal class EPG_Get
    {
        private string source = "";

        public string Source
        {
            get
            {
                return this.source;
            }
            set
            {
                this.source = value;
            }
        }

        /// <summary>
        /// Constructor reads the setting; a missing file leaves the source empty
        /// </summary>
        public EPG_Get()
        {
            if (File.Exists(@"EPG_Get.config"))
                this.source = File.ReadAllText(@"EPG_Get.config");
        }

        /// <summary>
        /// Method to store the setting
        /// </summary>
        public void SaveConfig()
        {
            File.WriteAllText(@"EPG_Get.config", this.source);
        }

        public void ShowConfig()
        {
            // A form shown with ShowDialog is not disposed when it closes, so it is released here.
            using (EPG_GetForm getForm = new EPG_GetForm(this))
            {
                getForm.ShowDialog();
            }
        }

        /// <summary>
        /// Downloads the source, reads its programmes and stores them as the listings
        /// Runs in a click handler, so a failure is shown and nothing leaves this method
        /// </summary>
        public void GetListings()
        {
            if (this.source == "")
            {
                MessageBox.Show("No listings source is set. Set one in Configure > EPG_Get.", "EPG_Get");
                return;
            }

            try
            {
                XmlDocument listings = new XmlDocument();
                using (WebClient client = new WebClient())
                using (Stream stream = client.OpenRead(this.source))
                {
                    listings.Load(stream);
                }

                List<Show> shows = new List<Show>();
                foreach (XmlElement programme in listings.SelectNodes("//programme"))
                {
                    Show show = new Show();
                    show.channel = programme.GetAttribute("channel");
                    show.start = ParseTime(programme.GetAttribute("start"));
                    show.stop = ParseTime(programme.GetAttribute("stop"));
                    XmlNode title = programme.SelectSingleNode("title");
                    if (title != null)
                        show.title = title.InnerText;
                    XmlNode category = programme.SelectSingleNode("category");
                    if (category != null)
                    {
                        show.showType = new ShowType();
                        show.showType.name = category.InnerText;
                    }
                    shows.Add(show);
                }

                new EPG_Storage().ReplaceShows(shows);
            }
            catch (Exception e)
            {
                MessageBox.Show("Listings could not be updated from " + this.source + ":\n" + e.Message, "EPG_Get");
            }
        }

        /// <summary>
        /// Reads an XMLTV time, "yyyyMMddHHmmss" with an optional offset such as " +0100", as UTC
        /// </summary>
        private static DateTime ParseTime(string time)
        {
            return DateTimeOffset.ParseExact(time, new string[] { "yyyyMMddHHmmss", "yyyyMMddHHmmss zzz" },
                CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal).UtcDateTime;
        }
    }
}
