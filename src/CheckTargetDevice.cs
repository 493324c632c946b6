/*
 * Describes one device's outcome in a check response, with success text, a warning or an error,
 * and its key.
 */
namespace SyvoVia
{
    using System.Xml.Serialization;

    public class CheckTargetDevice
    {
        public string Success { get; set; }
        
        public Warning Warning { get; set; }
        
        public Error Error { get; set; }
        
        /// <summary>
        /// Read from an XML attribute named key rather than a child element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("key")]
        public string deviceKey { get; set; }
    }
}
