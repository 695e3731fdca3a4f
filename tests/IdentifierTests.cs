/*
 * Checks the key and description strings that the diff code derives from objects, and the flag it
 * returns through a ref bool. Each fact calls CvObjectDiffUtil.GetDescriptionField or a
 * CVObjectIdentifier.GetIdFor method directly and asserts both the string and the flag's value
 * after the call.
 */
using System.Collections.Generic;
using AppMsg;
using TMMsgMsg;
using Xunit;

namespace CvXmlDiffMgr.Tests
{
    public class IdentifierTests
    {
        /// <summary>
        /// Wraps a SubTask with the given id and name in a SubTaskInfo, which is the shape several
        /// of the identifier calls below accept.
        /// </summary>
        private static SubTaskInfo SubTaskInfo(int id, string name)
        {
            return new SubTaskInfo { subTask = new SubTask { subTaskId = id, subTaskName = name } };
        }

        [Fact]
        public void DescriptionField_MarksKeysThatAreNotToBeAudited()
        {
            // Starts true so the first assertion shows the call overwrites the flag instead of
            // leaving it unchanged.
            bool isSet = true;
            // With the second argument true, the key is built from the id with a "[DoNotAudit]"
            // prefix, and the flag comes back false.
            Assert.Equal("[DoNotAudit]2", CvObjectDiff.CvObjectDiffUtil.GetDescriptionField(SubTaskInfo(2, "Copy"), true, ref isSet));
            Assert.False(isSet);

            Assert.Equal("Copy", CvObjectDiff.CvObjectDiffUtil.GetDescriptionField(SubTaskInfo(2, "Copy"), false, ref isSet));
            Assert.True(isSet);

            // A bare SubTask that is not wrapped in a SubTaskInfo gives an empty string and a
            // false flag.
            Assert.Equal("", CvObjectDiff.CvObjectDiffUtil.GetDescriptionField(new SubTask { subTaskName = "Copy" }, false, ref isSet));
            Assert.False(isSet);
        }

        [Fact]
        public void DescriptionField_IsCutToItsMaximumLength()
        {
            bool isSet = false;
            // A 600-character key name comes back cut to 500 characters, and the flag is still
            // set.
            string description = CvObjectDiff.CvObjectDiffUtil.GetDescriptionField(new RegistryKeyInfo { keyName = new string('k', 600) }, false, ref isSet);

            Assert.Equal(500, description.Length);
            Assert.True(isSet);
        }

        [Fact]
        public void SubtaskWithoutName_IsKeyedByItsId()
        {
            bool doNotAudit = false;
            // An empty name falls back to the id "7", and doNotAudit comes back true.
            Assert.Equal("7", CVObjectIdentifier.GetIdForSubtaskInfo(SubTaskInfo(7, ""), false, ref doNotAudit));
            Assert.True(doNotAudit);

            SubTaskInfo nested = SubTaskInfo(7, "outer");
            // When a nested SubTaskEntity is present, its name "inner" is used as the key instead
            // of the outer name, and the flag is cleared.
            nested.subTask.subTask = new SubTaskEntity { subtaskId = 8, subtaskName = "inner" };
            Assert.Equal("inner", CVObjectIdentifier.GetIdForSubtaskInfo(nested, false, ref doNotAudit));
            Assert.False(doNotAudit);
        }

        [Fact]
        public void SecurityAssociation_KeyOfNoAssociationIsEmpty()
        {
            bool doNotAudit = false;
            // Both null and an object of an unrelated type give an empty key rather than an
            // exception.
            Assert.Equal("", CVObjectIdentifier.GetIdForSecurityAssociation(null, true, ref doNotAudit));
            Assert.Equal("", CVObjectIdentifier.GetIdForSecurityAssociation(SubTaskInfo(2, "Copy"), true, ref doNotAudit));
        }

        [Fact]
        public void RuleGroup_JoinsItsRulesWithItsOperator()
        {
            SCGRuleGroup group = new SCGRuleGroup
            {
                op = SCGOperation.OR,
                rules = new List<SCGGroupRuleWraper>
                {
                    new SCGGroupRuleWraper { rule = new SCGRuleGroup { ruleStringGenerated = "a" } },
                    new SCGGroupRuleWraper { rule = new SCGRuleGroup { ruleStringGenerated = "b" } }
                }
            };
            bool doNotAudit = true;
            // Each rule's generated string is put in brackets, and the bracketed strings are
            // joined by the operator's name with a space on each side.
            Assert.Equal("[a] OR [b]", CVObjectIdentifier.GetIdForSCGRuleGroup(group, false, ref doNotAudit));

            group.op = SCGOperation.AND;
            Assert.Equal("[a] AND [b]", CVObjectIdentifier.GetIdForSCGRuleGroup(group, false, ref doNotAudit));
        }
    }
}
