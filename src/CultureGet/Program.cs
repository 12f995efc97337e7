/*
 * Records the current UI culture name and user name in an XML file under a shared application-data
 * folder, and provides helpers that append timestamped entries to a text log there or echo a
 * reader's lines to the console. GetLogPath supplies the folder for both files.
 */
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Threading;
using System;

namespace CultureGet
{
    class Program
    {
        private static String GetLogPath()
        {
            string strLogDir = null;
            try
            {
                strLogDir = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Melvebex", "Dockworks") + Path.DirectorySeparatorChar; 
                if (!Directory.Exists(strLogDir))
                {
                    Directory.CreateDirectory(strLogDir);
                }
            }
            catch
            {
                strLogDir = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar;
            }
            return strLogDir;
        }

        public static void Log(String logMessage, TextWriter w)
        {
            w.Write("Log Entry : ");
            w.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(),
                DateTime.Now.ToLongDateString());
            w.WriteLine("  :{0}", logMessage);
            w.WriteLine("-------------------------------");
        }


        public static void DumpLog(StreamReader r)
        {
            String line;
            while ((line = r.ReadLine()) != null)
            {
                Console.WriteLine(line);
            }
        }

        public static void MyLoggerTxt(string strLog)
        {
            String strOutputFile = GetLogPath() + "CultureGetlog.txt";
            // File.AppendText creates the file if it is absent, and the using block closes it
            // after each entry, so every call reopens the file.
            using (StreamWriter w = File.AppendText(strOutputFile))
            {
                Log(strLog, w);
            }
        }


        static int Main(string[] args)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement newElem = xmlDoc.CreateElement("MelvebexDockWorks");
            xmlDoc.AppendChild(newElem);

            XmlElement childElem = xmlDoc.CreateElement("UserEnv");
            newElem.AppendChild(childElem);

            XmlElement grandElem = xmlDoc.CreateElement("Attibutes");
            grandElem.SetAttribute("CurrentLang", Thread.CurrentThread.CurrentUICulture.Name);
            childElem.AppendChild(grandElem);

            // A second sibling element with the same name holds the user, so each value sits on
            // its own element.
            XmlElement grandElemx = xmlDoc.CreateElement("Attibutes");
            grandElemx.SetAttribute("CurrentUser", System.Environment.UserName);
            childElem.AppendChild(grandElemx);

            String strOutputFile = GetLogPath() + "DockWorksInfo.xml";

            // Save replaces any earlier file at this path, so only the latest run's values remain.
            xmlDoc.Save(strOutputFile);

            return (55);
        }
    }
}
