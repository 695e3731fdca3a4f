using System.IO;
using EvExternalCppSharp;
using XmlManagedMsg;
using Xunit;

// The audit trail is one static writer, so the tests that read it run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CvXmlDiffMgr.Tests
{
    /// <summary>
    /// Makes the call that the host makes and hands back what was written to the audit trail.
    /// </summary>
    internal static class Host
    {
        public const int OperationId = 3;
        public const int UserId = 4;

        public static string CompareObj(string oldXml, string newXml, out int result, string auditXml = null)
        {
            SetAuditRequest request = new SetAuditRequest { operationId = OperationId, userId = UserId, oldXml = oldXml, newXml = newXml };
            if (auditXml != null)
                request.auditXml = (GuiAuditState)XMLDecoder.ReadXml(auditXml, null);
            StringWriter trail = new StringWriter();
            EvGuiAuditCppSharp.AuditTrail = trail;
            result = CvObjectComparerWrapper.CompareObj(XMLEncoder.encode(request));
            return trail.ToString();
        }

        public static string CompareObj(string oldXml, string newXml)
        {
            int result;
            return CompareObj(oldXml, newXml, out result);
        }
    }
}
