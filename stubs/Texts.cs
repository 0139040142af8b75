// Stand-ins for the maker's Localization.Properties.Resources and ContentManager.Configuration.AppConfig,
// libraries that can't be had: the strings that SectionsSelectorForm reads, in plain English.
namespace Localization.Properties
{
    public static class Resources
    {
        public static string g_strExport { get { return "Export"; } }
        public static string g_strPrint { get { return "Print"; } }
        public static string g_strPrintPreview { get { return "Print preview"; } }
        public static string g_strGenerate { get { return "Generate"; } }
        public static string g_strSection { get { return "Section"; } }
        public static string g_strFailedToProcessReport { get { return "The report could not be processed."; } }
        public static string g_strPrintAsIs { get { return "It will be printed as it is."; } }
        public static string g_strSectionNotSelected { get { return "Please select the sections to print."; } }
    }
}

namespace ContentManager.Configuration
{
    public static class AppConfig
    {
        public static string Title { get { return "Report Manager"; } }
    }
}
