/*
 * Holds the user's options as public fields that XmlSerializer reads from and writes to config.xml
 * in ShellFolder.DocumentsFolderSys(). Instance loads that file once, on first use, and keeps the
 * object until Reload clears it; Save writes the current object back.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;
using Magic_Screenshot.s.rs;
using System.IO;

namespace Magic_Screenshot
{   
    public class Settings
    {
        public string sLocale = "ru-RU";
        /// <summary>
        /// ImageSender.Encode turns this into JPEG quality 25 + 25 × value, so the default 2 gives
        /// 75.
        /// </summary>
        public int iQualityImg = 2;
        /// <summary>
        /// Only "png" and "bmp" choose those formats; any other text encodes JPEG.
        /// </summary>
        public string sImageType = "jpeg";
        public int newsID = 0;

        public bool bCtrlPrint = true;
        public bool bAltPrint = true;
        public bool bPrint = true;
        public bool bAutoStart = false;
        public bool bShowTips = true;

        private static Settings instance;
        private static Object lockFlag = new Object();
        
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object it fills.
        /// </summary>
        public Settings()
        {

        }

        public static void Reload()
        {
            // The next Instance read loads config.xml again instead of returning the cached
            // object.
            instance = null;
        }

        [XmlIgnore]
        public static Settings Instance
        {
            get
            {
                lock (lockFlag)
                {
                    if (instance == null)
                    {
                        try
                        {
                            using (FileStream sr = new FileStream(ShellFolder.DocumentsFolderSys() + "config.xml", FileMode.Open))
                            {
                                XmlSerializer xs = new XmlSerializer(typeof(Settings));
                                instance = (Settings)xs.Deserialize(sr);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A missing, unreadable or malformed file falls back to the field
                            // defaults, which are not written to disk here.
                            instance = new Settings();
                        }
                    }
                }

                return instance;
            }
        }

        public void Save()
        {
            try
            {
                // FileMode.Create replaces any earlier file, so the XML holds only this object's
                // fields.
                using (FileStream fs = new FileStream(ShellFolder.DocumentsFolderSys() + "config.xml", FileMode.Create))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(Settings));
                    xs.Serialize(fs, this);
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors go to the web service instead of being thrown, so callers cannot tell
                // that saving failed.
                ServiceTools.WriteToWebService("Save settings", ex);
            }
        }
    }
}
