/*
 * Turns the old and new serialized values of particular configuration fields into entries on a GUI
 * audit object. Each public comparer takes the old string x1, the new string x2, the audit by ref,
 * an operation type and a node operation. It decodes the XML or integer values, decides whether a
 * change is worth recording, and adds message containers carrying message IDs, parameters and
 * old/new strings to the audit. The generic entity helpers read two static lookup maps that are
 * filled once from the database. Several integer-flag comparers also read the per-instance field
 * context (objectForDiff and fieldInfo), and they skip auditing when that context is not set.
 */
using System;
using System.Collections.Generic;
using EvExternalCppSharp;
using ManagedLogging;
using TMMsgMsg;
using AppMsg;
using LogMonitoringMsg;
using XmlManagedMsg;
using CvXmlDiffMgr;
using static CvXmlDiffMgr.CvObjectDiff;
using System.Text.RegularExpressions;
using System.Linq;
using System.Runtime.CompilerServices;
using CvEntitiesMsg;

namespace CvXmlDiffMgr
{
    /// <summary>
    /// Holds per-field context that the caller assigns before invoking a comparer, and offers
    /// comparer methods that share one signature. Most comparers return false on the paths where
    /// they decide not to audit. Some return true on every path, so the result alone does not tell
    /// whether anything was written to the audit.
    /// </summary>
    class CvCustomComparer
    {
        /// <summary>
        /// The message whose field is being diffed. The alert, UMDS and supported-solutions
        /// comparers read the field's LOCALE attribute from it and return false without auditing
        /// when it is null.
        /// </summary>
        internal CSMessageBase objectForDiff;
        internal Cdef classDef;
        /// <summary>
        /// Definition of the field under comparison. Its HashId is used to fetch the LOCALE
        /// attribute from objectForDiff and its Name appears in log messages; when it is null, the
        /// same comparers that need objectForDiff return false.
        /// </summary>
        internal Fdef fieldInfo;
        internal bool isListMember;
        internal ListOperationType listOpType;

        /// <summary>
        /// Message IDs passed to SetMessageID on audit containers. Each comparer picks among them
        /// according to which property or entity kind changed; the locale-attribute comparers use
        /// the field's own message ID instead.
        /// </summary>
        private const int AGENT_FIREWALL_CONFIGURATION_PROTOCOL_MsgID = 1426064825;
        private const int AGENT_FIREWALL_CONFIGURATION_WILDCARD_PROXY_MsgID = 1426064826;
        private const int AGENT_FIREWALL_CONFIGURATION_AUTOMATIC_MsgID = 1426064824;
        private const int AGENT_ChangeActivityControl_ReportingSuppressed_Flag_MsgID = 1426064364;
        private const int AGENT_ChangeActivityControl_Enable_After_Delay_Flag_MsgID = 1426064365;
        private const int AGENT_ChangeActivityControl_Enable_After_Delay_TZ_Flag_MsgID = 1426064370;
        private const int Company_routing_rule_association_CLIENT_GROUP_SELECTED_MsgID = 1426064591;
        private const int Company_routing_rule_association_CLIENT_TO_BE_MEMBER_OF_ClIENT_GROUP_MsgID = 1426064592;
        private const int Company_routing_rule_associations_ENTITY_CLIENT_SELECTED_MsgID = 1426064593;
        private const int Company_routing_rule_associations_ENITY_APPTYPE_SELECTED_MsgID = 1426064594;
        private const int Company_routing_rule_associations_ENITY_INSTANCE_SELECTED_MsgID = 1426064595;
        private const int Company_routing_rule_associations_ENITY_BACKUPSET_SELECTED_MsgID = 1426064596;
        private const int Company_routing_rule_associations_ENITY_SUBCLIENT_SELECTED_MsgID = 1426064597;
        private const int Company_routing_rule_associations_ENTITY_STORAGE_POLICY_SELECTED_MsgID = 1426064598;
        private const int Company_routing_rule_associations_ENITY_STORAGE_POLICY_SPECIFIC_COPY_SELECTED_MsgID = 1426064599;
        private const int Company_routing_rule_associations_ENTITY_CATEGORY_SELECTED_MsgID = 1426064587;
        private const int Company_routing_rule_associations_ENTITY_PERMISSION_SELECTED_WITH_CATEGORY_MsgID = 1426064590;
        private const int Company_routing_rule_associations_ENTITY_PERMISSION_SELECTED_MsgID = 1426064588;
        private const int Company_routing_rule_associations_ENTITY_ROLE_SELECTED_MsgID = 1426064589;
        private const int APP_GROUP_SOLUTION_ASSOCIATION_WITH_APP_GROUP_MsgID = 1426064730;
        private const int APP_GROUP_SOLUTION_ASSOCIATION_WITH_APP_TYPE_MsgID = 1426064731;
        private const int Company_routing_rule_associations_ENTITY_CUSTOM_MsgID = 1426064715;
        private const int Company_routing_rule_associations_ENITY_ALL_ASSOCIATION_SELECTED_MsgID = 587204480;
        private const int SCG_RULE_CRITERIA_MsgID = 1426064720;
        private const int GENERIC_CUSTOM_Change_MsgID = 587205782;
        private const int GENERIC_STRING_ENTERED_MsgID = 1426065117;
        private const int PROFILE_STATUS_CHANGED_to_enabled_MsgID = 1426063580;
        private const int PROFILE_STATUS_CHANGED_to_disabled_MsgID = 1426063581;
        private const int EV_HCPAPIAPPGROUP_SUPPORTEDSOLUTIONS_REMOVE_ALL_MsgID = 1426065200;
        private const int EV_HCPAPIAPPGROUP_SUPPORTEDSOLUTIONS_ADD_ALL_MsgID = 1426065199;

        /// <summary>
        /// Maps a generic entity field name to a localized event ID loaded from the database. A
        /// field takes part in comparison, custom auditing and the all-associations test only if
        /// its name is a key here, and the ID is passed to evPrintf to obtain the field's display
        /// label.
        /// </summary>
        static private Dictionary<string, int> fieldLocalizedEventIdMapping = new Dictionary<string, int>();
        /// <summary>
        /// Maps an entity type number to a localized event ID. It is consulted only in the
        /// all-associations case, after the type has been remapped through
        /// allEntityTypeAndEntityTypeMapping.
        /// </summary>
        static private Dictionary<int, int> entityTypeLocalizedEventIdMapping = new Dictionary<int, int>();
        //This map has list of object type as key to entity type, to retrieve the corresponding marked messageId
        static Dictionary<int, int> allEntityTypeAndEntityTypeMapping = new Dictionary<int, int>
        {
            { (int)ObjectType.JOB_MANAGER, (int)ObjectType.JOB },
            { (int)ObjectType.ARCHIVE_FILE, (int)ObjectType.ARCHIVE_FILES_ENTITY },
            { (int)ObjectType.DISTRIBUTED_JOB_CONTROLLER, (int)ObjectType.DISTRIBUTED_JOB },
            { (int)ObjectType.JOBDPMSENTITY, (int)ObjectType.JOBDPMS },
            { (int)ObjectType.DDB_HEALTH_MANAGER_APP, (int)ObjectType.DDB_HEALTH_MANAGER_ENTITY },
            { (int)ObjectType.CLOUDMEDIAINFO, (int)ObjectType.CLOUDMEDIA },
            { (int)ObjectType.CLOUD_LIBRARY_APP, (int)ObjectType.CLOUD_LIBRARY_ENTITY },
            { (int)ObjectType.AZUREDISKINFO, (int)ObjectType.AZUREDISK },
            { (int)ObjectType.DISKAPP_RDD_CACHE_MASTER_MGR, (int)ObjectType.RDD_CACHE_MASTER_MGR_ENTITY },
            { (int)ObjectType.NAS_ARCHIVE_FILE, (int)ObjectType.NAS_ARCHIVE_FILES_ENTITY },
            { (int)ObjectType.RECORD_BACKUP_JOB_HISTORY, (int)ObjectType.RECORD_BACKUP_JOB_HISTORY_LIST },
            { (int)ObjectType.MESSAGING_SERVICE_MANAGED_APP, (int)ObjectType.MESSAGING_SERVICE_MANAGED_ENTITY },
            { (int)ObjectType.HEDVIGPROXIESINFO, (int)ObjectType.HEDVIGPROXIES },
            { (int)ObjectType.CLOUDPROXYSTATUS, (int)ObjectType.CLOUDPROXY },
            { 14, 15 }
        };

        /// <summary>
        /// On a static method, Synchronized locks on the type, so concurrent first callers cannot
        /// fill the shared dictionaries at the same time. Every generic entity helper calls this
        /// before reading the maps.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void LoadGenericEntityFieldLocalizedIdMapping()
        {
            string strFunctionName = "LoadGenericEntityFieldLocalizedIdMapping";
            // Returns at once only when both maps already hold entries. If the database yields
            // nothing for either map, every later call runs the load again; the load adds only
            // keys that are missing.
            if (fieldLocalizedEventIdMapping.Keys != null && fieldLocalizedEventIdMapping.Keys.Count() > 0 && entityTypeLocalizedEventIdMapping.Keys != null && entityTypeLocalizedEventIdMapping.Keys.Count() > 0)
                return;
            // Any exception from the database load is logged and swallowed. The maps keep whatever
            // entries were added before the failure, and callers go on with those.
            try
            {
                EvEventLogger.Instance.Debug(1, strFunctionName, "Computation for GenericEntity field processing begins");
                LoadGenericEntityFieldMappingFromDB();
            }
            catch (Exception exc)
            {
                EvEventLogger.Instance.Debug(1, strFunctionName, "Error [{0}] in Computation for GenericEntity field", exc.ToString());
            }
        }

        /// <summary>
        /// Decodes both firewall property XMLs and checks three properties. The message ID and
        /// parameters of each differing property go into one shared container, which is added to
        /// the audit once at the end. Returns true on its only path.
        /// </summary>
        public bool FireWallExtendedPropertiesComparer(String x1, String x2, ref EvGuiAuditCppSharp audit, OperationType operationType, CvXmlDiffViewOperation nodeOp)
        {
            String strFunctionName = "FireWallExtendedPropertiesComparer";

            EvMessageContainerCppSharp ocEvFwParam = new EvMessageContainerCppSharp();

            EvEventLogger.Instance.DebugLvl(20, strFunctionName, "old xml {1}, new xml {2}", nodeOp.ToString(), x1, x2);

            FirewallExtendedProperties firewallExtnPropOld = new FirewallExtendedProperties();
            // A null or empty side keeps a default-constructed object, so that side compares as
            // default values. For example, with no old XML, any new property that differs from its
            // default is recorded.
            if (!String.IsNullOrEmpty(x1)) XMLDecoder.ReadXml(x1, firewallExtnPropOld);

            FirewallExtendedProperties firewallExtnPropNew = new FirewallExtendedProperties();
            if (!String.IsNullOrEmpty(x2)) XMLDecoder.ReadXml(x2, firewallExtnPropNew);

            // The protocol entry carries both the old and the new value as parameters, while the
            // two boolean entries below carry only the new value.
            if (firewallExtnPropOld.defaultOutgoingProtocol != firewallExtnPropNew.defaultOutgoingProtocol)
            {
                ocEvFwParam.SetMessageID(AGENT_FIREWALL_CONFIGURATION_PROTOCOL_MsgID, true);
                ocEvFwParam.push(firewallExtnPropOld.defaultOutgoingProtocol.ToString());
                ocEvFwParam.push(firewallExtnPropNew.defaultOutgoingProtocol.ToString());
            }

            if (firewallExtnPropOld.useWildcardProxy != firewallExtnPropNew.useWildcardProxy)
            {
                ocEvFwParam.SetMessageID(AGENT_FIREWALL_CONFIGURATION_WILDCARD_PROXY_MsgID, true);
                ocEvFwParam.push(firewallExtnPropNew.useWildcardProxy.ToString());
            }

            if (firewallExtnPropOld.configureAutomatically != firewallExtnPropNew.configureAutomatically)
            {
                ocEvFwParam.SetMessageID(AGENT_FIREWALL_CONFIGURATION_AUTOMATIC_MsgID, true);
                ocEvFwParam.push(firewallExtnPropNew.configureAutomatically.ToString());
            }

            // Runs whether or not any of the three properties differed, so the audit receives this
            // container in every case.
            audit.addGUIAuditParam(ocEvFwParam);

            return true;
        }

        /// <summary>
        /// For Add or Remove, decodes the one side that exists and records the activity's enable
        /// flag and any delayed-enable time and time zone. For other node operations it decodes
        /// both sides and records only what differs. When the activity type itself changed, it
        /// records the old and new activity types by calling itself once as a removal and once as
        /// an addition.
        /// </summary>
        public bool ActivityControlOptionsComparer(string x1, string x2, ref EvGuiAuditCppSharp audit, OperationType operationType, CvXmlDiffViewOperation nodeOp)
        {
            String strFunctionName = "ActivityControlOptionsComparer";
            // Null inputs become empty strings so that the logging and decoding below never
            // receive null.
            if (String.IsNullOrEmpty(x1)) x1 = "";
            if (String.IsNullOrEmpty(x2)) x2 = "";

            EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Operation type {0} , xml {1}, second xml {2}", nodeOp.ToString(), x1, x2);

            if (nodeOp == CvXmlDiffViewOperation.Add || nodeOp == CvXmlDiffViewOperation.Remove)
            {
                Boolean isAdd = nodeOp == CvXmlDiffViewOperation.Add;
                string valToDecode = x1;
                // An addition has only new data in x2 and a removal has only old data in x1, so
                // the decoded side is chosen by the operation.
                if (isAdd) valToDecode = x2;
                ActivityControlOptions activityOptions = new ActivityControlOptions();
                XMLDecoder.ReadXml(valToDecode, activityOptions);

                // Without an activity type there is nothing to name the entry by. This path
                // returns false, whereas the change path below returns true for the same
                // condition.
                if (activityOptions.activityType == EntityActivityType.kEntityActivityNone)
                {
                    EvEventLogger.Instance.DebugLvl(1, strFunctionName, "For Operation type {0} and xml {1},Activity Type field is not specified. So not processing", operationType.ToString(), valToDecode);
                    return false;
                }
                EvMessageContainerCppSharp activityTypeParam = new EvMessageContainerCppSharp();
                // Records the enable flag as "true" or "false". For an addition the old value is
                // empty and the new value is the flag; for a removal the two are reversed.
                activityTypeParam.SetMessageID(AGENT_ChangeActivityControl_ReportingSuppressed_Flag_MsgID, true);
                activityTypeParam.push(activityOptions.activityType.ToString());

                if (isAdd)
                {
                    EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Activity Control status auditted in add Operation with val : {0}", activityOptions.enableActivityType);
                    audit.addGUIAuditParam(activityTypeParam, "", activityOptions.enableActivityType ? "true" : "false");
                }
                else
                {
                    EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Activity Control status auditted in remove Operation with val : {0}", activityOptions.enableActivityType);
                    audit.addGUIAuditParam(activityTypeParam, activityOptions.enableActivityType ? "true" : "false", "");
                }
                // The delayed-enable time is recorded only when enableAfterADelay is set, the
                // activity is currently disabled, and a dateTime with a non-null timeValue exists.
                if (activityOptions.enableAfterADelay && !activityOptions.enableActivityType && activityOptions.dateTime != null && activityOptions.dateTime.timeValue != null)
                {
                    String val = activityOptions.dateTime.timeValue;
                    if (!String.IsNullOrEmpty(val))
                    {
                        // The same container is given a new message ID and another activity-type
                        // parameter before it is added again for the time entry.
                        activityTypeParam.SetMessageID(AGENT_ChangeActivityControl_Enable_After_Delay_Flag_MsgID, true);
                        activityTypeParam.push(activityOptions.activityType.ToString());
                        EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Enable after dalay in time auditted with isAddOperation = {0} with val : {1}", isAdd, val);
                        if (isAdd) audit.addGUIAuditParam(activityTypeParam, "", val);
                        else audit.addGUIAuditParam(activityTypeParam, val, "");
                    }
                    // The time zone is checked on its own, so it can be recorded even when
                    // timeValue is empty.
                    String tzVal = activityOptions.dateTime.TimeZoneName;
                    if (!String.IsNullOrEmpty(tzVal))
                    {
                        activityTypeParam.SetMessageID(AGENT_ChangeActivityControl_Enable_After_Delay_TZ_Flag_MsgID, true);
                        activityTypeParam.push(activityOptions.activityType.ToString());
                        EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Enable after dalay in time TZ auditted with isAddOperation = {0} with val : {1}", isAdd, tzVal);
                        if (isAdd) audit.addGUIAuditParam(activityTypeParam, "", tzVal);
                        else audit.addGUIAuditParam(activityTypeParam, tzVal, "");
                    }
                }

                return true;
            }
            else
            {
                // Change or Match path: both sides are decoded, and empty XML strings leave
                // defaults, whose activity type is treated below as missing.
                ActivityControlOptions actOptionsOld = new ActivityControlOptions();
                XMLDecoder.ReadXml(x1, actOptionsOld);
                ActivityControlOptions actOptionsNew = new ActivityControlOptions();
                XMLDecoder.ReadXml(x2, actOptionsNew);
                // If either side lacks an activity type, nothing is recorded and the method
                // returns true.
                if (actOptionsOld.activityType == EntityActivityType.kEntityActivityNone || actOptionsNew.activityType == EntityActivityType.kEntityActivityNone)
                {
                    EvEventLogger.Instance.DebugLvl(1, strFunctionName, "For input xml 1 {0} and xml {1} and nodeOperationType {2},Activity Type field is not specified. So not processing", x1, x2, nodeOp.ToString());
                    return true;
                }

                else if (actOptionsOld.activityType != actOptionsNew.activityType)
                {
                    EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Activity types different. Sending 2 calls for auditting");
                    // Each recursive call enters the Add/Remove branch with an empty string for
                    // the other side. For example, switching from type A to type B records A as
                    // removed with its flag and delay, then B as added. The results of both calls
                    // are ignored.
                    ActivityControlOptionsComparer(x1, "", ref audit, operationType, CvXmlDiffViewOperation.Remove);
                    ActivityControlOptionsComparer("", x2, ref audit, operationType, CvXmlDiffViewOperation.Add);
                    return true;
                }
                EvMessageContainerCppSharp activityTypeInEvMessage = new EvMessageContainerCppSharp();
                // The activity types are equal at this point, so pushing the old type names the
                // same activity that the new side has.
                if (actOptionsOld.enableActivityType != actOptionsNew.enableActivityType)
                {
                    activityTypeInEvMessage.SetMessageID(AGENT_ChangeActivityControl_ReportingSuppressed_Flag_MsgID, true);
                    activityTypeInEvMessage.push(actOptionsOld.activityType.ToString());
                    EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Audit done for change in activity type. Old value = {0}. New value = {1}", actOptionsOld.enableActivityType, actOptionsNew.enableActivityType);
                    audit.addGUIAuditParam(activityTypeInEvMessage, actOptionsOld.enableActivityType ? "true" : "false", actOptionsNew.enableActivityType ? "true" : "false");
                }
                // A delay time counts only under the same conditions as in the add path; otherwise
                // that side is "". For example, if old is disabled with time T and new is enabled,
                // the old value is T and the new value is "", so the change is recorded.
                String enableTimeStrOld = "";
                String enableTimeStrNew = "";
                if (actOptionsOld.enableAfterADelay && actOptionsOld.dateTime != null && !actOptionsOld.enableActivityType && actOptionsOld.dateTime.timeValue != null) enableTimeStrOld = actOptionsOld.dateTime.timeValue;
                if (actOptionsNew.enableAfterADelay && actOptionsNew.dateTime != null && !actOptionsNew.enableActivityType && actOptionsNew.dateTime.timeValue != null) enableTimeStrNew = actOptionsNew.dateTime.timeValue;
                if (enableTimeStrOld != enableTimeStrNew)
                {
                    activityTypeInEvMessage.SetMessageID(AGENT_ChangeActivityControl_Enable_After_Delay_Flag_MsgID, true);
                    activityTypeInEvMessage.push(actOptionsOld.activityType.ToString());
                    EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Audit done for change in enable after delay in time. Old value = {0}. New value = {1}", enableTimeStrOld, enableTimeStrNew);
                    audit.addGUIAuditParam(activityTypeInEvMessage, enableTimeStrOld, enableTimeStrNew);
                }
                // The same pair of variables is reset and reused to compare the delayed-enable
                // time zones under the same conditions.
                enableTimeStrOld = "";
                enableTimeStrNew = "";
                if (actOptionsOld.enableAfterADelay && actOptionsOld.dateTime != null && !actOptionsOld.enableActivityType && actOptionsOld.dateTime.TimeZoneName != null) enableTimeStrOld = actOptionsOld.dateTime.TimeZoneName;
                if (actOptionsNew.enableAfterADelay && actOptionsNew.dateTime != null && !actOptionsNew.enableActivityType && actOptionsNew.dateTime.TimeZoneName != null) enableTimeStrNew = actOptionsNew.dateTime.TimeZoneName;
                if (enableTimeStrOld != enableTimeStrNew)
                {
                    activityTypeInEvMessage.SetMessageID(AGENT_ChangeActivityControl_Enable_After_Delay_TZ_Flag_MsgID, true);
                    activityTypeInEvMessage.push(actOptionsOld.activityType.ToString());
                    EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Audit done for change in enable after delay in time TZ. Old value = {0}. New value = {1}", enableTimeStrOld, enableTimeStrNew);
                    audit.addGUIAuditParam(activityTypeInEvMessage, enableTimeStrOld, enableTimeStrNew);
                }
                return true;
            }
        }

        /// <summary>
        /// Records generic entity associations. An addition records the new entity as added and a
        /// removal records the old one as removed. A change records the old entity as removed and
        /// the new one as added, unless the two are judged equal. It returns true on every path.
        /// </summary>
        public bool GenericEntityComparer(string x1, string x2, ref EvGuiAuditCppSharp audit, OperationType operationType, CvXmlDiffViewOperation nodeOp)
        {
            String strFunctionName = "GenericEntityComparer";

            if (String.IsNullOrEmpty(x1)) x1 = "";
            if (String.IsNullOrEmpty(x2)) x2 = "";

            EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Operation type {0} , xml {1}, second xml {2}", nodeOp.ToString(), x1, x2);

            GenericEntity eAdd = null;
            GenericEntity eRemove = null;

            if (nodeOp == CvXmlDiffViewOperation.Add)
            {
                eAdd = new GenericEntity();
                XMLDecoder.ReadXml(x2, eAdd);
                AddGenericEntityToAudit(eAdd, audit, true);
            }
            else if (nodeOp == CvXmlDiffViewOperation.Remove)
            {
                eRemove = new GenericEntity();
                XMLDecoder.ReadXml(x1, eRemove);
                AddGenericEntityToAudit(eRemove, audit, false);
            }
            else if (nodeOp == CvXmlDiffViewOperation.Change || nodeOp == CvXmlDiffViewOperation.Match)
            {
                // When the raw XML strings match case-insensitively, the method returns before any
                // decoding is done.
                if (string.Equals(x1, x2, StringComparison.CurrentCultureIgnoreCase))
                {
                    EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Both strings are same. So not going to audit");
                    return true;
                }
                GenericEntity eOld = new GenericEntity();
                GenericEntity eNew = new GenericEntity();
                // An empty side stays a default entity, so a change from nothing compares
                // all-empty names against the new ones.
                if (!String.IsNullOrEmpty(x1))
                {
                    XMLDecoder.ReadXml(x1, eOld);
                }
                if (!String.IsNullOrEmpty(x2))
                {
                    XMLDecoder.ReadXml(x2, eNew);
                }
                // Twelve name properties are compared case-insensitively, with null and empty
                // treated as equal. After them come the database-mapped scalar fields and the
                // exclude flag. All of these must match for the change to be ignored.
                if (AreInputStringsEqual(eOld.clientGroupName, eNew.clientGroupName) && AreInputStringsEqual(eOld.clientName, eNew.clientName)
                    && AreInputStringsEqual(eOld.appName, eNew.appName) && AreInputStringsEqual(eOld.instanceName, eNew.instanceName) && AreInputStringsEqual(eOld.backupsetName, eNew.backupsetName)
                    && AreInputStringsEqual(eOld.subclientName, eNew.subclientName) && AreInputStringsEqual(eOld.storagePolicyName, eNew.storagePolicyName) && AreInputStringsEqual(eOld.copyName, eNew.copyName)
                    && AreInputStringsEqual(eOld.categoryName, eNew.categoryName) && AreInputStringsEqual(eOld.permissionName, eNew.permissionName)
                    && AreInputStringsEqual(eOld.roleName, eNew.roleName) && AreInputStringsEqual(eOld.appGroupName, eNew.appGroupName) && AreEntityFieldsSame(eOld, eNew) && AreEntityFlagsSame(eOld.flags, eNew.flags))
                {
                    EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Both structures are the same. So not going to audit");
                    return true;
                }
                // The side whose XML was empty is skipped, so a change from empty records only the
                // addition and a change to empty records only the removal.
                if (!String.IsNullOrEmpty(x1))
                {
                    AddGenericEntityToAudit(eOld, audit, false);
                }
                if (!String.IsNullOrEmpty(x2))
                {
                    AddGenericEntityToAudit(eNew, audit, true);
                }
            }
            return true;
        }

        /// <summary>
        /// Walks the field list of newObj, or of oldObj when newObj is null. It skips list fields,
        /// LOCALE fields and names not in fieldLocalizedEventIdMapping, and returns false at the
        /// first mapped field whose string form differs. For example, old value 5 against a missing
        /// new value compares "5" with "" and returns false.
        /// </summary>
        private bool AreEntityFieldsSame(GenericEntity oldObj, GenericEntity newObj)
        {
            // The map must be loaded before filtering; if it stays empty, no field passes the
            // filter and the method returns true.
            LoadGenericEntityFieldLocalizedIdMapping();

            List<Fdef> fieldsToBeAudited = null;
            if (newObj == null) fieldsToBeAudited = oldObj.getAllFields();
            else fieldsToBeAudited = newObj.getAllFields();

            foreach (var fieldInfo in fieldsToBeAudited)
            {
                if (fieldInfo.isList || fieldInfo.PrimitiveType == PrimitiveType.LOCALE) continue;
                if (!(fieldLocalizedEventIdMapping.ContainsKey(fieldInfo.Name)))
                {
                    continue;
                }
                Boolean oldValueExists = false;
                Boolean newValueExists = false;
                object oldVal = null;
                object newVal = null;

                if (oldObj != null) oldValueExists = oldObj.getFieldValue((int)fieldInfo.HashId, ref oldVal);
                if (newObj != null) newValueExists = newObj.getFieldValue((int)fieldInfo.HashId, ref newVal);
                // A field that has no value on either side is not compared.
                if (!oldValueExists && !newValueExists)
                {
                    continue;
                }

                string sOldVal = "";
                string sNewVal = "";
                if (oldVal != null) sOldVal = oldVal.ToString();
                if (newVal != null) sNewVal = newVal.ToString();

                // string.Compare here is case-sensitive, unlike the case-insensitive comparison of
                // the name properties in the caller.
                if (string.Compare(sOldVal, sNewVal) != 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Builds one message container describing the entity and adds it to the audit as added or
        /// removed. The entity is identified by the first non-empty name in a fixed precedence
        /// order. If none is set, it falls back to an "all associations" message or to a custom
        /// list of mapped field values. The description built up in entityAuditString is only
        /// written to the debug log.
        /// </summary>
        private void AddGenericEntityToAudit(GenericEntity e, EvGuiAuditCppSharp audit, Boolean added)
        {
            String strFunctionName = "AddGenericEntityToAudit";

            string entityAuditString = "";
            Boolean allAssociationSelected = false;
            Boolean isCustomAudit = false;
            EvMessageContainerCppSharp associationParam = new EvMessageContainerCppSharp();

            // Entity will be only one of below sets. first set has precedance
            if (!string.IsNullOrEmpty(e.clientGroupName))
            {
                // When a client name is also present, the message ID is set again, this time with
                // false, and the client name is pushed as a second parameter after the group name.
                associationParam.SetMessageID(Company_routing_rule_association_CLIENT_GROUP_SELECTED_MsgID, true);
                associationParam.push(e.clientGroupName);
                entityAuditString += String.Format(" Client Group Name [{0}]", e.clientGroupName);
                if (!string.IsNullOrEmpty(e.clientName))
                {
                    associationParam.SetMessageID(Company_routing_rule_association_CLIENT_TO_BE_MEMBER_OF_ClIENT_GROUP_MsgID, false);
                    associationParam.push(e.clientName);
                    entityAuditString += String.Format(" Client Name [{0}]", e.clientName);
                }
            }
            else if (!string.IsNullOrEmpty(e.clientName))
            {
                // Each deeper level that is present pushes its name and sets a deeper message ID,
                // here pushing before setting the ID. The parameters accumulate and the last
                // present level decides the final ID. For example, client C with app A and
                // subclient S pushes C, A and S and ends on the subclient ID.
                associationParam.SetMessageID(Company_routing_rule_associations_ENTITY_CLIENT_SELECTED_MsgID, true);
                associationParam.push(e.clientName);
                entityAuditString += String.Format(" Client [{0}]", e.clientName);
                if (!string.IsNullOrEmpty(e.appName))
                {
                    associationParam.push(e.appName);
                    associationParam.SetMessageID(Company_routing_rule_associations_ENITY_APPTYPE_SELECTED_MsgID, false);
                    entityAuditString += String.Format(" AppType [{0}]", e.appName);
                }
                if (!string.IsNullOrEmpty(e.instanceName))
                {
                    associationParam.push(e.instanceName);
                    associationParam.SetMessageID(Company_routing_rule_associations_ENITY_INSTANCE_SELECTED_MsgID, false);
                    entityAuditString += String.Format(" Instance [{0}]", e.instanceName);
                }
                if (!string.IsNullOrEmpty(e.backupsetName))
                {
                    associationParam.push(e.backupsetName);
                    associationParam.SetMessageID(Company_routing_rule_associations_ENITY_BACKUPSET_SELECTED_MsgID, false);
                    entityAuditString += String.Format(" Backupset [{0}]", e.backupsetName);
                }
                if (!string.IsNullOrEmpty(e.subclientName))
                {
                    associationParam.push(e.subclientName);
                    associationParam.SetMessageID(Company_routing_rule_associations_ENITY_SUBCLIENT_SELECTED_MsgID, false);
                    entityAuditString += String.Format(" Subclient [{0}]", e.subclientName);
                }
            }
            else if (!string.IsNullOrEmpty(e.storagePolicyName))
            {
                // A storage policy is reached only when neither a client group nor a client is
                // set; a copy name narrows it the same way the client group is narrowed by a
                // client.
                associationParam.SetMessageID(Company_routing_rule_associations_ENTITY_STORAGE_POLICY_SELECTED_MsgID, true);
                associationParam.push(e.storagePolicyName);
                entityAuditString += String.Format(" Storage Policy [{0}]", e.storagePolicyName);
                if (!string.IsNullOrEmpty(e.copyName))
                {
                    associationParam.SetMessageID(Company_routing_rule_associations_ENITY_STORAGE_POLICY_SPECIFIC_COPY_SELECTED_MsgID, false);
                    associationParam.push(e.copyName);
                    entityAuditString += String.Format(" Storage Policy Copy [{0}]", e.copyName);
                }
            }
            else if (!string.IsNullOrEmpty(e.categoryName))
            {
                // A permission that comes with a category is handled here; the permission-only
                // branch below is reached only when there is no category.
                associationParam.SetMessageID(Company_routing_rule_associations_ENTITY_CATEGORY_SELECTED_MsgID, true);
                associationParam.push(e.categoryName);
                entityAuditString += String.Format(" Category Name [{0}]", e.categoryName);
                if (!string.IsNullOrEmpty(e.permissionName))
                {
                    associationParam.SetMessageID(Company_routing_rule_associations_ENTITY_PERMISSION_SELECTED_WITH_CATEGORY_MsgID, false);
                    associationParam.push(e.permissionName);
                    entityAuditString += String.Format(" Permission Name [{0}]", e.permissionName);
                }
            }
            else if (!string.IsNullOrEmpty(e.permissionName))
            {
                associationParam.SetMessageID(Company_routing_rule_associations_ENTITY_PERMISSION_SELECTED_MsgID, true);
                associationParam.push(e.permissionName);
                entityAuditString += String.Format(" Permission Name [{0}]", e.permissionName);
            }
            else if (!string.IsNullOrEmpty(e.roleName))
            {
                associationParam.SetMessageID(Company_routing_rule_associations_ENTITY_ROLE_SELECTED_MsgID, true);
                associationParam.push(e.roleName);
                entityAuditString += String.Format(" Role Name [{0}]", e.roleName);
            }
            else if (!string.IsNullOrEmpty(e.appGroupName))
            {
                associationParam.SetMessageID(APP_GROUP_SOLUTION_ASSOCIATION_WITH_APP_GROUP_MsgID, true);
                associationParam.push(e.appGroupName);
                entityAuditString += String.Format(" App Group Name [{0}]", e.appGroupName);
            }
            else if (!string.IsNullOrEmpty(e.appName))
            {
                // The app name is used on its own only when no client name is set, because the
                // client branch above already includes it.
                associationParam.SetMessageID(APP_GROUP_SOLUTION_ASSOCIATION_WITH_APP_TYPE_MsgID, true);
                associationParam.push(e.appName);
                entityAuditString += String.Format(" App Type Name [{0}]", e.appName);
            }
            else if (AllAssociationsSelected(e))
            {
                // Reached when every name above is empty and no mapped generic field has a
                // non-empty value.
                allAssociationSelected = true;
                bool useDefaultMessage = true;
                // The object type is first remapped through allEntityTypeAndEntityTypeMapping and
                // then looked up. When an ID is found, evPrintf supplies the localized type name,
                // which is prefixed with "All " and pushed with an empty second parameter under
                // the custom message ID.
                int entityType = (int)e._type_;
                if (allEntityTypeAndEntityTypeMapping.ContainsKey(entityType))
                    entityType = allEntityTypeAndEntityTypeMapping[entityType];
                if (entityTypeLocalizedEventIdMapping.ContainsKey(entityType))
                {
                    EVEventCppSharp eventCpp = new EVEventCppSharp();
                    string entityTypeString = "";
                    eventCpp.evPrintf((uint)entityTypeLocalizedEventIdMapping[entityType], ref entityTypeString, 1024, 0);
                    entityTypeString = "All " + entityTypeString;
                    entityAuditString += entityTypeString;
                    associationParam.SetMessageID(Company_routing_rule_associations_ENTITY_CUSTOM_MsgID, true);
                    associationParam.push(entityTypeString);
                    associationParam.push("");
                    useDefaultMessage = false;
                }
                // Used when the type, after remapping, has no localized ID; no parameters are
                // pushed in this case.
                if (useDefaultMessage)
                {
                    associationParam.SetMessageID(Company_routing_rule_associations_ENITY_ALL_ASSOCIATION_SELECTED_MsgID, true);
                    entityAuditString += String.Format(" All associations ");
                }
            }
            else
            {
                // Reached when a mapped generic field holds a value; AuditEntityFields sets the
                // message ID and parameters, including the exclusion parameter.
                isCustomAudit = true;
                AuditEntityFields(e, associationParam, ref entityAuditString);
            }

            // An entity without flags is treated as not excluded.
            Boolean excluded = (e.flags == null) ? false : e.flags.exclude;
            // Only the named-entity branches get the exclusion parameter here. The custom branch
            // has already pushed it, and the all-associations branch pushes none.
            if (!allAssociationSelected && !isCustomAudit)
            {
                if (excluded) associationParam.push(" Excluded");
                else associationParam.push("");
            }
            entityAuditString += String.Format(" {0}", excluded ? "Excluded" : "");
            entityAuditString += String.Format(" {0}", added ? "Added" : "Removed");
            EvEventLogger.Instance.DebugLvl(20, strFunctionName, entityAuditString);
            // A removal records "true" as the old value and "" as the new value; an addition
            // records the reverse.
            if (!added)
            {
                audit.addGUIAuditParam(associationParam, "true", "");
            }
            else
            {
                audit.addGUIAuditParam(associationParam, "", "true");
            }
        }

        /// <summary>
        /// Appends "label : [value] " for each mapped scalar field that has a non-empty value,
        /// getting each label from evPrintf with the field's localized ID. When at least one field
        /// is appended, it sets the custom message ID with false and pushes the accumulated text
        /// and the exclusion flag. At its only call site the text starts out empty, so the pushed
        /// parameter holds just the field list.
        /// </summary>
        private void AuditEntityFields(GenericEntity e, EvMessageContainerCppSharp messageContainer, ref string entityAuditString)
        {
            LoadGenericEntityFieldLocalizedIdMapping();

            if (e == null) return;
            List<Fdef> fieldsToBeAudited = e.getAllFields();
            // These eight names belong to the client and storage policy branches. The category,
            // permission, role and app group names are not filtered here, but they are empty
            // whenever this path is reached.
            fieldsToBeAudited = fieldsToBeAudited.Where(t => t.Name != "clientGroupName" && t.Name != "clientName" && t.Name != "appName"
            && t.Name != "instanceName" && t.Name != "backupsetName" && t.Name != "subclientName" && t.Name != "storagePolicyName" && t.Name != "copyName").ToList();

            string val = "";
            Boolean avail = false;
            foreach (var fieldInfo in fieldsToBeAudited)
            {
                if (fieldInfo.isList || fieldInfo.PrimitiveType == PrimitiveType.LOCALE) continue;
                if (!(fieldLocalizedEventIdMapping.ContainsKey(fieldInfo.Name)))
                {
                    continue;
                }

                object objVal = null;
                Boolean valueExists = e.getFieldValue((int)fieldInfo.HashId, ref objVal);

                if (!valueExists)
                {
                    continue;
                }
                val = "";
                if (objVal != null) val = objVal.ToString();
                // Empty values are skipped. For example, a field labeled L with value v adds "L :
                // [v] ".
                if (val.Length > 0)
                {
                    EVEventCppSharp eventCpp = new EVEventCppSharp();
                    string fieldName = "";
                    eventCpp.evPrintf((uint)fieldLocalizedEventIdMapping[fieldInfo.Name], ref fieldName, 1024, 0);
                    entityAuditString += fieldName;
                    entityAuditString += " : [";
                    entityAuditString += val;
                    entityAuditString += "] ";
                    avail = true;
                }

            }
            // If no field produced text, this method leaves the container without a message ID or
            // parameters.
            if (avail)
            {
                messageContainer.SetMessageID(Company_routing_rule_associations_ENTITY_CUSTOM_MsgID, false);
                messageContainer.push(entityAuditString);

                Boolean excluded = (e.flags == null) ? false : e.flags.exclude;
                if (excluded) messageContainer.push(" Excluded");
                else messageContainer.push("");
            }
        }

        /// <summary>
        /// Returns true when no mapped scalar field has a non-empty string value, which also holds
        /// when the mapping is empty. Returns false for a null entity.
        /// </summary>
        private Boolean AllAssociationsSelected(GenericEntity e)
        {
            LoadGenericEntityFieldLocalizedIdMapping();
            if (e == null) return false;

            List<Fdef> fieldsToBeAudited = e.getAllFields();

            string val = "";
            foreach (var fieldInfo in fieldsToBeAudited)
            {
                if (fieldInfo.isList || fieldInfo.PrimitiveType == PrimitiveType.LOCALE) continue;
                if (!(fieldLocalizedEventIdMapping.ContainsKey(fieldInfo.Name)))
                {
                    continue;
                }

                object objVal = null;
                Boolean valueExists = e.getFieldValue((int)fieldInfo.HashId, ref objVal);
                if (!valueExists)
                {
                    continue;
                }
                val = "";
                if (objVal != null) val = objVal.ToString();
                if (val.Length > 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Null and empty count as equal, and one empty against one non-empty does not. For
        /// example, "abc" and "ABC" are equal under the current culture, while null and "x" are
        /// not.
        /// </summary>
        private Boolean AreInputStringsEqual(string x1, string x2)
        {
            if (String.IsNullOrEmpty(x1) && String.IsNullOrEmpty(x2)) return true;
            else if (String.IsNullOrEmpty(x1) || String.IsNullOrEmpty(x2)) return false;
            else return string.Equals(x1, x2, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Missing flags are treated as exclude being false. So null against flags with exclude
        /// false is equal, and null against exclude true is not.
        /// </summary>
        private Boolean AreEntityFlagsSame(EntityFlags x1, EntityFlags x2)
        {
            if (x1 == null && x2 == null) return true;
            else if (x1 == null) return !x2.exclude;
            else if (x2 == null) return !x1.exclude;
            else return (x1.exclude == x2.exclude);
        }

        /// <summary>
        /// Compares integer alert option values by their decoded status text and records old and
        /// new text under the message ID from the field's LOCALE attribute. It returns false,
        /// without auditing, when the raw strings match, when the field context or attribute is
        /// missing, or when both values decode to the same text.
        /// </summary>
        public bool AlertStatusComparer(string x1, string x2, ref EvGuiAuditCppSharp audit, OperationType operationType, CvXmlDiffViewOperation nodeOp)
        {
            String strFunctionName = "AlertStatusComparer";

            int iAlertVal1 = 0;
            int iAlertVal2 = 0;
            string strStatus1 = "";
            string strStatus2 = "";

            if (String.IsNullOrEmpty(x1)) x1 = "";
            if (String.IsNullOrEmpty(x2)) x2 = "";

            if (string.Equals(x1, x2, StringComparison.CurrentCultureIgnoreCase))
            {
                EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Both strings are same. So not going to audit");
                return false;
            }

            if (x1.Length > 0)
            {
                // A failed parse sets the value to 0, which decodes to "Enabled".
                int.TryParse(x1, out iAlertVal1);
            }
            if (x2.Length > 0)
            {
                int.TryParse(x2, out iAlertVal2);
            }
            if (objectForDiff == null || fieldInfo == null)
            {
                EvEventLogger.Instance.DebugLvl(20, strFunctionName, "No object for diff passed. So not going to audit");
                return false;
            }

            LocaleMsgAttribute attr = (LocaleMsgAttribute)objectForDiff.getFieldAttribute((int)fieldInfo.HashId, AttributeEnum.LOCALE);
            if (attr == null)
            {
                EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Locale Msg Attribute not found for {0}, hence skipping as cannot insert in audit trail", fieldInfo.Name);
                return false;
            }

            strStatus1 = GetAlertStatus(iAlertVal1);
            strStatus2 = GetAlertStatus(iAlertVal2);

            EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Operation type {0} , first Status {1}, second Status {2}", nodeOp.ToString(), x1, x2);

            // Different raw values can decode to the same text. For example, 0 and 2 both give
            // "Enabled" because bit 2 is not decoded, so that change is not recorded.
            if (string.Equals(strStatus1, strStatus2, StringComparison.CurrentCultureIgnoreCase))
            {
                EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Both strings {0} are same. So not going to audit", strStatus2);
                return false;
            }
            EvMessageContainerCppSharp ocStatus = new EvMessageContainerCppSharp();
            ocStatus.SetMessageID((int)attr.messageId, true);
            audit.addGUIAuditParam(ocStatus, strStatus1, strStatus2);

            return true;
        }

        /// <summary>
        /// Follows the same flow as AlertStatusComparer but decodes only bit 1. For example, going
        /// from 4 to 5 records "Enabled" to "Disabled", while 4 to 6 records nothing.
        /// </summary>
        public bool MetricsAlertStatusComparer(string x1, string x2, ref EvGuiAuditCppSharp audit, OperationType operationType, CvXmlDiffViewOperation nodeOp)
        {
            String strFunctionName = "MetricsAlertStatusComparer";

            int iAlertVal1 = 0;
            int iAlertVal2 = 0;
            string strStatus1 = "";
            string strStatus2 = "";

            if (String.IsNullOrEmpty(x1)) x1 = "";
            if (String.IsNullOrEmpty(x2)) x2 = "";

            if (string.Equals(x1, x2, StringComparison.CurrentCultureIgnoreCase))
            {
                EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Both strings are same. So not going to audit");
                return false;
            }

            if (x1.Length > 0)
            {
                int.TryParse(x1, out iAlertVal1);
            }
            if (x2.Length > 0)
            {
                int.TryParse(x2, out iAlertVal2);
            }
            if (objectForDiff == null || fieldInfo == null)
            {
                EvEventLogger.Instance.DebugLvl(20, strFunctionName, "No object for diff passed. So not going to audit");
                return false;
            }

            LocaleMsgAttribute attr = (LocaleMsgAttribute)objectForDiff.getFieldAttribute((int)fieldInfo.HashId, AttributeEnum.LOCALE);
            if (attr == null)
            {
                EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Locale Msg Attribute not found for {0}, hence skipping as cannot insert in audit trail", fieldInfo.Name);
                return false;
            }

            strStatus1 = GetMetricsAlertStatus(iAlertVal1);
            strStatus2 = GetMetricsAlertStatus(iAlertVal2);

            EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Operation type {0} , first Status {1}, second Status {2}", nodeOp.ToString(), x1, x2);

            if (string.Equals(strStatus1, strStatus2, StringComparison.CurrentCultureIgnoreCase))
            {
                EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Both strings {0} are same. So not going to audit", strStatus2);
                return false;
            }
            EvMessageContainerCppSharp ocStatus = new EvMessageContainerCppSharp();
            ocStatus.SetMessageID((int)attr.messageId, true);
            audit.addGUIAuditParam(ocStatus, strStatus1, strStatus2);

            return true;
        }

        /// <summary>
        /// Bit 1 chooses between "Disabled" and "Enabled", and the other tested bits append labels
        /// in a fixed order. For example, 21 (1+4+16) gives "Disabled,Job based,Send individual
        /// notification for each alert selected".
        /// </summary>
        public static string GetAlertStatus(int val)
        {
            string res = "";
            if ((val & 1) > 0) res = "Disabled"; else res = "Enabled";
            if ((val & 4) > 0) res += ",Job based";
            if ((val & 16) > 0) res += ",Send individual notification for each alert selected";
            if ((val & 128) > 0) res += ",Subscription based";
            if ((val & 512) > 0) res += ",Query is disabled";
            if ((val & 1024) > 0) res += ",Send individual notification for each backed up Discovered Virtual machine selected";

            return res;
        }

        /// <summary>
        /// Only bit 1 is decoded: odd values give "Disabled" and even values give "Enabled".
        /// </summary>
        public static string GetMetricsAlertStatus(int val)
        {
            string res = "";
            if ((val & 1) > 0) res = "Disabled"; else res = "Enabled";
            return res;
        }
        /// <summary>
        /// Decodes the rule from the side that exists, turns it into a criteria string through
        /// CVObjectIdentifier, and adds a list audit entry. Add uses APPEND_REMOVE_KEEP with the
        /// criteria as the new value. Every other operation uses APPEND_REMOVE_REMOVE with the
        /// criteria as the old value; for operations other than Add and Remove nothing is decoded,
        /// so that value is "". Returns true on every path.
        /// </summary>
        public bool SCGGroupRuleCustomComparer(string x1, string x2, ref EvGuiAuditCppSharp audit, OperationType operationType, CvXmlDiffViewOperation nodeOp)
        {
            String strFunctionName = "SCGGroupRuleCustomComparer";

            SCGGroupRuleWraper ruleAdd = new SCGGroupRuleWraper();
            SCGGroupRuleWraper ruleRemove = new SCGGroupRuleWraper();
            // Receives the ref output of the identifier call, which this method does not read.
            bool bDummy = false;
            String criteriaAsString = "";
            EvMessageContainerCppSharp ruleCriteriaInfo = new EvMessageContainerCppSharp();
            // The criteria message ID is set once, with false, before either branch adds the
            // entry.
            ruleCriteriaInfo.SetMessageID(SCG_RULE_CRITERIA_MsgID, false);

            if (String.IsNullOrEmpty(x1)) x1 = "";
            if (String.IsNullOrEmpty(x2)) x2 = "";

            EvEventLogger.Instance.DebugLvl(20, strFunctionName, "First xml {0}, second xml {1}", x1, x2);
            if (nodeOp == CvXmlDiffViewOperation.Add)
            {
                XMLDecoder.ReadXml(x2, ruleAdd);
                criteriaAsString = CVObjectIdentifier.GetIdForSCGGroupRuleWraper(ruleAdd, false, ref bDummy);
            }
            else if (nodeOp == CvXmlDiffViewOperation.Remove)
            {
                XMLDecoder.ReadXml(x1, ruleRemove);
                criteriaAsString = CVObjectIdentifier.GetIdForSCGGroupRuleWraper(ruleRemove, false, ref bDummy);
            }
            if (nodeOp == CvXmlDiffViewOperation.Add)
            {
                audit.addGUIAuditParamForList(ruleCriteriaInfo, "", criteriaAsString, true, (int)Edge.GUIAuditManager.ListOperationType.APPEND_REMOVE_KEEP);
            }
            else
            {
                audit.addGUIAuditParamForList(ruleCriteriaInfo, criteriaAsString, "", true, (int)Edge.GUIAuditManager.ListOperationType.APPEND_REMOVE_REMOVE);
            }

            return true;
        }

        /// <summary>
        /// Mirrors SCGGroupRuleCustomComparer for smart folder rules and uses the same criteria
        /// message ID and list operation types.
        /// </summary>
        public bool SmartFolderRuleCustomComparer(string x1, string x2, ref EvGuiAuditCppSharp audit, OperationType operationType, CvXmlDiffViewOperation nodeOp)
        {
            String strFunctionName = "SmartFolderRuleCustomComparer";

            SmartFolderRuleWraper ruleAdd = new SmartFolderRuleWraper();
            SmartFolderRuleWraper ruleRemove = new SmartFolderRuleWraper();
            bool bDummy = false;
            String criteriaAsString = "";
            EvMessageContainerCppSharp ruleCriteriaInfo = new EvMessageContainerCppSharp();
            ruleCriteriaInfo.SetMessageID(SCG_RULE_CRITERIA_MsgID, false);

            if (String.IsNullOrEmpty(x1)) x1 = "";
            if (String.IsNullOrEmpty(x2)) x2 = "";

            EvEventLogger.Instance.DebugLvl(20, strFunctionName, "First xml {0}, second xml {1}", x1, x2);
            if (nodeOp == CvXmlDiffViewOperation.Add)
            {
                XMLDecoder.ReadXml(x2, ruleAdd);
                criteriaAsString = CVObjectIdentifier.GetIdForSmartFolderRuleWraper(ruleAdd, false, ref bDummy);
            }
            else if (nodeOp == CvXmlDiffViewOperation.Remove)
            {
                XMLDecoder.ReadXml(x1, ruleRemove);
                criteriaAsString = CVObjectIdentifier.GetIdForSmartFolderRuleWraper(ruleRemove, false, ref bDummy);
            }
            if (nodeOp == CvXmlDiffViewOperation.Add)
            {
                audit.addGUIAuditParamForList(ruleCriteriaInfo, "", criteriaAsString, true, (int)Edge.GUIAuditManager.ListOperationType.APPEND_REMOVE_KEEP);
            }
            else
            {
                audit.addGUIAuditParamForList(ruleCriteriaInfo, criteriaAsString, "", true, (int)Edge.GUIAuditManager.ListOperationType.APPEND_REMOVE_REMOVE);
            }

            return true;
        }

        /// <summary>
        /// Translates both values to display text and records a generic change with old and new
        /// text when the two differ by ordinal comparison. For example, "0" to "2" records "Use
        /// Local Drive" to "Cloud". Returns true on every path.
        /// </summary>
        public bool NetworkShareForAlertComparer(string x1, string x2, ref EvGuiAuditCppSharp audit, OperationType operationType, CvXmlDiffViewOperation nodeOp)
        {
            String strFunctionName = "NetworkShareForAlertComparer";

            EvMessageContainerCppSharp networkChangeInfo = new EvMessageContainerCppSharp();

            EvEventLogger.Instance.DebugLvl(20, strFunctionName, "old value {1}, new value {2}", nodeOp.ToString(), x1, x2);

            x1 = GetNetworkTextForAlert(x1);
            x2 = GetNetworkTextForAlert(x2);

            if (!string.Equals(x1, x2))
            {
                networkChangeInfo.SetMessageID(GENERIC_CUSTOM_Change_MsgID, true);
                audit.addGUIAuditParam(networkChangeInfo, x1, x2);
            }
            return true;
        }
        /// <summary>
        /// Known codes 0, 1 and 2 map to text. Null, empty and other values are returned unchanged,
        /// so "3" stays "3".
        /// </summary>
        public static string GetNetworkTextForAlert(string x1)
        {
            if (String.IsNullOrEmpty(x1)) return x1;
            if (x1.Equals("0"))
                return "Use Local Drive";
            else if (x1.Equals("1"))
                return "Use Network Share";
            else if (x1.Equals("2"))
                return "Cloud";
            return x1;
        }

        /// <summary>
        /// Runs two database queries. The first fills field name to id1 and the second fills id1 to
        /// id2. An existing key keeps its first value, and a null response or entity list is
        /// skipped. It never clears the maps, so repeated runs only add keys that are missing.
        /// </summary>
        public static void LoadGenericEntityFieldMappingFromDB()
        {
            EntityListResp ids = new DBUtil().GetEntityNameMessageIdMapping();
            EntityListResp types = new DBUtil().GetEntityTypeMessageIdMapping();
            if (ids?.entities != null)
            {
                for (int i = 0; i < (ids.entities).Count(); ++i)
                {
                    if (!fieldLocalizedEventIdMapping.ContainsKey(ids.entities[i].name))
                        fieldLocalizedEventIdMapping.Add(ids.entities[i].name, (int)ids.entities[i].id1);
                }
            }
            if (types?.entities != null)
            {
                for (int i = 0; i < (types.entities).Count(); ++i)
                {
                    if (!entityTypeLocalizedEventIdMapping.ContainsKey((int)types.entities[i].id1))
                        entityTypeLocalizedEventIdMapping.Add((int)types.entities[i].id1, (int)types.entities[i].id2);
                }
            }

            EvEventLogger.Instance.Debug(1, "LoadGenericEntityFieldMappingFromDB", "Computation for GenericEntity field processing end");
        }

        /// <summary>
        /// Records only a change of bit 1. A change from 0 to 1 pushes "Enabled" and a change from
        /// 1 to 0 pushes "Disabled", under the generic string message. The LOCALE attribute must
        /// exist, but its message ID is not used. For example, "2" to "3" records "Enabled", while
        /// "3" to "7" records nothing and returns false.
        /// </summary>
        public bool UMDSProviderFlagsComparer(string x1, string x2, ref EvGuiAuditCppSharp audit, OperationType operationType, CvXmlDiffViewOperation nodeOp)
        {
            String strFunctionName = "UMDSProviderFlagsComparer";

            int iAlertVal1 = 0;
            int iAlertVal2 = 0;
            string strStatus = "";

            if (String.IsNullOrEmpty(x1)) x1 = "";
            if (String.IsNullOrEmpty(x2)) x2 = "";

            if (string.Equals(x1, x2, StringComparison.CurrentCultureIgnoreCase))
            {
                EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Both strings are same. So not going to audit");
                return false;
            }

            if (x1.Length > 0)
            {
                int.TryParse(x1, out iAlertVal1);
            }
            if (x2.Length > 0)
            {
                int.TryParse(x2, out iAlertVal2);
            }
            if (objectForDiff == null || fieldInfo == null)
            {
                EvEventLogger.Instance.DebugLvl(20, strFunctionName, "No object for diff passed. So not going to audit");
                return false;
            }

            LocaleMsgAttribute attr = (LocaleMsgAttribute)objectForDiff.getFieldAttribute((int)fieldInfo.HashId, AttributeEnum.LOCALE);
            if (attr == null)
            {
                EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Locale Msg Attribute not found for {0}, hence skipping as cannot insert in audit trail", fieldInfo.Name);
                return false;
            }

            // Masking with 1 yields only 0 or 1, so comparing with 1 tests whether the bit is set.
            if(((iAlertVal1 & 1) == 0) && ((iAlertVal2 & 1) == 1))
            {
                strStatus = "Enabled";
            }
            if(((iAlertVal1 & 1) == 1) && ((iAlertVal2 & 1)== 0))
            {
                strStatus = "Disabled";
            }

            EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Operation type {0} , first Status {1}, second Status {2}", nodeOp.ToString(), x1, x2);

            if (String.IsNullOrEmpty(strStatus))
            {
                EvEventLogger.Instance.DebugLvl(20, strFunctionName, "status is not changed. Status: {0}, So not going to audit", iAlertVal1);
                return false;
            }

            EvMessageContainerCppSharp ocStatus = new EvMessageContainerCppSharp();
            ocStatus.SetMessageID(GENERIC_STRING_ENTERED_MsgID, true);
            ocStatus.push(strStatus);
            audit.addGUIAuditParam(ocStatus);

            return true;
        }

        /// <summary>
        /// Uses the same bit 1 test as UMDSProviderFlagsComparer, but records a message with no
        /// parameters: the enabled ID for 0 to 1 and the disabled ID for 1 to 0.
        /// </summary>
        public bool UMDSProviderStatusComparer(string x1, string x2, ref EvGuiAuditCppSharp audit, OperationType operationType, CvXmlDiffViewOperation nodeOp)
        {
            String strFunctionName = "UMDSProviderStatusComparer";

            int iAlertVal1 = 0;
            int iAlertVal2 = 0;
            // -1 marks that bit 1 did not change, 1 means it was turned on and 0 means it was
            // turned off.
            int iStatus = -1;

            if (String.IsNullOrEmpty(x1)) x1 = "";
            if (String.IsNullOrEmpty(x2)) x2 = "";

            if (string.Equals(x1, x2, StringComparison.CurrentCultureIgnoreCase))
            {
                EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Both strings are same. So not going to audit");
                return false;
            }

            if (x1.Length > 0)
            {
                int.TryParse(x1, out iAlertVal1);
            }
            if (x2.Length > 0)
            {
                int.TryParse(x2, out iAlertVal2);
            }
            if (objectForDiff == null || fieldInfo == null)
            {
                EvEventLogger.Instance.DebugLvl(20, strFunctionName, "No object for diff passed. So not going to audit");
                return false;
            }

            LocaleMsgAttribute attr = (LocaleMsgAttribute)objectForDiff.getFieldAttribute((int)fieldInfo.HashId, AttributeEnum.LOCALE);
            if (attr == null)
            {
                EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Locale Msg Attribute not found for {0}, hence skipping as cannot insert in audit trail", fieldInfo.Name);
                return false;
            }

            if(((iAlertVal1 & 1) == 0) && ((iAlertVal2 & 1) == 1))
            {
                iStatus = 1;
            }
            if(((iAlertVal1 & 1) == 1) && ((iAlertVal2 & 1)== 0))
            {
                iStatus = 0;
            }

            EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Operation type {0} , first Status {1}, second Status {2}", nodeOp.ToString(), x1, x2);

            if (iStatus == -1)
            {
                EvEventLogger.Instance.DebugLvl(20, strFunctionName, "status is not changed. Status: {0}, So not going to audit", iAlertVal1);
                return false;
            }

            EvMessageContainerCppSharp ocStatus = new EvMessageContainerCppSharp();
            if (iStatus == 1) ocStatus.SetMessageID(PROFILE_STATUS_CHANGED_to_enabled_MsgID, true);
            else ocStatus.SetMessageID(PROFILE_STATUS_CHANGED_to_disabled_MsgID, true);
            audit.addGUIAuditParam(ocStatus);

            return true;
        }

        /// <summary>
        /// Treats each SupportedSolutionsBitValue member as a bit position, with mask 2 to the
        /// power of the value. Bits set only in the old value are listed as removed and bits set
        /// only in the new value as added. For example, old 5 (positions 0 and 2) and new 6
        /// (positions 1 and 2) list position 0 as removed and position 1 as added. Returns true
        /// once the context checks pass, even when no listed bit changed.
        /// </summary>
        public bool SupportedSolutionsComparer(string x1, string x2, ref EvGuiAuditCppSharp audit, OperationType operationType, CvXmlDiffViewOperation nodeOp)
        {
            String strFunctionName = "SupportedSolutionsComparer";

            int iAlertVal1 = 0;
            int iAlertVal2 = 0;

            string strAdded = string.Empty;
            string strRemoved = string.Empty;
            string strStatus = string.Empty;

            if (String.IsNullOrEmpty(x1)) x1 = "";
            if (String.IsNullOrEmpty(x2)) x2 = "";

            if (string.Equals(x1, x2, StringComparison.CurrentCultureIgnoreCase))
            {
                EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Both strings are same. So not going to audit");
                return false;
            }

            if (x1.Length > 0)
            {
                int.TryParse(x1, out iAlertVal1);
            }
            if (x2.Length > 0)
            {
                int.TryParse(x2, out iAlertVal2);
            }
            if (objectForDiff == null || fieldInfo == null)
            {
                EvEventLogger.Instance.DebugLvl(20, strFunctionName, "No object for diff passed. So not going to audit");
                return false;
            }

            LocaleMsgAttribute attr = (LocaleMsgAttribute)objectForDiff.getFieldAttribute((int)fieldInfo.HashId, AttributeEnum.LOCALE);
            if (attr == null)
            {
                EvEventLogger.Instance.DebugLvl(20, strFunctionName, "Locale Msg Attribute not found for {0}, hence skipping as cannot insert in audit trail", fieldInfo.Name);
                return false;
            }

            // Check Added vs removed
            foreach (ApiMsg.SupportedSolutionsBitValue val in Enum.GetValues(typeof(ApiMsg.SupportedSolutionsBitValue)))
            {
                if (((iAlertVal1 & (int)Math.Pow(2, (double)val)) != 0) &&
                    ((iAlertVal2 & (int)Math.Pow(2, (double)val)) == 0))
                {
                    if (!string.IsNullOrEmpty(strRemoved)) strRemoved += ", ";
                    // The display text comes from UtilClass.GetStringValue, looked up by the enum
                    // type and member name, and names are joined with ", ".
                    strStatus = XmlManagedMsg.UtilClass.GetStringValue(val.GetType(), val.ToString());
                    strRemoved += strStatus;
                }
                if (((iAlertVal1 & (int)Math.Pow(2, (double)val)) == 0) &&
                    ((iAlertVal2 & (int)Math.Pow(2, (double)val)) != 0))
                {
                    if (!string.IsNullOrEmpty(strAdded)) strAdded += ", ";
                    strStatus = XmlManagedMsg.UtilClass.GetStringValue(val.GetType(), val.ToString());
                    strAdded += strStatus;
                }
            }

            // One container serves both entries. When both lists are non-empty, the added entry is
            // given its message ID and pushed onto the same container after the removed entry has
            // been added.
            EvMessageContainerCppSharp ocStatus = new EvMessageContainerCppSharp();
            if (!string.IsNullOrEmpty(strRemoved))
            {
                ocStatus.SetMessageID(EV_HCPAPIAPPGROUP_SUPPORTEDSOLUTIONS_REMOVE_ALL_MsgID, true);
                ocStatus.push(strRemoved);
                // The old and new values are left empty because the list of solution names is
                // carried as a message parameter instead.
                audit.addGUIAuditParam(ocStatus, string.Empty, string.Empty);
            }
            if (!string.IsNullOrEmpty(strAdded))
            {
                ocStatus.SetMessageID(EV_HCPAPIAPPGROUP_SUPPORTEDSOLUTIONS_ADD_ALL_MsgID, true);
                ocStatus.push(strAdded);
                audit.addGUIAuditParam(ocStatus, string.Empty, string.Empty);
            }

            return true;
        }

    }
}
