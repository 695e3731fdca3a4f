/*
 * Tests the result and trail of Host.CompareObj for a changed field, equal messages, an empty
 * side, different classes and malformed XML. When nothing is audited, the result is -1 and the
 * trail is empty; otherwise the result is the audit id named in the header.
 */
using Xunit;

namespace CvXmlDiffMgr.Tests
{
    public class CompareObjTests
    {
        private const string OldGroup = "<SCGRuleGroup op=\"AND\" ruleStringGenerated=\"a\" />";
        private const string NewGroup = "<SCGRuleGroup op=\"AND\" ruleStringGenerated=\"b\" />";

        [Fact]
        public void ChangedField_IsAuditedAfterTheHeader()
        {
            int result;
            string trail = Host.CompareObj(OldGroup, NewGroup, out result);

            Assert.True(result >= 1);
            // Without an audit state, the header shows the host's operation and user ids and time
            // 0.
            Assert.StartsWith($"audit {result} guiOperation={Host.OperationId} user={Host.UserId} time=0", trail);
            Assert.Contains("  msg=1426064203 params=[] old=\"\" new=\"\"", trail);
            Assert.Contains("  msg=7100008 params=[] old=\"a\" new=\"b\"", trail);
            // Entry msg 1426064203 must come before the field entry.
            Assert.True(trail.IndexOf("msg=1426064203") < trail.IndexOf("old=\"a\" new=\"b\""));
        }

        [Fact]
        public void SameMessage_GivesMinusOneAndNoAudit()
        {
            int result;
            string trail = Host.CompareObj(OldGroup, OldGroup, out result);

            Assert.Equal(-1, result);
            Assert.Equal("", trail);
        }

        [Fact]
        public void EmptyOld_AuditsTheNewValuesAsAdded()
        {
            int result;
            // An empty old side makes each set field an addition with an empty old value.
            string trail = Host.CompareObj("", NewGroup, out result);

            Assert.True(result >= 1);
            Assert.Contains("msg=7100006 params=[] old=\"\" new=\"AND\"", trail);
            Assert.Contains("msg=7100008 params=[] old=\"\" new=\"b\"", trail);
        }

        [Fact]
        public void EmptyNew_AuditsTheOldValuesAsRemoved()
        {
            int result;
            string trail = Host.CompareObj(OldGroup, "", out result);

            Assert.True(result >= 1);
            Assert.Contains("msg=7100006 params=[] old=\"AND\" new=\"\"", trail);
            Assert.Contains("msg=7100008 params=[] old=\"a\" new=\"\"", trail);
        }

        [Fact]
        public void DifferentClasses_GiveMinusOne()
        {
            int result;
            string trail = Host.CompareObj(OldGroup, "<RegistryKeyInfo keyName=\"k\" />", out result);

            Assert.Equal(-1, result);
            Assert.Equal("", trail);
        }

        [Fact]
        public void MalformedXml_GivesMinusOne()
        {
            int result;
            // The unclosed tag makes the old side unparseable, which gives -1 and an empty trail
            // rather than an exception.
            string trail = Host.CompareObj("<SCGRuleGroup op=\"AND\"", NewGroup, out result);

            Assert.Equal(-1, result);
            Assert.Equal("", trail);
        }
    }
}
