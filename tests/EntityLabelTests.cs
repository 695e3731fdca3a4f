/*
 * Checks the labels given to associated entities that have no plain name: a lone tag name is shown
 * as Tag : [t1], and an entity with only a _type_ stands for all entities of that type.
 */
using Xunit;

namespace CvXmlDiffMgr.Tests
{
    public class EntityLabelTests
    {
        private const string OldAssociation = "<SecurityAssociation><entityAssociated clientName=\"c1\" /></SecurityAssociation>";

        /// <summary>
        /// The old side always holds client c1, so every call compares the given entity against
        /// that one fixed association.
        /// </summary>
        private static string Associate(string entityAttributes)
        {
            return Host.CompareObj(OldAssociation, "<SecurityAssociation><entityAssociated " + entityAttributes + " /></SecurityAssociation>");
        }

        [Fact]
        public void EntityWithOnlyAMappedField_IsAuditedWithTheFieldLabel()
        {
            Assert.Contains("  msg=1426064715 params=[Tag : [t1] |] old=\"\" new=\"true\"", Associate("tagName=\"t1\""));
        }

        [Theory]
        [InlineData("_type_=\"JOB_MANAGER\"", "  msg=1426064715 params=[All Job|] old=\"\" new=\"true\"")]
        [InlineData("_type_=\"AZUREDISKINFO\"", "  msg=587204480 params=[] old=\"\" new=\"true\"")]
        public void EntityOfATypeAlone_IsAuditedAsAllOfThatType(string entityAttributes, string expected)
        {
            Assert.Contains(expected, Associate(entityAttributes));
        }
    }
}
