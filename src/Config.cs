using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;

namespace com.evvonia
{
    /// <summary>
    /// Config class stores configurable program parameters
    /// The key parameters are window position, size and opacity
    /// </summary>
	[Serializable]
    internal class Config : ISerializable
    {
        /// <summary>
        /// All settings are static. A Config instance holds no state of its own and exists only so
        /// the formatter has an object to write or read.
        /// </summary>
        private static bool maximized;
        private static int x;
        private static int y;
        private static int width;
        private static int height;
        private static double opacity;

        public static bool Maximized
        {
            get
            {
                return Config.maximized;
            }
            set
            {
                Config.maximized = value;
            }
        }

        public static int X
        {
            get
            {
                return Config.x;
            }
            set
            {
                Config.x = value;
            }
        }

        public static int Y
        {
            get
            {
                return Config.y;
            }
            set
            {
                Config.y = value;
            }
        }

        public static int Width
        {
            get
            {
                return Config.width;
            }
            set
            {
                Config.width = value;
            }
        }

        public static int Height
        {
            get
            {
                return Config.height;
            }
            set
            {
                Config.height = value;
            }
        }

        public static double Opacity
        {
            get
            {
                return Config.opacity;
            }
            set
            {
                Config.opacity = value;
            }
        }
		
		public Config()
        {
        }

        /// <summary>
        /// Constructor to read config stored as a file
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="ctxt">Serialization context</param>
        public Config(SerializationInfo info, StreamingContext ctxt)
        {
            // Deserializing writes straight into the static fields, so reading the file changes
            // the live settings. A key absent from the file makes GetValue throw
            // SerializationException.
            Config.Maximized = (bool)info.GetValue("maximized", typeof(bool));
            Config.X = (int)info.GetValue("x", typeof(int));
            Config.Y = (int)info.GetValue("y", typeof(int));
            Config.Width = (int)info.GetValue("width", typeof(int));
            Config.Height = (int)info.GetValue("height", typeof(int));
            Config.Opacity = (double)info.GetValue("opacity", typeof(double));
        }

        /// <summary>
        /// GetObjectData method to store config to file
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="ctxt">Serialization context</param>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // Key names and types must stay in step with the deserialization constructor above.
            info.AddValue("maximized", Config.Maximized);
            info.AddValue("x", Config.X);
            info.AddValue("y", Config.Y);
            info.AddValue("width", Config.Width);
            info.AddValue("height", Config.Height);
            info.AddValue("opacity", Config.Opacity);
        }

        /// <summary>
        /// Method to store the config file
        /// </summary>
        public static void Save()
        {
            Config con = new Config();
            // FileMode.Create truncates any existing file. The relative path resolves against the
            // current working directory.
            Stream iFile = File.Open(@"EPG.config", FileMode.Create);
            BinaryFormatter formatter = new BinaryFormatter();

            // Only an IOException during the write is absorbed, and the file can then be left
            // empty or partial.
            try
            {
                formatter.Serialize(iFile, con);
            }
            catch (IOException)
            {
            }
            finally
            {
                iFile.Close();
            }

        }

        /// <summary>
        /// Method to load the config file
        /// </summary>
        public static void Load()
        {
            // When no file exists this throws FileNotFoundException before the try, so it reaches
            // the caller.
            Stream iFile = File.Open(@"EPG.config", FileMode.Open);
            BinaryFormatter formatter = new BinaryFormatter();
            // The binder accepts only Config, so any other type in the stream ends in
            // SerializationException.
            formatter.Binder = new ConfigBinder();

            try
            {
                // The settings take effect through the deserialization constructor, so the object
                // read is not kept.
                formatter.Deserialize(iFile);
            }
            catch(TargetInvocationException)
            {
            }
            catch (SerializationException)
            {
                // The caller is told as for a missing file, so it writes its defaults over the
                // unreadable file instead of applying the zero position and size.
                throw new FileNotFoundException("EPG.config cannot be read", "EPG.config");
            }
            finally
            {
                iFile.Close();
            }
		}
		
		public static DialogResult ShowConfig(IWin32Window parent)
        {
            ConfigForm configForm = new ConfigForm();

            DialogResult retVal = configForm.ShowDialog(parent);

            // A form shown with ShowDialog is not disposed when it closes, so it is released here.
            configForm.Dispose();
            configForm = null;

            return retVal;
        }

        /// <summary>
        /// Restricts deserialization of the config file to the Config type
        /// </summary>
        private sealed class ConfigBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the full type name is compared. The assembly name is ignored.
                if (typeName == typeof(Config).FullName)
                    return typeof(Config);

                throw new SerializationException("Unexpected type in config file: " + typeName);
            }
        }
        

    }
}
