/*
 * Holds shared constants: a registry key path, the value name read under it, and a port number.
 */
namespace SyvoVia
{
    public static class Global
    {
        public const string registrySRM = "software\\VMware, Inc.\\VMware vCenter Site Recovery Manager";
        public const string keyInstallPath = "InstallPath";
        public const int commPort = 5000;
    }
}
