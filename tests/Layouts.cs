/*
 * Writes test layout files under the program's start folder and records each file and every folder
 * it had to create, so Dispose can remove them in reverse of how they were made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ReportManager.Tests
{
    /// <summary>
    /// Layout files under the start folder's ReportModel\Layout or ReportModelCustom\Layout, where
    /// CustomFunc.GetFileReport looks; they and the folders made for them go on Dispose.
    /// </summary>
    public class Layouts : IDisposable
    {
        /// <summary>
        /// A minimal report definition in the 2016 namespace, with the section and parameter-layout
        /// blocks that ConvertReport is tested to drop.
        /// </summary>
        public static readonly string[] Rdl =
        {
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>",
            "<Report xmlns=\"http://schemas.microsoft.com/sqlserver/reporting/2016/01/reportdefinition\">",
            "  <ReportSections>",
            "    <ReportSection>",
            "      <Body />",
            "    </ReportSection>",
            "  </ReportSections>",
            "  < ReportParametersLayout >",
            "    <GridLayoutDefinition />",
            "  </ReportParametersLayout>",
            "  <DataSets />",
            "</Report>"
        };

        private readonly List<string> made = new List<string>();

        public string Write(string folder, string layout)
        {
            string dir = Path.Combine(Application.StartupPath, folder, "Layout");
            // Walks up from the Layout folder, recording each missing folder from deepest to
            // shallowest until one exists.
            for (string d = dir; !Directory.Exists(d); d = Path.GetDirectoryName(d)) made.Add(d);
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, layout + ".rdl");
            File.WriteAllLines(file, Rdl);
            // The file goes to the front so Dispose deletes it before its folders, and those
            // deepest first, each empty by the time it is removed.
            made.Insert(0, file);
            return file;
        }

        public void Dispose()
        {
            foreach (string path in made)
            {
                if (File.Exists(path)) File.Delete(path);
                else if (Directory.Exists(path)) Directory.Delete(path);
            }
        }
    }
}
