/*
 * Runs the CultureGet program's entry point and its text logger, then reads back the files they
 * write under the common application data folder. One test checks the exit value and the XML
 * attributes, and the other checks that DumpLog prints logged entries in order.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using Xunit;

namespace CultureGet.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Both tests expect the program's files in this Melvebex/Dockworks folder.
        /// </summary>
        private static String FileInLogDir(String name)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Melvebex", "Dockworks", name);
        }

        [Fact]
        public void MainWritesCultureAndUserAndReturns55()
        {
            // Set before Main runs so the first Attibutes element records fr-FR.
            CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
            // Main gets an empty argument array, and its boxed return value is compared with 55.
            object result = typeof(Program).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            Assert.Equal(55, result);

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(FileInLogDir("DockWorksInfo.xml"));
            XmlNodeList attibutes = xmlDoc.SelectNodes("/MelvebexDockWorks/UserEnv/Attibutes");
            Assert.Equal("fr-FR", ((XmlElement)attibutes[0]).GetAttribute("CurrentLang"));
            Assert.Equal(Environment.UserName, ((XmlElement)attibutes[1]).GetAttribute("CurrentUser"));
        }

        [Fact]
        public void MyLoggerTxtEntriesComeBackThroughDumpLog()
        {
            // Unique GUIDs keep entries from earlier runs in the same log from passing the checks.
            String first = Guid.NewGuid().ToString();
            String second = Guid.NewGuid().ToString();
            Program.MyLoggerTxt(first);
            Program.MyLoggerTxt(second);

            StringWriter console = new StringWriter();
            Console.SetOut(console);
            using (StreamReader r = File.OpenText(FileInLogDir("CultureGetlog.txt")))
            {
                Program.DumpLog(r);
            }
            String output = console.ToString();
            Assert.Contains("Log Entry : ", output);
            // Passes only if the first entry is found and appears before the second; a missing
            // second entry gives an upper bound of -1 and fails.
            Assert.InRange(output.IndexOf("  :" + first), 0, output.IndexOf("  :" + second));
        }
    }
}
