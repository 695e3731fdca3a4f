/*
 * Builds identifying strings for message objects of specific types. Each method takes an untyped
 * object and returns an empty string when it is null or of another type, reporting through the ref
 * flag doNotAudit whether the returned string is meant for audit text. The isForObjectId argument
 * chooses between an internal key (usually a numeric id) and a readable name, and several methods
 * fall back to the key when the name is empty. The rule-group methods recurse through their
 * wrapper methods to build nested bracketed expressions. All methods share the signature (object,
 * bool, ref bool) returning string, so they can be used interchangeably.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;

namespace CvXmlDiffMgr
{
    /// <summary>
    /// Stateless static helpers with no fields, so the methods can be called in any order.
    /// </summary>
    internal class CVObjectIdentifier
    {
        /// <summary>
        /// Prefers the nested subTask.subTask id and name when that inner object exists, otherwise
        /// uses the outer subTask's own fields. Example: a null name with isForObjectId false
        /// forces the id path, sets doNotAudit true and returns the id, such as "12".
        /// </summary>
        public static string GetIdForSubtaskInfo(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is TMMsgMsg.SubTaskInfo)))
                return "";

            TMMsgMsg.SubTaskInfo subTaskInfo = (TMMsgMsg.SubTaskInfo)obj;
            // A missing subTask returns early and leaves doNotAudit as the caller passed it.
            if (subTaskInfo.subTask == null)
                return "";

            int subtaskId = subTaskInfo.subTask.subTask != null ? subTaskInfo.subTask.subTask.subtaskId : subTaskInfo.subTask.subTaskId;
            string name = subTaskInfo.subTask.subTask != null ? subTaskInfo.subTask.subTask.subtaskName : subTaskInfo.subTask.subTaskName;
            // An empty name cannot serve as a readable identifier, so the id is used even when the
            // caller asked for a name.
            if (string.IsNullOrEmpty(name))
                isForObjectId = true;

            // doNotAudit mirrors the final choice: an id is flagged not for audit, and a name is
            // flagged for audit.
            if (isForObjectId)
                doNotAudit = true;
            else
                doNotAudit = false;

            if (isForObjectId)
                return string.Format("{0}", subtaskId);
            else
                return name;
        }

        /// <summary>
        /// Uses the same id-or-name choice as the subtask method, but only a null criteriaName
        /// forces the id. An empty but non-null name is returned as it is.
        /// </summary>
        public static string GetIdForLMCriteria(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is LogMonitoringMsg.Criteria)))
                return "";

            LogMonitoringMsg.Criteria lmCriteria = (LogMonitoringMsg.Criteria)obj;
            if (lmCriteria.criteriaName == null)
                isForObjectId = true;

            if (isForObjectId)
                doNotAudit = true;
            else
                doNotAudit = false;

            if (isForObjectId)
                return string.Format("{0}", lmCriteria.criteriaId);
            else
                return lmCriteria.criteriaName;
        }
        /// <summary>
        /// Every FilteredBrowseCriteria gets the same fixed key and is flagged not for audit, so
        /// any two such objects produce equal identifiers.
        /// </summary>
        public static string GetIdForFilteredBrowseCriteria(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is databrowseMsg.FilteredBrowseCriteria)))
                return "";

            doNotAudit = true;
            return "Index0";
        }
        /// <summary>
        /// Ignores isForObjectId and always flags the result as auditable.
        /// </summary>
        public static string GetIdForFilteredBrowseCriteriaValue(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is databrowseMsg.FilteredBrowseCriteriaValue)))
                return "";

            doNotAudit = false;
            databrowseMsg.FilteredBrowseCriteriaValue filteredBrowseCriteriaValue = (databrowseMsg.FilteredBrowseCriteriaValue)obj;
            // The key is the text that UtilClass.GetStringValue gives for the field member's
            // runtime type and its ToString value.
            return XmlManagedMsg.UtilClass.GetStringValue(filteredBrowseCriteriaValue.field.GetType(), filteredBrowseCriteriaValue.field.ToString());
        }
        /// <summary>
        /// Returns the stored ruleStringGenerated text whatever isForObjectId says, flagged
        /// auditable. The smart folder variant below behaves the same way.
        /// </summary>
        public static string GetIdForSCGRule(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is AppMsg.SCGRule)))
                return "";
            doNotAudit = false;
            AppMsg.SCGRule ruleObj = (AppMsg.SCGRule)obj;
            return string.Format("{0}", ruleObj.ruleStringGenerated);
        }
        public static string GetIdForSmartFolderRule(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is AppMsg.SmartFolderRule)))
                return "";
            doNotAudit = false;
            AppMsg.SmartFolderRule ruleObj = (AppMsg.SmartFolderRule)obj;
            return string.Format("{0}", ruleObj.ruleStringGenerated);
        }
        /// <summary>
        /// When the group has child rules, the expression is rebuilt from the children instead of
        /// read from ruleStringGenerated. Each child is bracketed and joined with the group's
        /// operator. Example: two leaf children with texts A and B under OR give "[A] OR [B]". A
        /// child that has children of its own nests, as in "[[A] AND [B]] OR [C]".
        /// </summary>
        public static string GetIdForSCGRuleGroup(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is AppMsg.SCGRuleGroup)))
                return "";
            AppMsg.SCGRuleGroup groupObj = (AppMsg.SCGRuleGroup)obj;
            if (groupObj.rules != null && groupObj.rules.Count() > 0)
            {
                // Each recursive call writes doNotAudit again, so the value left after the loop is
                // whatever the last nested call wrote. A leaf group writes false.
                doNotAudit = true;
                string ruleIdentifierStr = "";
                
                for (int i = 0; i < groupObj.rules.Count(); i++)
                {
                    ruleIdentifierStr = ruleIdentifierStr + "[" + GetIdForSCGGroupRuleWraper(groupObj.rules[i], isForObjectId, ref doNotAudit) + "]";
                    // The operator goes only between children, never after the last one. Any op
                    // other than OR is written as AND.
                    if (i < groupObj.rules.Count() - 1)
                    {
                        if (groupObj.op == AppMsg.SCGOperation.OR)
                        {
                            ruleIdentifierStr = ruleIdentifierStr + " OR ";
                        }
                        else
                        {
                            ruleIdentifierStr = ruleIdentifierStr + " AND ";
                        }
                    }
                }
                return ruleIdentifierStr;
            }
            else
            {
                // A null or empty rules list makes this a leaf: the stored generated text is
                // returned and flagged auditable.
                doNotAudit = false;
                return string.Format("{0}", groupObj.ruleStringGenerated);
            }

        }
        /// <summary>
        /// Same recursion as GetIdForSCGRuleGroup, but over smart folder types and the
        /// SmartFolderOperation enum, descending through GetIdForSmartFolderRuleWraper.
        /// </summary>
        public static string GetIdForSFRuleGroup(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is AppMsg.SmartFolderRuleGroup)))
                return "";
            AppMsg.SmartFolderRuleGroup groupObj = (AppMsg.SmartFolderRuleGroup)obj;
            if (groupObj.rules != null && groupObj.rules.Count() > 0)
            {
                doNotAudit = true;
                string ruleIdentifierStr = "";

                for (int i = 0; i < groupObj.rules.Count(); i++)
                {
                    ruleIdentifierStr = ruleIdentifierStr + "[" + GetIdForSmartFolderRuleWraper(groupObj.rules[i], isForObjectId, ref doNotAudit) + "]";
                    if (i < groupObj.rules.Count() - 1)
                    {
                        if (groupObj.op == AppMsg.SmartFolderOperation.OR)
                        {
                            ruleIdentifierStr = ruleIdentifierStr + " OR ";
                        }
                        else
                        {
                            ruleIdentifierStr = ruleIdentifierStr + " AND ";
                        }
                    }
                }
                return ruleIdentifierStr;
            }
            else
            {
                doNotAudit = false;
                return string.Format("{0}", groupObj.ruleStringGenerated);
            }

        }
        /// <summary>
        /// Unwraps one child and recurses into the group method. A null wrapper.rule yields "",
        /// which appears as "[]" in the parent's expression.
        /// </summary>
        public static string GetIdForSCGGroupRuleWraper(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is AppMsg.SCGGroupRuleWraper)))
                return "";
            AppMsg.SCGGroupRuleWraper wrapper = (AppMsg.SCGGroupRuleWraper)obj;
            return GetIdForSCGRuleGroup(wrapper.rule, isForObjectId, ref doNotAudit);
        }
        /// <summary>
        /// Smart folder counterpart of the SCG wrapper: unwraps the child and recurses into
        /// GetIdForSFRuleGroup.
        /// </summary>
        public static string GetIdForSmartFolderRuleWraper(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is AppMsg.SmartFolderRuleWraper)))
                return "";
            AppMsg.SmartFolderRuleWraper wrapper = (AppMsg.SmartFolderRuleWraper)obj;
            return GetIdForSFRuleGroup(wrapper.rule, isForObjectId, ref doNotAudit);
        }
        /// <summary>
        /// The key is the string value of activityType, resolved through GetStringValue and flagged
        /// not for audit.
        /// </summary>
        public static string GetIdForActivityControlOptions(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is AppMsg.ActivityControlOptions)))
                return "";
            doNotAudit = true;
            AppMsg.ActivityControlOptions wrapper = (AppMsg.ActivityControlOptions)obj;
            return XmlManagedMsg.UtilClass.GetStringValue(wrapper.activityType.GetType(), wrapper.activityType.ToString());
        }
        /// <summary>
        /// The key is the column name, flagged not for audit, whatever isForObjectId says.
        /// </summary>
        public static string GetIdForQueryOuputColumn(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is AppMsg.QueryOuputColumn)))
                return "";
            doNotAudit = true;
            AppMsg.QueryOuputColumn wrapper = (AppMsg.QueryOuputColumn)obj;
            return wrapper.columnName;
        }
        /// <summary>
        /// The key is the alarm column's title, flagged auditable.
        /// </summary>
        public static string GetIdForMetricsAlertColumn(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is CVGuiMsg.AlarmColumn)))
                return "";
            doNotAudit = false;
            CVGuiMsg.AlarmColumn alertColumn = (CVGuiMsg.AlarmColumn)obj;
            if (alertColumn == null)
                return "";

            return alertColumn.title;
        }

        /// <summary>
        /// Checks the ida entity first (application, then application group), and the OS entity
        /// only when ida does not match. In the id form it returns the entity type and its numeric
        /// id separated by a space, flagged not for audit.
        /// </summary>
        public static string GetIdForIdaLevelJobErrorDecisionRule(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is AppMsg.IdaLevelJobErrorDecisionRule)))
                return "";

            if (isForObjectId)
            {
                doNotAudit = true;
                AppMsg.IdaLevelJobErrorDecisionRule rule = (AppMsg.IdaLevelJobErrorDecisionRule)obj;
                if (rule.ida != null && rule.ida._type_ == CvEntitiesMsg.EntityType.CVTYPE_IDAAPPLICATION)
                {
                    return string.Format("{0} {1}", rule.ida._type_, rule.ida.applicationId);
                }
                else if (rule.ida != null && rule.ida._type_ == CvEntitiesMsg.EntityType.CVTYPE_IDAAPPGROUP)
                {
                    return string.Format("{0} {1}", rule.ida._type_, rule.ida.appGroupId);
                }
                else if (rule.osEntity != null)
                {
                    return string.Format("{0} {1}", rule.osEntity._type_, rule.osEntity.osID);
                }
            }

            else if (!isForObjectId)
            {
                doNotAudit = false;
                AppMsg.IdaLevelJobErrorDecisionRule rule = (AppMsg.IdaLevelJobErrorDecisionRule)obj;
                if (rule.ida != null && rule.ida._type_ == CvEntitiesMsg.EntityType.CVTYPE_IDAAPPLICATION)
                {
                    return string.Format("Application Type {0}", rule.ida.appName);
                }
                else if (rule.ida != null && rule.ida._type_ == CvEntitiesMsg.EntityType.CVTYPE_IDAAPPGROUP)
                {
                    return string.Format("Application Group {0}", rule.ida.appGroupName);
                }
                else if (rule.osEntity != null)
                {
                    return string.Format("{0}", rule.osEntity.osName);
                }
            }
            // Reached when no entity matches. doNotAudit has already been set by whichever branch
            // ran.
            return "";
        }
        /// <summary>
        /// Ignores isForObjectId and describes the whole rule. Example: pattern *.log, range 10 to
        /// 20 and decision Failed give "File Pattern: *.log, Error Code: From 10 To 20, On Error
        /// Mark Job as: Failed".
        /// </summary>
        public static string GetIdForJobErrorDecisionRule(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is AppMsg.JobErrorDecisionRule)))
                return "";

            doNotAudit = false;

            AppMsg.JobErrorDecisionRule rule = (AppMsg.JobErrorDecisionRule)obj;
            string errorCodeString;
            if (rule.errorCode.allErrorCodes)
                errorCodeString = "All Error Codes";
            else
                errorCodeString = string.Format("From {0} To {1}", rule.errorCode.fromValue, rule.errorCode.toValue);

            string jobDecision = "";
            // A decision other than the three listed leaves this part of the text empty.
            if (rule.jobDecision == AppMsg.JobDecision.Complete)
                jobDecision = "Complete";
            else if (rule.jobDecision == AppMsg.JobDecision.CompletedWithError)
                jobDecision = "Completed with Error";
            else if (rule.jobDecision == AppMsg.JobDecision.Failed)
                jobDecision = "Failed";

            return string.Format("File Pattern: {0}, Error Code: {1}, On Error Mark Job as: {2}", rule.pattern, errorCodeString, jobDecision);
        }
        /// <summary>
        /// Only the decision goes into the string, so thresholds with the same decision produce the
        /// same identifier.
        /// </summary>
        public static string GetIdForJobErrorThreshold(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is AppMsg.JobErrorThreshold)))
                return "";

            doNotAudit = false;

            AppMsg.JobErrorThreshold rule = (AppMsg.JobErrorThreshold)obj;
            string jobDecision = "";
            if (rule.jobDecision == AppMsg.JobDecision.Complete)
                jobDecision = "Complete";
            else if (rule.jobDecision == AppMsg.JobDecision.CompletedWithError)
                jobDecision = "Completed with Error";
            else if (rule.jobDecision == AppMsg.JobDecision.Failed)
                jobDecision = "Failed";

            return string.Format("Mark job as: {0}", jobDecision);
        }
        /// <summary>
        /// Uses the description as the key. An empty description returns "" without touching
        /// doNotAudit.
        /// </summary>
        public static string GetIdForRepeatPattern(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is TMMsgMsg.RepeatPattern)))
                return "";
            TMMsgMsg.RepeatPattern repeatPattern = (TMMsgMsg.RepeatPattern)obj;
            if (string.IsNullOrEmpty(repeatPattern.description))
                return "";
            doNotAudit = false;
            return repeatPattern.description;
        }
        /// <summary>
        /// Uses the key name, with the same early return on empty that leaves doNotAudit unchanged.
        /// </summary>
        public static string GetIdForRegistryKeyInfo(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is AppMsg.RegistryKeyInfo)))
                return "";
            AppMsg.RegistryKeyInfo registryKeyInfo = (AppMsg.RegistryKeyInfo)obj;
            if (string.IsNullOrEmpty(registryKeyInfo.keyName))
                return "";
            doNotAudit = false;
            return registryKeyInfo.keyName;
        }
        /// <summary>
        /// Uses the table name, with the same early return on empty that leaves doNotAudit
        /// unchanged.
        /// </summary>
        public static string GetIdForArTable(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is AppMsg.ArTable)))
                return "";
            AppMsg.ArTable arTable = (AppMsg.ArTable)obj;
            if (string.IsNullOrEmpty(arTable.name))
                return "";
            doNotAudit = false;
            return arTable.name;
        }
        /// <summary>
        /// doNotAudit is cleared before the host check, so an empty result is still flagged
        /// auditable.
        /// </summary>
        public static string GetIdForHadoopSite(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is AppMsg.HadoopSite)))
                return "";
            doNotAudit = false;
            AppMsg.HadoopSite hSite = (AppMsg.HadoopSite)obj;
            if (string.IsNullOrEmpty(hSite.hdfsHost))
                return "";

            return hSite.hdfsHost;
        }

        /// <summary>
        /// Same ordering as the Hadoop site method: the flag is cleared first, and an empty host
        /// name returns "".
        /// </summary>
        public static string GetHostForDistClusterNode(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is AppMsg.DistributedClusterNode)))
                return "";

            doNotAudit = false;

            AppMsg.DistributedClusterNode node = (AppMsg.DistributedClusterNode)obj;
            if (string.IsNullOrEmpty(node.hostName))
                return "";

            return node.hostName;
        }

        /// <summary>
        /// The raw notifType is cast to NotificationType and turned into text through
        /// GetStringValue.
        /// </summary>
        public static string GetIdForAlertNotifMsg(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is CVGuiMsg.AlertNotifMsg)))
                return "";

            doNotAudit = false;

            CVGuiMsg.AlertNotifMsg alertNotifMsg = (CVGuiMsg.AlertNotifMsg)obj;

            CVGuiMsg.NotificationType notifType = (CVGuiMsg.NotificationType) alertNotifMsg.notifType;

            // Only esclationLevel 2 counts as escalated; every other level is labelled regular.
            // Example: level 2 gives the type text followed directly by "[escalated
            // notification]".
            string escString = "[regular notification]";
            if (alertNotifMsg.esclationLevel == 2)
                escString = "[escalated notification]";
            
            return  XmlManagedMsg.UtilClass.GetStringValue(typeof(CVGuiMsg.NotificationType), notifType.ToString()) + escString;
        }

        /// <summary>
        /// Only the id form produces content. The name form returns "" flagged auditable, because
        /// the builder is never filled.
        /// </summary>
        public static string GetIdForSecurityAssociation(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            StringBuilder strBlder = new StringBuilder("");
            
            if (obj == null || (!(obj is AppMsg.SecurityAssociation)))
            { 
                return "";
            }

            if (!isForObjectId)
                doNotAudit = false;
            else
                doNotAudit = true;

            if (isForObjectId)
            {
                AppMsg.SecurityAssociation assoc = (AppMsg.SecurityAssociation)obj;
                if (assoc.entityAssociated != null)
                {
                    CvEntitiesMsg.GenericEntity genericEntity = assoc.entityAssociated;

                    // Reads every public property of GenericEntity and appends each one whose
                    // value is non-null and whose text is not "0", as "Name = value;". Example: a
                    // property X holding 3 and a property Y holding 0 give "X = 3;". The order is
                    // whatever GetProperties returns.
                    PropertyInfo[] properties = typeof(CvEntitiesMsg.GenericEntity).GetProperties();
                    foreach (PropertyInfo propertyInfo in properties)
                    {
                        object value = propertyInfo.GetValue(genericEntity, null);
                        if (value != null && !value.ToString().Equals("0"))
                            strBlder.Append(string.Format("{0} = {1};", propertyInfo.Name, value));
                    }                    
                }
            }
            // Logs the built key at debug level, including an empty one.
            ManagedLogging.EvEventLogger.Instance.Debug((int)ManagedLogging.CVManagedLogModuleID.CVMODID_PLANTEMPLATE, 
                                                "GetIdForSecurityAssociation", 
                                                "Unique key:[{0}]",new object[] { strBlder.ToString() });

            return strBlder.ToString();
        }

        /// <summary>
        /// Same id-or-name fallback as GetIdForSubtaskInfo. The first doNotAudit assignment is
        /// always overwritten below.
        /// </summary>
        public static string GetIdForIDAGroupEntity(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is CvEntitiesMsg.IDAGroupEntity)))
                return "";

            doNotAudit = false;
            CvEntitiesMsg.IDAGroupEntity idaApp = (CvEntitiesMsg.IDAGroupEntity)obj;

            int appGroupId = idaApp.appGroupId;
            string name = idaApp.appGroupName;
            if (string.IsNullOrEmpty(name))
                isForObjectId = true;

            if (isForObjectId)
                doNotAudit = true;
            else
                doNotAudit = false;

            if (isForObjectId)
                return string.Format("{0}", appGroupId);
            else
                return name;
        }

        /// <summary>
        /// Same pattern for agent types: appTypeName, or appTypeId when the name is empty.
        /// </summary>
        public static string GetIdForAgentTypeEntity(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is CvEntitiesMsg.AgentTypeEntity)))
                return "";

            doNotAudit = false;
            CvEntitiesMsg.AgentTypeEntity idaApp = (CvEntitiesMsg.AgentTypeEntity)obj;

            int appTypeId = idaApp.appTypeId;
            string name = idaApp.appTypeName;
            if (string.IsNullOrEmpty(name))
                isForObjectId = true;

            if (isForObjectId)
                doNotAudit = true;
            else
                doNotAudit = false;

            if (isForObjectId)
                return string.Format("{0}", appTypeId);
            else
                return name;
        }
        /// <summary>
        /// A missing plan returns "" with doNotAudit unchanged. Otherwise the usual fallback from
        /// planName to planId applies.
        /// </summary>
        public static string GetIdForPlanSummary(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is ApiMsg.PlanSummary)))
                return "";
            
            ApiMsg.PlanSummary planSummaryObj = (ApiMsg.PlanSummary)obj;
            if (planSummaryObj.plan == null)
                return "";
            int planId = planSummaryObj.plan.planId;
            string name = planSummaryObj.plan.planName;
            if (string.IsNullOrEmpty(name))
                isForObjectId = true;

            if (isForObjectId)
                doNotAudit = true;
            else
                doNotAudit = false;

            if (isForObjectId)
                return string.Format("{0}", planId);
            else
                return name;
        }
        /// <summary>
        /// A missing regionEntity returns "" with doNotAudit unchanged. Otherwise regionName is
        /// used, falling back to regionId.
        /// </summary>
        public static string GetIdForRegionInfo(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is ApiMsg.RegionInfo)))
                return "";

            ApiMsg.RegionInfo regionInfo = (ApiMsg.RegionInfo)obj;
            if (regionInfo.regionEntity == null)
                return "";
            int regionId = regionInfo.regionEntity.regionId;
            string name = regionInfo.regionEntity.regionName;
            if (string.IsNullOrEmpty(name))
                isForObjectId = true;

            if (isForObjectId)
                doNotAudit = true;
            else
                doNotAudit = false;

            if (isForObjectId)
                return string.Format("{0}", regionId);
            else
                return name;
        }
        /// <summary>
        /// Returns the zone id flagged not for audit whatever the caller asked. There is no name
        /// form.
        /// </summary>
        public static string GetIdForZone(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is ApiMsg.Zone)))
                return "";
            ApiMsg.Zone zone = (ApiMsg.Zone)obj;
            if (zone.zoneEntity == null)
                return "";
            int zoneId = zone.zoneEntity.zoneId;
            isForObjectId = true;
            doNotAudit = true;
            return string.Format("{0}", zoneId);
        }
        /// <summary>
        /// Requires a guid. The id form returns the bare guid, flagged not for audit. The name form
        /// returns "Virtual Machine: " plus the name, or "Virtual Machine Guid: " plus the guid
        /// when the name is empty, flagged auditable.
        /// </summary>
        public static string GetIdForVMWAdvancedRestoreOptions(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is TMMsgMsg.VMWAdvancedRestoreOptions)))
                return "";

            TMMsgMsg.VMWAdvancedRestoreOptions optionObj = (TMMsgMsg.VMWAdvancedRestoreOptions)obj;
            if (string.IsNullOrEmpty(optionObj.guid))
                return "";
            // Set true first and cleared only in the name branch below.
            doNotAudit = true;
            if (isForObjectId)
            {
                return optionObj.guid;
            }
            else
            {
                doNotAudit = false;
                if (!string.IsNullOrEmpty(optionObj.name))
                {
                    return ("Virtual Machine: " + optionObj.name);
                }
                return ("Virtual Machine Guid: " + optionObj.guid);
            }
                  

        }

        /// <summary>
        /// The key is the client id and SID joined by a colon. Example: client 7 and SID ORCL give
        /// "7:ORCL".
        /// </summary>
        public static string GetIdForOracleRACInstance(Object obj, bool isForObjectId, ref bool doNotAudit)
        {
            if (obj == null || (!(obj is AppMsg.OracleRACDBInstance)))
                return "";
            
            doNotAudit = false;
            AppMsg.OracleRACDBInstance instance = (AppMsg.OracleRACDBInstance)obj;
            // A missing client, a client id of 0 or an empty SID returns "", still flagged
            // auditable because the flag was cleared above.
            if (instance.instancePhysicalClient == null || instance.instancePhysicalClient.clientId == 0)
                return "";

            if (string.IsNullOrEmpty(instance.instanceOracleSID))
                return "";
            return string.Format("{0}:{1}", instance.instancePhysicalClient.clientId, instance.instanceOracleSID);
        }
    }
}
