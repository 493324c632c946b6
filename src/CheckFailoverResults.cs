/*
 * Holds the target-device list carried under a check-failover results element.
 */
namespace SyvoVia
{
    using System.Xml.Serialization;

    public class CheckFailoverResults
    {
        public CheckTargetDevices TargetDevices { get; set; }
    }
}
