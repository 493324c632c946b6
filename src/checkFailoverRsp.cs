/*
 * Root type for an XML Response element that carries the check-failover results.
 */
namespace SyvoVia
{
    using System.Xml.Serialization;

    /// <summary>
    /// IsNullable lets the root be read or written as a nil element.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.vmware.com/srm/sra/v2", ElementName="Response", DataType="string", IsNullable=true)]
    public class checkFailoverRsp
    {
        public CheckFailoverResults CheckFailoverResults { get; set; }
    }
}
