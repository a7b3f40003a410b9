using NLog;

namespace Packaging_Tool.global
{
    /// <summary>
    /// Info and above go to Packaging-Tool.log beside the program.
    /// </summary>
    internal static class GlobalLogging
    {
        public static readonly Logger log = LogManager.Setup()
            .LoadConfiguration(builder => builder.ForLogger().FilterMinLevel(LogLevel.Info).WriteToFile("${basedir}/Packaging-Tool.log"))
            .GetCurrentClassLogger();
    }
}
