/*
 * Runs whole comparisons through Host.CompareObj and asserts on the lines it writes to the audit
 * trail. Each line has a message number, params, old and new values, and, for list items, a list
 * value. SubTask builds list entries as XML fragments, and Lines turns the trail into lines that
 * can be compared. The tests cover nested changes, a root object that has a description, and list
 * items matched by their key or description.
 */
using System;
using System.Linq;
using Xunit;

namespace CvXmlDiffMgr.Tests
{
    public class NestedAndListTests
    {
        /// <summary>
        /// The name is inserted without escaping, so callers pass plain text with no quotes or
        /// angle brackets.
        /// </summary>
        private static string SubTask(int id, string name)
        {
            return $"<subTasks><subTask subTaskId=\"{id}\" subTaskName=\"{name}\" /></subTasks>";
        }

        private static string[] Lines(string trail)
        {
            // Dropping empty entries and trailing '\r' lets the expected arrays match whether the
            // trail uses "\n" or "\r\n" line endings.
            return trail.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToArray();
        }

        [Fact]
        public void NestedChange_IsWrittenWithTheObjectsAboveIt()
        {
            string trail = Host.CompareObj("<TaskInfo>" + SubTask(2, "Copy") + "</TaskInfo>", "<TaskInfo>" + SubTask(2, "Aux copy") + "</TaskInfo>");

            // Skip(1) leaves out the trail's first line. The remaining lines must match exactly
            // and in order: lines for the objects above the change come first, and the field
            // change "Copy" to "Aux copy" comes last.
            Assert.Equal(new[]
            {
                "  msg=1426064203 params=[] old=\"\" new=\"\"",
                "  msg=7300001 params=[] old=\"Aux copy\" new=\"Aux copy\" list=1",
                "  msg=7300003 params=[] old=\"\" new=\"\"",
                "  msg=7300005 params=[] old=\"Copy\" new=\"Aux copy\""
            }, Lines(trail).Skip(1));
        }

        [Fact]
        public void DescribedRoot_IsWrittenUnderItsClassMessage()
        {
            string trail = Host.CompareObj("<RegistryKeyInfo keyName=\"k1\" />", "<RegistryKeyInfo keyName=\"k2\" />");

            // Before the changed field, the root gets a line whose old and new values are both the
            // new key "k2".
            Assert.Equal(new[]
            {
                "  msg=1426064203 params=[] old=\"\" new=\"\"",
                "  msg=7100038 params=[] old=\"k2\" new=\"k2\"",
                "  msg=7100039 params=[] old=\"k1\" new=\"k2\""
            }, Lines(trail).Skip(1));
        }

        [Fact]
        public void ListItems_AreMatchedByKey()
        {
            // Id 2 is in both lists and is matched by its key, so its rename is a change. Id 1
            // appears only as removed (list=2), and id 3 appears only as added (list=3).
            string trail = Host.CompareObj("<TaskInfo>" + SubTask(1, "Backup") + SubTask(2, "Copy") + "</TaskInfo>",
                "<TaskInfo>" + SubTask(2, "Aux copy") + SubTask(3, "Verify") + "</TaskInfo>");

            Assert.Contains("  msg=7300005 params=[] old=\"Copy\" new=\"Aux copy\"", trail);
            Assert.Contains("  msg=7300001 params=[] old=\"Backup\" new=\"\" list=2", trail);
            Assert.Contains("  msg=7300005 params=[] old=\"Backup\" new=\"\"", trail);
            Assert.Contains("  msg=7300001 params=[] old=\"\" new=\"Verify\" list=3", trail);
            Assert.Contains("  msg=7300005 params=[] old=\"\" new=\"Verify\"", trail);
            // Confirms that item 2 is not reported as removed and then re-added under its old
            // name.
            Assert.DoesNotContain("new=\"Copy\"", trail);
        }

        [Fact]
        public void ListItems_KeyedByDescription_AreRemovedAndAddedWithIt()
        {
            // Adding esclationLevel changes the item's description, so it is reported as removed
            // under the old description and added under the new one, not as changed.
            string trail = Host.CompareObj("<Alert><notifications notifType=\"1\" /></Alert>",
                "<Alert><notifications notifType=\"1\" esclationLevel=\"2\" /></Alert>");

            Assert.Contains("  msg=7700003 params=[] old=\"Email[regular notification]\" new=\"\" list=2", trail);
            Assert.Contains("  msg=7700003 params=[] old=\"\" new=\"Email[escalated notification]\" list=3", trail);
        }

        [Fact]
        public void ListItems_WithoutDescription_AreRemovedAndAdded()
        {
            // The old and new inputs are identical, yet the assertions expect the entity to be
            // reported as both removed and added.
            string trail = Host.CompareObj("<EntityListResp><entities name=\"a\" /></EntityListResp>",
                "<EntityListResp><entities name=\"a\" /></EntityListResp>");

            Assert.Contains("  msg=7300015 params=[] old=\"a\" new=\"\"", trail);
            Assert.Contains("  msg=7300015 params=[] old=\"\" new=\"a\"", trail);
        }
    }
}
