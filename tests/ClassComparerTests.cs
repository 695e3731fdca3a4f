/*
 * Tests the per-class custom comparers, either through full compares with Host.CompareObj or by
 * calling one CvCustomComparer method through Run. Each assertion matches one trail entry: a
 * message id, pipe-separated parameters, the old and new values, and for list edits the list
 * operation.
 */
using System.IO;
using EvExternalCppSharp;
using Xunit;
using static CvXmlDiffMgr.CvObjectDiff;

namespace CvXmlDiffMgr.Tests
{
    public class ClassComparerTests
    {
        /// <summary>
        /// A delegate type is needed because the comparer methods take the audit by ref, which Func
        /// and Action cannot express; for the same reason the lambdas spell out their parameter
        /// types.
        /// </summary>
        private delegate bool Comparer(CvCustomComparer comparer, ref EvGuiAuditCppSharp audit);

        /// <summary>
        /// Runs one comparer method on a new audit, commits it and gives back the trail.
        /// </summary>
        private static string Run(Comparer call)
        {
            StringWriter trail = new StringWriter();
            EvGuiAuditCppSharp.AuditTrail = trail;
            EvGuiAuditCppSharp audit = new EvGuiAuditCppSharp();
            call(new CvCustomComparer(), ref audit);
            // Committing the audit moves its entries into the trail before the trail is read.
            audit.guiAudit(0, 0, true);
            return trail.ToString();
        }

        [Fact]
        public void Firewall_AuditsEachChangedProperty()
        {
            string trail = Host.CompareObj("<FirewallExtendedProperties defaultOutgoingProtocol=\"HTTP\" />",
                "<FirewallExtendedProperties defaultOutgoingProtocol=\"HTTPS\" useWildcardProxy=\"true\" />");

            // A changed protocol puts both values in the parameters and leaves old and new empty;
            // the added flag appears as the parameter True.
            Assert.Contains("  msg=1426064825 params=[HTTP|HTTPS] old=\"\" new=\"\"", trail);
            Assert.Contains("  msg=1426064826 params=[True] old=\"\" new=\"\"", trail);
        }

        [Fact]
        public void ActivityControl_AuditsTheFlagAndTheDelay()
        {
            const string disabled = "<ActivityControlOptions activityType=\"kEntityActivityBackup\" enableAfterADelay=\"true\"><dateTime timeValue=\"10:00\" /></ActivityControlOptions>";
            string trail = Host.CompareObj("<ActivityControlOptions activityType=\"kEntityActivityBackup\" enableActivityType=\"true\" />", disabled);

            // Dropping enableActivityType while a type is set audits the flag from true to false,
            // and the delay time appears as a new value.
            Assert.Contains("  msg=1426064364 params=[kEntityActivityBackup] old=\"true\" new=\"false\"", trail);
            Assert.Contains("  msg=1426064365 params=[kEntityActivityBackup] old=\"\" new=\"10:00\"", trail);

            // With an empty old message, the flag is audited as added: false, with no old value.
            trail = Host.CompareObj("", disabled);
            Assert.Contains("  msg=1426064364 params=[kEntityActivityBackup] old=\"\" new=\"false\"", trail);

            // Without an activityType no flag entry is written, only msg 1426064203, the same
            // entry that a changed SCGRuleGroup gives.
            trail = Host.CompareObj("", "<ActivityControlOptions enableActivityType=\"true\" />");
            Assert.Contains("  msg=1426064203 ", trail);
            Assert.DoesNotContain("msg=1426064364", trail);
        }

        [Fact]
        public void ActivityControl_TypeChange_IsSentAsRemoveAndAdd()
        {
            // A changed activity type is not audited as one change: the old type's flag is removed
            // with its old value true, and the new type's flag is added as false.
            string trail = Run((CvCustomComparer c, ref EvGuiAuditCppSharp a) => c.ActivityControlOptionsComparer(
                "<ActivityControlOptions activityType=\"kEntityActivityBackup\" enableActivityType=\"true\" />",
                "<ActivityControlOptions activityType=\"kEntityActivityRestore\" />",
                ref a, OperationType.ModifyOperation, CvXmlDiffViewOperation.Change));

            Assert.Contains("  msg=1426064364 params=[kEntityActivityBackup] old=\"true\" new=\"\"", trail);
            Assert.Contains("  msg=1426064364 params=[kEntityActivityRestore] old=\"\" new=\"false\"", trail);
        }

        [Fact]
        public void Association_ChangedEntity_IsRemovedAndAdded()
        {
            const string oldXml = "<SecurityAssociation><entityAssociated clientName=\"c1\" /></SecurityAssociation>";
            string trail = Host.CompareObj(oldXml, "<SecurityAssociation><entityAssociated clientGroupName=\"g1\" clientName=\"c2\" /></SecurityAssociation>");

            // Each entity name in the parameters is followed by a pipe, so c1 gives c1| and the
            // group and client give g1|c2|.
            Assert.Contains("  msg=1426064593 params=[c1|] old=\"true\" new=\"\"", trail);
            Assert.Contains("  msg=1426064592 params=[g1|c2|] old=\"\" new=\"true\"", trail);

            int result;
            // Names that differ only in case count as equal, giving an empty trail and a result of
            // -1.
            Assert.Equal("", Host.CompareObj(oldXml, oldXml.Replace("c1", "C1"), out result));
            Assert.Equal(-1, result);
        }

        /// <summary>
        /// When several names are set, only some are listed: storage policy and copy are chosen
        /// over category, and category and permission over role.
        /// </summary>
        [Theory]
        [InlineData("<GenericEntity storagePolicyName=\"sp\" copyName=\"cp\" categoryName=\"cat\" />", "msg=1426064599 params=[sp|cp|]")]
        [InlineData("<GenericEntity clientName=\"c\" appName=\"app\" instanceName=\"in\" />", "msg=1426064595 params=[c|app|in|]")]
        [InlineData("<GenericEntity categoryName=\"cat\" permissionName=\"p\" roleName=\"r\" />", "msg=1426064590 params=[cat|p|]")]
        public void Association_NamesFollowThePrecedenceChain(string entity, string expected)
        {
            string trail = Run((CvCustomComparer c, ref EvGuiAuditCppSharp a) => c.GenericEntityComparer(
                "", entity, ref a, OperationType.ModifyOperation, CvXmlDiffViewOperation.Add));

            Assert.Contains("  " + expected + " old=\"\" new=\"true\"", trail);
        }

        [Fact]
        public void Association_ExcludeFlag_IsAChangeAndAParameter()
        {
            string trail = Run((CvCustomComparer c, ref EvGuiAuditCppSharp a) => c.GenericEntityComparer(
                "<GenericEntity roleName=\"r\" />", "<GenericEntity roleName=\"r\"><flags exclude=\"true\" /></GenericEntity>",
                ref a, OperationType.ModifyOperation, CvXmlDiffViewOperation.Change));

            // Setting exclude to true on the same role removes the plain entry and adds one whose
            // last parameter is marked Excluded; exclude false counts as no change.
            Assert.Contains("  msg=1426064589 params=[r|] old=\"true\" new=\"\"", trail);
            Assert.Contains("  msg=1426064589 params=[r| Excluded] old=\"\" new=\"true\"", trail);

            trail = Run((CvCustomComparer c, ref EvGuiAuditCppSharp a) => c.GenericEntityComparer(
                "<GenericEntity roleName=\"r\" />", "<GenericEntity roleName=\"r\"><flags exclude=\"false\" /></GenericEntity>",
                ref a, OperationType.ModifyOperation, CvXmlDiffViewOperation.Change));
            Assert.DoesNotContain("msg=1426064589", trail);
        }

        [Theory]
        [InlineData("SCGRuleGroup")]
        [InlineData("SmartFolderRuleGroup")]
        public void RuleCriteria_AddedAndRemoved_AreListEntries(string group)
        {
            string trail = Host.CompareObj(
                $"<{group} op=\"OR\"><rules><rule ruleStringGenerated=\"x\" /></rules><rules><rule ruleStringGenerated=\"y\" /></rules></{group}>",
                $"<{group} op=\"OR\"><rules><rule ruleStringGenerated=\"x\" /></rules><rules><rule ruleStringGenerated=\"z\" /></rules></{group}>");

            // Only the edited list item is audited. z, which takes the place of y, comes with
            // APPEND_REMOVE_KEEP, and y comes with APPEND_REMOVE_REMOVE, each written as the
            // enum's integer after list=. The unchanged x appears nowhere.
            Assert.Contains("  msg=1426064720 params=[] old=\"\" new=\"z\" list=" + (int)Edge.GUIAuditManager.ListOperationType.APPEND_REMOVE_KEEP, trail);
            Assert.Contains("  msg=1426064720 params=[] old=\"y\" new=\"\" list=" + (int)Edge.GUIAuditManager.ListOperationType.APPEND_REMOVE_REMOVE, trail);
            Assert.DoesNotContain("\"x\"", trail);
        }
    }
}
