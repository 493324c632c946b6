/*
 * Root type for an XML Response element that carries the test-failover-start check results.
 */
namespace SyvoVia
{
    using System.Xml.Serialization;

    /// <summary>
    /// Shares its root name and namespace with checkFailoverRsp, so the type picked for
    /// deserialization decides which results element is read.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.vmware.com/srm/sra/v2", ElementName="Response", DataType="string", IsNullable=true)]
    public class checkTestFailoverStartRsp
    {
        public CheckTestFailoverStartResults CheckTestFailoverStartResults { get; set; }
    }
}
