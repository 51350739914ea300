/*
 * Holds the compile-time settings shared across the plugin: the license module id for the entry
 * point, plus the Sentry, release and naming values used for logger setup and tags.
 */
namespace Plugin
{
    public static class Consts
    {
        public const int PluginLicenseModuleId = 21016318;

        public const string SentryDsn = "https://<public-key>@sentry.example/<project-id>";
        public const string ElkUrl = "https://logs.example";
        public const string ReleaseVersion = "10.6.4";
        public const string ReleaseType = "dev";

        public const string ProjectName = "iiko-sailplay";
        public const string SourceName = "plugin";
        public const string PluginName = "SailPlayPlugin";
    }
}
