/*
 * Checks how a compare uses audit context supplied by the caller. An audit state passed as XML to
 * Host.CompareObj is restored into the committed audit. An audit object handed to CvObjectComparer
 * stays usable after CompareObj and can take further entries that the caller commits itself.
 */
using System;
using System.IO;
using System.Linq;
using EvExternalCppSharp;
using Xunit;

namespace CvXmlDiffMgr.Tests
{
    public class CallerAuditTests
    {
        /// <summary>
        /// The two groups differ only in ruleStringGenerated, so the expected diff entry is msg
        /// 7100008 going from a to b.
        /// </summary>
        private const string OldGroup = "<SCGRuleGroup ruleStringGenerated=\"a\" />";
        private const string NewGroup = "<SCGRuleGroup ruleStringGenerated=\"b\" />";

        [Fact]
        public void AuditState_IsRestoredAndCommittedWithTheDiff()
        {
            const string state = "<GuiAuditState guiOperationId=\"77\" userId=\"5\">"
                + "<entries messageId=\"42\" oldValue=\"o\" newValue=\"n\"><parameters>p</parameters></entries></GuiAuditState>";
            long before = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            int result;
            // Carriage returns are dropped so that splitting on newline gives the same lines
            // whatever line ending the trail uses.
            string[] lines = Host.CompareObj(OldGroup, NewGroup, out result, state).Replace("\r", "").Split('\n');
            long after = DateTimeOffset.UtcNow.ToUnixTimeSeconds();

            string header = $"audit {result} guiOperation=77 user=5 time=";
            Assert.StartsWith(header, lines[0]);
            // With a restored state, the header carries the current Unix time in seconds instead
            // of time=0, so the time must fall between the clock readings taken before and after
            // the call.
            long time = long.Parse(lines[0].Substring(header.Length));
            Assert.InRange(time, before, after);
            // The entry taken from the state comes right after the header, ahead of the entries
            // the diff adds.
            Assert.Equal("  msg=42 params=[p] old=\"o\" new=\"n\"", lines[1]);
            Assert.Contains("  msg=7100008 params=[] old=\"a\" new=\"b\"", lines.Skip(2));
        }

        [Fact]
        public void CallersAudit_StaysOpenAfterTheCompare()
        {
            StringWriter trail = new StringWriter();
            EvGuiAuditCppSharp.AuditTrail = trail;
            EvGuiAuditCppSharp audit = new EvGuiAuditCppSharp();
            audit.setGUIAuditOperation(9, 8);

            int first = new CvObjectComparer(9, 8, OldGroup, NewGroup, audit, 0).CompareObj();
            EvMessageContainerCppSharp entry = new EvMessageContainerCppSharp();
            entry.SetMessageID(43, true);
            audit.addGUIAuditParam(entry, "x", "y");
            audit.guiAudit(0, 0, true);

            Assert.True(first >= 1);
            // The compare commits under its own id, so the caller's audit takes the next id, and
            // its later commit starts with the entry added after the compare.
            Assert.Equal(first + 1, audit.GetAuditOperationId());
            Assert.Contains($"audit {first + 1} guiOperation=9 user=8 time=0\n  msg=43 params=[] old=\"x\" new=\"y\"", trail.ToString().Replace("\r", ""));
        }
    }
}
