using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace com.evvonia
{
    /// <summary>
    /// EPG_Storage stores the listings, the show types and the shows, in one storage file
    /// Where that file is, is kept in EPG_Storage.config
    /// </summary>
    internal class EPG_Storage
    {
        private string storagePath = "EPG_Storage.dat";
        private List<ShowType> showTypes = new List<ShowType>();
        private List<Show> shows = new List<Show>();

        public string StoragePath
        {
            get
            {
                return this.storagePath;
            }
            set
            {
                this.storagePath = value;
            }
        }

        public List<ShowType> ShowTypes
        {
            get
            {
                return this.showTypes;
            }
        }

        public List<Show> Shows
        {
            get
            {
                return this.shows;
            }
        }

        /// <summary>
        /// Constructor reads the setting, then the storage file
        /// A missing file leaves the default path or an empty store
        /// </summary>
        public EPG_Storage()
        {
            if (File.Exists(@"EPG_Storage.config"))
                this.storagePath = File.ReadAllText(@"EPG_Storage.config");

            if (File.Exists(this.storagePath))
            {
                using (Stream iFile = File.Open(this.storagePath, FileMode.Open))
                {
                    object[] data = (object[])new BinaryFormatter().Deserialize(iFile);
                    this.showTypes = (List<ShowType>)data[0];
                    this.shows = (List<Show>)data[1];
                }
            }
        }

        /// <summary>
        /// Stores a show type unless one of that name is stored already
        /// </summary>
        public void AddShowType(ShowType showType)
        {
            this.StoreShowType(showType);
            this.Save();
        }

        /// <summary>
        /// Replaces the stored shows with the ones given, and stores their types
        /// </summary>
        public void ReplaceShows(List<Show> newShows)
        {
            this.shows = newShows;
            foreach (Show show in newShows)
            {
                if (show.showType != null)
                    this.StoreShowType(show.showType);
            }
            this.Save();
        }

        private void StoreShowType(ShowType showType)
        {
            if (!this.showTypes.Exists(stored => stored.name == showType.name))
                this.showTypes.Add(showType);
        }

        private void Save()
        {
            using (Stream iFile = File.Open(this.storagePath, FileMode.Create))
            {
                new BinaryFormatter().Serialize(iFile, new object[] { this.showTypes, this.shows });
            }
        }

        /// <summary>
        /// Method to store the setting
        /// </summary>
        public void SaveConfig()
        {
            File.WriteAllText(@"EPG_Storage.config", this.storagePath);
        }

        public void ShowConfig()
        {
            // A form shown with ShowDialog is not disposed when it closes, so it is released here.
            using (EPG_StorageForm storageForm = new EPG_StorageForm(this))
            {
                storageForm.ShowDialog();
            }
        }
    }
}
