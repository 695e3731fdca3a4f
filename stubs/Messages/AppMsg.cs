// Stand-in for the host's AppMsg message classes: the classes and members that the library reads,
// with their LocaleMsg ids (the stand-in's own), DescriptionField and CustomComparer attributes.
using System.Collections.Generic;
using CvEntitiesMsg;
using XmlManagedMsg;

namespace AppMsg
{
    public enum ListOperationType
    {
        INSERT,
        typeReplacementList,
        typeDeleteList,
        typeAppendList
    }

    public enum SCGOperation
    {
        AND,
        OR
    }

    public enum SmartFolderOperation
    {
        AND,
        OR
    }

    public enum EntityActivityType
    {
        kEntityActivityNone,
        [StringValue("Data Backup")] kEntityActivityBackup,
        [StringValue("Data Restore")] kEntityActivityRestore
    }

    public enum JobDecision
    {
        Complete = 1,
        CompletedWithError = 2,
        Failed = 3
    }

    public enum FirewallProtocol
    {
        RAW,
        HTTP,
        HTTPS
    }

    [DescriptionField("GetIdForSCGRule"), LocaleMsg(7100001)]
    public class SCGRule : CSMessageBase
    {
        [LocaleMsg(7100002)] public string ruleStringGenerated { get; set; }
    }

    [DescriptionField("GetIdForSmartFolderRule"), LocaleMsg(7100003)]
    public class SmartFolderRule : CSMessageBase
    {
        [LocaleMsg(7100004)] public string ruleStringGenerated { get; set; }
    }

    [DescriptionField("GetIdForSCGRuleGroup"), LocaleMsg(7100005)]
    public class SCGRuleGroup : CSMessageBase
    {
        [LocaleMsg(7100006)] public SCGOperation op { get; set; }
        [LocaleMsg(7100007)] public List<SCGGroupRuleWraper> rules { get; set; }
        [LocaleMsg(7100008)] public string ruleStringGenerated { get; set; }
    }

    [DescriptionField("GetIdForSFRuleGroup"), LocaleMsg(7100009)]
    public class SmartFolderRuleGroup : CSMessageBase
    {
        [LocaleMsg(7100010)] public SmartFolderOperation op { get; set; }
        [LocaleMsg(7100011)] public List<SmartFolderRuleWraper> rules { get; set; }
        [LocaleMsg(7100012)] public string ruleStringGenerated { get; set; }
    }

    [DescriptionField("GetIdForSCGGroupRuleWraper"), LocaleMsg(7100013), CustomComparer("SCGGroupRuleCustomComparer")]
    public class SCGGroupRuleWraper : CSMessageBase
    {
        [LocaleMsg(7100014)] public SCGRuleGroup rule { get; set; }
    }

    [DescriptionField("GetIdForSmartFolderRuleWraper"), LocaleMsg(7100015), CustomComparer("SmartFolderRuleCustomComparer")]
    public class SmartFolderRuleWraper : CSMessageBase
    {
        [LocaleMsg(7100016)] public SmartFolderRuleGroup rule { get; set; }
    }

    [DescriptionField("GetIdForActivityControlOptions"), LocaleMsg(7100017), CustomComparer("ActivityControlOptionsComparer")]
    public class ActivityControlOptions : CSMessageBase
    {
        [LocaleMsg(7100018)] public EntityActivityType activityType { get; set; }
        [LocaleMsg(7100019)] public bool enableActivityType { get; set; }
        [LocaleMsg(7100020)] public bool enableAfterADelay { get; set; }
        [LocaleMsg(7100021)] public ActivityDateTime dateTime { get; set; }
    }

    public class ActivityDateTime : CSMessageBase
    {
        [LocaleMsg(7100022)] public string timeValue { get; set; }
        [LocaleMsg(7100023)] public string TimeZoneName { get; set; }
    }

    [DescriptionField("GetIdForQueryOuputColumn"), LocaleMsg(7100024)]
    public class QueryOuputColumn : CSMessageBase
    {
        [LocaleMsg(7100025)] public string columnName { get; set; }
    }

    [DescriptionField("GetIdForIdaLevelJobErrorDecisionRule"), LocaleMsg(7100026)]
    public class IdaLevelJobErrorDecisionRule : CSMessageBase
    {
        [LocaleMsg(7100027)] public IdaEntity ida { get; set; }
        [LocaleMsg(7100028)] public OsEntity osEntity { get; set; }
    }

    [DescriptionField("GetIdForJobErrorDecisionRule"), LocaleMsg(7100029)]
    public class JobErrorDecisionRule : CSMessageBase
    {
        [LocaleMsg(7100030)] public string pattern { get; set; }
        [LocaleMsg(7100031)] public ErrorCodeRange errorCode { get; set; }
        [LocaleMsg(7100032)] public JobDecision jobDecision { get; set; }
    }

    public class ErrorCodeRange : CSMessageBase
    {
        [LocaleMsg(7100033)] public bool allErrorCodes { get; set; }
        [LocaleMsg(7100034)] public int fromValue { get; set; }
        [LocaleMsg(7100035)] public int toValue { get; set; }
    }

    [DescriptionField("GetIdForJobErrorThreshold"), LocaleMsg(7100036)]
    public class JobErrorThreshold : CSMessageBase
    {
        [LocaleMsg(7100037)] public JobDecision jobDecision { get; set; }
    }

    [DescriptionField("GetIdForRegistryKeyInfo"), LocaleMsg(7100038)]
    public class RegistryKeyInfo : CSMessageBase
    {
        [LocaleMsg(7100039)] public string keyName { get; set; }
    }

    [DescriptionField("GetIdForArTable"), LocaleMsg(7100040)]
    public class ArTable : CSMessageBase
    {
        [LocaleMsg(7100041)] public string name { get; set; }
    }

    [DescriptionField("GetIdForHadoopSite"), LocaleMsg(7100042)]
    public class HadoopSite : CSMessageBase
    {
        [LocaleMsg(7100043)] public string hdfsHost { get; set; }
    }

    [DescriptionField("GetHostForDistClusterNode"), LocaleMsg(7100044)]
    public class DistributedClusterNode : CSMessageBase
    {
        [LocaleMsg(7100045)] public string hostName { get; set; }
    }

    [DescriptionField("GetIdForSecurityAssociation"), LocaleMsg(7100046)]
    public class SecurityAssociation : CSMessageBase
    {
        [LocaleMsg(7100047)] public GenericEntity entityAssociated { get; set; }
    }

    [DescriptionField("GetIdForOracleRACInstance"), LocaleMsg(7100048)]
    public class OracleRACDBInstance : CSMessageBase
    {
        [LocaleMsg(7100049)] public string instanceOracleSID { get; set; }
        [LocaleMsg(7100050)] public ClientEntity instancePhysicalClient { get; set; }
    }

    [CustomComparer("FireWallExtendedPropertiesComparer")]
    public class FirewallExtendedProperties : CSMessageBase
    {
        [LocaleMsg(7100051)] public FirewallProtocol defaultOutgoingProtocol { get; set; }
        [LocaleMsg(7100052)] public bool useWildcardProxy { get; set; }
        [LocaleMsg(7100053)] public bool configureAutomatically { get; set; }
    }

    public class UMDSProvider : CSMessageBase
    {
        [LocaleMsg(7100054), CustomComparer("UMDSProviderFlagsComparer")] public int flags { get; set; }
        [LocaleMsg(7100055), CustomComparer("UMDSProviderStatusComparer")] public int status { get; set; }
    }
}
