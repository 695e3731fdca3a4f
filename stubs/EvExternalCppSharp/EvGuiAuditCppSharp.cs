// Stand-in for the EvExternalCppSharp audit bridge: collects audit entries and, on commit, writes
// them to AuditTrail, which stands in for the GUI audit tables.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using XmlManagedMsg;

namespace EvExternalCppSharp
{
    public class EvGuiAuditCppSharp : IDisposable
    {
        public static TextWriter AuditTrail = Console.Out;
        private static int lastOperationId;

        private int guiOperationId;
        private int userId;
        private int operationId;
        private bool disposed;
        private readonly List<GuiAuditEntry> entries = new List<GuiAuditEntry>();

        public void setGUIAuditOperation(int guiOperationId, int userId)
        {
            CheckOpen();
            this.guiOperationId = guiOperationId;
            this.userId = userId;
        }

        public void addGUIAuditParam(EvMessageContainerCppSharp container)
        {
            addGUIAuditParamForList(container, "", "", false, 0);
        }

        public void addGUIAuditParam(EvMessageContainerCppSharp container, string oldValue, string newValue)
        {
            addGUIAuditParamForList(container, oldValue, newValue, false, 0);
        }

        /// <summary>
        /// Adds one entry per message of the container and leaves the container empty.
        /// </summary>
        public void addGUIAuditParamForList(EvMessageContainerCppSharp container, string oldValue, string newValue, bool isList, int listOperation)
        {
            CheckOpen();
            foreach (GuiAuditEntry entry in container.TakeMessages())
            {
                entry.oldValue = oldValue;
                entry.newValue = newValue;
                entry.isList = isList;
                entry.listOperation = listOperation;
                entries.Add(entry);
            }
        }

        /// <summary>
        /// Commits the entries under the next operation id of the process and clears them.
        /// </summary>
        public void guiAudit(int auditTime, int option, bool flag)
        {
            CheckOpen();
            operationId = Interlocked.Increment(ref lastOperationId);
            AuditTrail.WriteLine("audit {0} guiOperation={1} user={2} time={3}", operationId, guiOperationId, userId, auditTime);
            foreach (GuiAuditEntry entry in entries)
            {
                AuditTrail.WriteLine("  msg={0} params=[{1}] old=\"{2}\" new=\"{3}\"{4}", entry.messageId,
                    string.Join("|", entry.parameters ?? new List<string>()), entry.oldValue, entry.newValue,
                    entry.isList ? " list=" + entry.listOperation : "");
            }
            entries.Clear();
        }

        public int GetAuditOperationId()
        {
            return operationId;
        }

        /// <summary>
        /// Restores the GUI operation, the user and the entries from a GuiAuditState message.
        /// </summary>
        public void UnSerializeFromXml(string xml)
        {
            CheckOpen();
            GuiAuditState state = (GuiAuditState)XMLDecoder.ReadXml(xml, new GuiAuditState());
            guiOperationId = state.guiOperationId;
            userId = state.userId;
            if (state.entries != null)
                entries.AddRange(state.entries);
        }

        public void Dispose()
        {
            disposed = true;
        }

        private void CheckOpen()
        {
            if (disposed)
                throw new ObjectDisposedException("EvGuiAuditCppSharp");
        }
    }

    public class EvMessageContainerCppSharp
    {
        private List<GuiAuditEntry> messages = new List<GuiAuditEntry>();

        /// <summary>
        /// Begins a new message, or with isNewMessage false changes the id of the current one.
        /// </summary>
        public void SetMessageID(int messageId, bool isNewMessage)
        {
            if (isNewMessage || messages.Count == 0)
                messages.Add(new GuiAuditEntry { messageId = messageId, parameters = new List<string>() });
            else
                messages[messages.Count - 1].messageId = messageId;
        }

        public void push(string text)
        {
            messages[messages.Count - 1].parameters.Add(text);
        }

        internal List<GuiAuditEntry> TakeMessages()
        {
            List<GuiAuditEntry> taken = messages;
            messages = new List<GuiAuditEntry>();
            return taken;
        }
    }
}
