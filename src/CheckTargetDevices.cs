/*
 * Holds a list of CheckTargetDevice entries that XmlSerializer reads and writes as repeated
 * TargetDevice elements.
 */
namespace SyvoVia
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class CheckTargetDevices
    {
        [System.Xml.Serialization.XmlElement(ElementName = "TargetDevice")]
        public List<CheckTargetDevice> targetDeviceList = new List<CheckTargetDevice>();
    }
}
