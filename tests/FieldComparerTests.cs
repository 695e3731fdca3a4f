/*
 * Tests the custom comparers of single fields, which turn numeric status and flag values into text
 * or choose a message by bit. The theories run full compares through Host.CompareObj, while the
 * last two tests call GetAlertStatus and UMDSProviderStatusComparer directly.
 */
using System.IO;
using AppMsg;
using EvExternalCppSharp;
using Xunit;
using static CvXmlDiffMgr.CvObjectDiff;

namespace CvXmlDiffMgr.Tests
{
    public class FieldComparerTests
    {
        /// <summary>
        /// Alert status 5 is 1 + 4, which renders as Disabled,Job based. UMDSProvider flags going
        /// from 2 to 3 sets bit 0, which is audited as Enabled.
        /// </summary>
        [Theory]
        [InlineData("<Alert status=\"0\" />", "<Alert status=\"5\" />", "msg=7700001 params=[] old=\"Enabled\" new=\"Disabled,Job based\"")]
        [InlineData("<MetricsAlert status=\"0\" />", "<MetricsAlert status=\"1\" />", "msg=7700007 params=[] old=\"Enabled\" new=\"Disabled\"")]
        [InlineData("<Alert outputLocation=\"0\" />", "<Alert outputLocation=\"1\" />", "msg=587205782 params=[] old=\"Use Local Drive\" new=\"Use Network Share\"")]
        [InlineData("<UMDSProvider flags=\"2\" />", "<UMDSProvider flags=\"3\" />", "msg=1426065117 params=[Enabled] old=\"\" new=\"\"")]
        [InlineData("<UMDSProvider status=\"1\" />", "<UMDSProvider status=\"0\" />", "msg=1426063581 params=[] old=\"\" new=\"\"")]
        [InlineData("<UMDSProvider status=\"0\" />", "<UMDSProvider status=\"1\" />", "msg=1426063580 params=[] old=\"\" new=\"\"")]
        public void FieldComparer_WritesItsEntry(string oldXml, string newXml, string expected)
        {
            // The newline after the expected text makes the entry end there, with no list suffix.
            Assert.Contains("  " + expected + "\n", Host.CompareObj(oldXml, newXml).Replace("\r", ""));
        }

        /// <summary>
        /// Values that render alike give no entry: Alert status 2 and 0 both read Enabled, and
        /// UMDSProvider flags 1 and 3 share bit 0.
        /// </summary>
        [Theory]
        [InlineData("<Alert status=\"2\" />", "<Alert status=\"0\" />", "msg=7700001")]
        [InlineData("<MetricsAlert status=\"1\" />", "<MetricsAlert status=\"3\" />", "msg=7700007")]
        [InlineData("<UMDSProvider flags=\"1\" />", "<UMDSProvider flags=\"3\" />", "msg=1426065117")]
        public void FieldComparer_SameRenderedStatus_WritesNoEntry(string oldXml, string newXml, string absent)
        {
            Assert.DoesNotContain(absent, Host.CompareObj(oldXml, newXml));
        }

        [Fact]
        public void SupportedSolutions_RemovedBitsBeforeAddedBits()
        {
            // 9 is 8 + 1 and 3 is 2 + 1, so bit 8 is dropped and audited as Analyze, and bit 2 is
            // added and audited as Archive; the removal must come first.
            string trail = Host.CompareObj("<IDAGroupEntity supportedSolutions=\"9\" />", "<IDAGroupEntity supportedSolutions=\"3\" />");

            int removed = trail.IndexOf("  msg=1426065200 params=[Analyze] old=\"\" new=\"\"");
            int added = trail.IndexOf("  msg=1426065199 params=[Archive] old=\"\" new=\"\"");
            Assert.True(removed > 0);
            Assert.True(added > removed);
        }

        [Fact]
        public void AlertStatus_NamesItsBits()
        {
            Assert.Equal("Enabled", CvCustomComparer.GetAlertStatus(2));
            // Bits 1, 4 and 16 each add their label after Disabled; without bit 1 the text starts
            // with Enabled, and bit 2 alone adds nothing.
            Assert.Equal("Disabled,Job based,Send individual notification for each alert selected", CvCustomComparer.GetAlertStatus(1 + 4 + 16));
            Assert.Equal("Enabled,Subscription based,Query is disabled", CvCustomComparer.GetAlertStatus(128 + 512));
            Assert.Equal("Enabled,Send individual notification for each backed up Discovered Virtual machine selected", CvCustomComparer.GetAlertStatus(1024));
        }

        [Fact]
        public void ProviderStatus_FollowsBitZeroOnly()
        {
            UMDSProvider holder = new UMDSProvider();
            // The comparer is given the message and the field it works on, here the second field
            // of a new UMDSProvider.
            CvCustomComparer comparer = new CvCustomComparer { objectForDiff = holder, fieldInfo = holder.getAllFields()[1] };
            StringWriter trail = new StringWriter();
            EvGuiAuditCppSharp.AuditTrail = trail;
            EvGuiAuditCppSharp audit = new EvGuiAuditCppSharp();

            // Only bit 0 counts: 1 to 3 and 2 to 4 keep it unchanged and return false, while 3 to
            // 2 clears it, returns true and leaves entry 1426063581 last in the trail.
            Assert.False(comparer.UMDSProviderStatusComparer("1", "3", ref audit, OperationType.ModifyOperation, CvXmlDiffViewOperation.Change));
            Assert.False(comparer.UMDSProviderStatusComparer("2", "4", ref audit, OperationType.ModifyOperation, CvXmlDiffViewOperation.Change));
            Assert.True(comparer.UMDSProviderStatusComparer("3", "2", ref audit, OperationType.ModifyOperation, CvXmlDiffViewOperation.Change));
            audit.guiAudit(0, 0, true);
            Assert.EndsWith("  msg=1426063581 params=[] old=\"\" new=\"\"", trail.ToString().TrimEnd());
        }
    }
}
