// Stand-in for the EvExternalCppSharp audit bridge: the request that the host hands to the
// library, and the audit state message (GuiAuditState) that a caller's audit is restored from.
using System.Collections.Generic;
using XmlManagedMsg;

namespace EvExternalCppSharp
{
    public class SetAuditRequest : CSMessageBase
    {
        public int operationId { get; set; }
        public int userId { get; set; }
        public string oldXml { get; set; }
        public string newXml { get; set; }
        public GuiAuditState auditXml { get; set; }
    }

    public class GuiAuditState : CSMessageBase
    {
        public int guiOperationId { get; set; }
        public int userId { get; set; }
        public List<GuiAuditEntry> entries { get; set; }
    }

    public class GuiAuditEntry : CSMessageBase
    {
        public int messageId { get; set; }
        public List<string> parameters { get; set; }
        public string oldValue { get; set; }
        public string newValue { get; set; }
        internal bool isList;
        internal int listOperation;
    }
}

namespace Edge.GUIAuditManager
{
    public enum ListOperationType
    {
        APPEND_REMOVE_KEEP = 1,
        APPEND_REMOVE_REMOVE = 2
    }
}
