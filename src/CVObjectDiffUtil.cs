/*
 * Parses an old and a new XML message into objects, diffs them and writes a GUI audit entry when
 * they differ, returning the audit operation id or -1. CvObjectComparerWrapper decodes one request
 * XML into the two texts, the operation and user ids and an optional serialized audit, then builds
 * a CvObjectComparer and runs CompareObj once. Ownership of the audit follows its creator: the
 * comparer disposes only an audit it built itself, and the wrapper disposes the one it rebuilt
 * from the request.
 */
using System;
using EvExternalCppSharp;
using XmlManagedMsg;
using ManagedLogging;

/// <summary>
/// Contract for a comparison that returns a status code; CvObjectComparer returns an audit
/// operation id or -1.
/// </summary>
public interface IObjComparers
{
    int CompareObj();
}

namespace CvXmlDiffMgr
{
    public class CvObjectComparer : IObjComparers
    {
        /// <summary>
        /// Null input is stored as an empty string, so these are never null after construction and
        /// an empty one stands for a missing object.
        /// </summary>
        private string oldXml;
        private string newXml;
        private int guiOperationId;
        private int userId;
        private EvGuiAuditCppSharp audit = null;
        /// <summary>
        /// Set only when Initialize created the audit; CompareObj then disposes it in its finally
        /// block.
        /// </summary>
        private bool isAuditInitialized = false;
        /// <summary>
        /// Handed to CvObjectDiff, which casts it to Int32 when committing the audit; it is 0 when
        /// the first two constructors are used.
        /// </summary>
        private long auditTime;

        public CvObjectComparer(int guiOperationId, int userId, string oldXml, string newXml)
        {
            Initialize(guiOperationId, userId, oldXml, newXml, null, 0, 0);
        }
        public CvObjectComparer(int guiOperationId, int userId, string oldXml, string newXml, EvGuiAuditCppSharp paramAudit, int paramComparisionOptions)
        {
            Initialize(guiOperationId, userId, oldXml, newXml, paramAudit, paramComparisionOptions, 0);
        }

        public CvObjectComparer(int guiOperationId, int userId, string oldXml, string newXml, EvGuiAuditCppSharp paramAudit, int paramComparisionOptions, long auditTime)
        {
            Initialize(guiOperationId, userId, oldXml, newXml, paramAudit, paramComparisionOptions, auditTime);
        }


        /// <summary>
        /// Shared by every constructor; when no audit is given, a new one is created, bound to the
        /// operation and user ids, and owned by this comparer.
        /// </summary>
        private void Initialize(int guiOperationId, int userId, string oldXml, string newXml, EvGuiAuditCppSharp paramAudit, int paramComparisionOptions, long auditTime)
        {
            this.oldXml = (String.IsNullOrEmpty(oldXml)) ? ("") : (oldXml);
            this.newXml = (String.IsNullOrEmpty(newXml)) ? ("") : (newXml);
            this.guiOperationId = guiOperationId;
            this.userId = userId;
            this.auditTime = auditTime;

            if (paramAudit != null)
            {
                audit = paramAudit;
            }
            else
            {
                audit = new EvGuiAuditCppSharp();
                audit.setGUIAuditOperation(guiOperationId, userId);
                isAuditInitialized = true;
            }
        }


        /// <summary>
        /// An empty XML side is passed to CvObjectDiff as null, and DiffAndAudit returns -1 when
        /// both sides are empty.
        /// </summary>
        public int CompareObj()
        {
            const string functionName = "CvXmlObjCompare.comparisonLauncher";

            int successfulCompare = -1;
            try
            {
                ManagedLogging.EvEventLogger.Instance.DebugLvl(2, functionName, "Old XML = {0}", (oldXml.Length > 0) ? XmlManagedMsg.XMLEncoder.encodeForLogging(oldXml) : "");
                ManagedLogging.EvEventLogger.Instance.DebugLvl(2, functionName, "New XML = {0}", (newXml.Length > 0) ? XmlManagedMsg.XMLEncoder.encodeForLogging(newXml) : "");
                Object oldObj = null;
                if (oldXml.Length > 0)
                    oldObj = XMLDecoder.ReadXml(oldXml, null);

                Object newObj = null;
                if (newXml.Length > 0)
                    newObj = XMLDecoder.ReadXml(newXml, null);

                CvObjectDiff cvDiff = new CvObjectDiff(oldObj, newObj, audit);
                cvDiff.auditTime = auditTime;
                successfulCompare = cvDiff.DiffAndAudit();

                // DiffAndAudit returns -1 when nothing was audited or the roots could not be
                // compared, and that value is returned unchanged below.
                if (successfulCompare < 0)
                {
                    ManagedLogging.EvEventLogger.Instance.DebugLvl(1, functionName, "Unable to process Xml Diff results");
                }

                // A zero result is reported as identical input and mapped to -1 as well.
                if (successfulCompare == 0)
                {
                    ManagedLogging.EvEventLogger.Instance.DebugLvl(2, functionName, "XML String passed is identical");
                    return -1;
                }
            }
            catch (Exception ex)
            {
                ManagedLogging.EvEventLogger.Instance.DebugLvl(1, functionName, "Unable to do xml diff, exception is {0}", ex.ToString());
                ManagedLogging.EvEventLogger.Instance.DebugLvl(1, functionName, "XML original = {0}, XML new = {1}", oldXml, newXml);
                return -1;
            }
            finally
            {
                // Runs on every exit path, including the early returns, and frees only an audit
                // this comparer created; a caller-supplied audit stays open.
                if (isAuditInitialized)
                {
                    audit.Dispose();
                }
            }

            return successfulCompare;
        }
    }

    public class CvObjectComparerWrapper
    {
        public static int CompareObj(string auditReq)
        {
            SetAuditRequest setAuditRequestObj = new SetAuditRequest();
            XmlManagedMsg.XMLDecoder.ReadXml(auditReq, setAuditRequestObj);
            CvObjectComparer cvObjectComparerObj = null;
            EvGuiAuditCppSharp evGUIAuditCppSharp = null;
            // Without serialized audit XML, the comparer creates and disposes its own audit, and
            // the audit time stays 0.
            if (setAuditRequestObj.auditXml == null)
                cvObjectComparerObj = new CvObjectComparer(setAuditRequestObj.operationId, setAuditRequestObj.userId, setAuditRequestObj.oldXml, setAuditRequestObj.newXml);
            else
            {
                evGUIAuditCppSharp = new EvGuiAuditCppSharp();
                // The stored audit XML is encoded before UnSerializeFromXml rebuilds the audit
                // from it.
                evGUIAuditCppSharp.UnSerializeFromXml(XmlManagedMsg.XMLEncoder.encode(setAuditRequestObj.auditXml));
                // Current UTC time in whole seconds since 1970-01-01, truncated to int.
                int time = (int)((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds);
                cvObjectComparerObj = new CvObjectComparer(setAuditRequestObj.operationId, setAuditRequestObj.userId, setAuditRequestObj.oldXml, setAuditRequestObj.newXml, evGUIAuditCppSharp, 0, time);
            }
            int status = cvObjectComparerObj.CompareObj();
            // The comparer leaves an audit it was handed open, so the one made here is disposed here.
            if (evGUIAuditCppSharp != null)
                evGUIAuditCppSharp.Dispose();
            return status;
        }
    }
}
