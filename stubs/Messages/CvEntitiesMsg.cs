// Stand-in for the host's CvEntitiesMsg message classes: the classes and members that the library
// reads, with their LocaleMsg ids (the stand-in's own), DescriptionField and CustomComparer
// attributes. ObjectType values are the stand-in's own; none is 14 or 15.
using XmlManagedMsg;

namespace CvEntitiesMsg
{
    public enum EntityType
    {
        CVTYPE_IDAAPPLICATION = 1,
        CVTYPE_IDAAPPGROUP = 2
    }

    public enum ObjectType
    {
        JOB = 1,
        JOB_MANAGER,
        ARCHIVE_FILE,
        ARCHIVE_FILES_ENTITY,
        DISTRIBUTED_JOB_CONTROLLER,
        DISTRIBUTED_JOB,
        JOBDPMSENTITY,
        JOBDPMS,
        DDB_HEALTH_MANAGER_APP,
        DDB_HEALTH_MANAGER_ENTITY,
        CLOUDMEDIAINFO,
        CLOUDMEDIA,
        CLOUD_LIBRARY_APP,
        CLOUD_LIBRARY_ENTITY = 16,
        AZUREDISKINFO,
        AZUREDISK,
        DISKAPP_RDD_CACHE_MASTER_MGR,
        RDD_CACHE_MASTER_MGR_ENTITY,
        NAS_ARCHIVE_FILE,
        NAS_ARCHIVE_FILES_ENTITY,
        RECORD_BACKUP_JOB_HISTORY,
        RECORD_BACKUP_JOB_HISTORY_LIST,
        MESSAGING_SERVICE_MANAGED_APP,
        MESSAGING_SERVICE_MANAGED_ENTITY,
        HEDVIGPROXIESINFO,
        HEDVIGPROXIES,
        CLOUDPROXYSTATUS,
        CLOUDPROXY
    }

    [CustomComparer("GenericEntityComparer")]
    public class GenericEntity : CSMessageBase
    {
        [LocaleMsg(7200001)] public ObjectType _type_ { get; set; }
        [LocaleMsg(7200002)] public string clientGroupName { get; set; }
        [LocaleMsg(7200003)] public string clientName { get; set; }
        [LocaleMsg(7200004)] public string appName { get; set; }
        [LocaleMsg(7200005)] public string instanceName { get; set; }
        [LocaleMsg(7200006)] public string backupsetName { get; set; }
        [LocaleMsg(7200007)] public string subclientName { get; set; }
        [LocaleMsg(7200008)] public string storagePolicyName { get; set; }
        [LocaleMsg(7200009)] public string copyName { get; set; }
        [LocaleMsg(7200010)] public string categoryName { get; set; }
        [LocaleMsg(7200011)] public string permissionName { get; set; }
        [LocaleMsg(7200012)] public string roleName { get; set; }
        [LocaleMsg(7200013)] public string appGroupName { get; set; }
        [LocaleMsg(7200014)] public string tagName { get; set; }
        [LocaleMsg(7200015)] public EntityFlags flags { get; set; }
    }

    public class EntityFlags : CSMessageBase
    {
        [LocaleMsg(7200016)] public bool exclude { get; set; }
    }

    [DescriptionField("GetIdForIDAGroupEntity"), LocaleMsg(7200018)]
    public class IDAGroupEntity : CSMessageBase
    {
        [LocaleMsg(7200019)] public int appGroupId { get; set; }
        [LocaleMsg(7200020)] public string appGroupName { get; set; }
        [LocaleMsg(7200021), CustomComparer("SupportedSolutionsComparer")] public int supportedSolutions { get; set; }
    }

    [DescriptionField("GetIdForAgentTypeEntity"), LocaleMsg(7200022)]
    public class AgentTypeEntity : CSMessageBase
    {
        [LocaleMsg(7200023)] public int appTypeId { get; set; }
        [LocaleMsg(7200024)] public string appTypeName { get; set; }
    }

    public class IdaEntity : CSMessageBase
    {
        [LocaleMsg(7200025)] public EntityType _type_ { get; set; }
        [LocaleMsg(7200026)] public int applicationId { get; set; }
        [LocaleMsg(7200027)] public string appName { get; set; }
        [LocaleMsg(7200028)] public int appGroupId { get; set; }
        [LocaleMsg(7200029)] public string appGroupName { get; set; }
    }

    public class OsEntity : CSMessageBase
    {
        [LocaleMsg(7200030)] public EntityType _type_ { get; set; }
        [LocaleMsg(7200031)] public int osID { get; set; }
        [LocaleMsg(7200032)] public string osName { get; set; }
    }

    public class ClientEntity : CSMessageBase
    {
        [LocaleMsg(7200033)] public int clientId { get; set; }
    }
}
