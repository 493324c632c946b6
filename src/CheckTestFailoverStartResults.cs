/*
 * Holds the target-device list carried under a test-failover-start check results element.
 */
namespace SyvoVia
{
    using System.Xml.Serialization;

    public class CheckTestFailoverStartResults
    {
        public CheckTargetDevices TargetDevices { get; set; }
    }
}
