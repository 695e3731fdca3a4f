// Stand-in for the host's LogMonitoringMsg, databrowseMsg, ApiMsg and CVGuiMsg message classes:
// the classes and members that the library reads, with their LocaleMsg ids (the stand-in's own),
// DescriptionField and CustomComparer attributes.
using System.Collections.Generic;
using XmlManagedMsg;

namespace LogMonitoringMsg
{
    [DescriptionField("GetIdForLMCriteria"), LocaleMsg(7400001)]
    public class Criteria : CSMessageBase
    {
        [LocaleMsg(7400002)] public int criteriaId { get; set; }
        [LocaleMsg(7400003)] public string criteriaName { get; set; }
    }
}

namespace databrowseMsg
{
    public enum BrowseField
    {
        [StringValue("File Name")] FILE_NAME,
        [StringValue("Modified Time")] MODIFIED_TIME,
        [StringValue("Size")] SIZE
    }

    [DescriptionField("GetIdForFilteredBrowseCriteria"), LocaleMsg(7500001)]
    public class FilteredBrowseCriteria : CSMessageBase
    {
    }

    [DescriptionField("GetIdForFilteredBrowseCriteriaValue"), LocaleMsg(7500002)]
    public class FilteredBrowseCriteriaValue : CSMessageBase
    {
        [LocaleMsg(7500003)] public BrowseField field { get; set; }
    }
}

namespace ApiMsg
{
    public enum SupportedSolutionsBitValue
    {
        [StringValue("Protect")] PROTECT = 0,
        [StringValue("Archive")] ARCHIVE = 1,
        [StringValue("Replicate")] REPLICATE = 2,
        [StringValue("Analyze")] ANALYZE = 3,
        [StringValue("Govern")] GOVERN = 4
    }

    [DescriptionField("GetIdForPlanSummary"), LocaleMsg(7600001)]
    public class PlanSummary : CSMessageBase
    {
        [LocaleMsg(7600002)] public PlanEntity plan { get; set; }
    }

    public class PlanEntity : CSMessageBase
    {
        [LocaleMsg(7600003)] public int planId { get; set; }
        [LocaleMsg(7600004)] public string planName { get; set; }
    }

    [DescriptionField("GetIdForRegionInfo"), LocaleMsg(7600005)]
    public class RegionInfo : CSMessageBase
    {
        [LocaleMsg(7600006)] public RegionEntity regionEntity { get; set; }
    }

    public class RegionEntity : CSMessageBase
    {
        [LocaleMsg(7600007)] public int regionId { get; set; }
        [LocaleMsg(7600008)] public string regionName { get; set; }
    }

    [DescriptionField("GetIdForZone"), LocaleMsg(7600009)]
    public class Zone : CSMessageBase
    {
        [LocaleMsg(7600010)] public ZoneEntity zoneEntity { get; set; }
    }

    public class ZoneEntity : CSMessageBase
    {
        [LocaleMsg(7600011)] public int zoneId { get; set; }
    }
}

namespace CVGuiMsg
{
    public enum NotificationType
    {
        [StringValue("Email")] EMAIL = 1,
        [StringValue("Event Viewer")] EVENT_VIEWER = 2,
        [StringValue("SNMP")] SNMP = 4
    }

    public class Alert : CSMessageBase
    {
        [LocaleMsg(7700001), CustomComparer("AlertStatusComparer")] public int status { get; set; }
        [LocaleMsg(7700002), CustomComparer("NetworkShareForAlertComparer")] public int outputLocation { get; set; }
        [LocaleMsg(7700003)] public List<AlertNotifMsg> notifications { get; set; }
    }

    [DescriptionField("GetIdForAlertNotifMsg"), LocaleMsg(7700004)]
    public class AlertNotifMsg : CSMessageBase
    {
        [LocaleMsg(7700005)] public int notifType { get; set; }
        [LocaleMsg(7700006)] public int esclationLevel { get; set; }
    }

    public class MetricsAlert : CSMessageBase
    {
        [LocaleMsg(7700007), CustomComparer("MetricsAlertStatusComparer")] public int status { get; set; }
        [LocaleMsg(7700008)] public List<AlarmColumn> columns { get; set; }
    }

    [DescriptionField("GetIdForMetricsAlertColumn"), LocaleMsg(7700009)]
    public class AlarmColumn : CSMessageBase
    {
        [LocaleMsg(7700010)] public string title { get; set; }
    }
}
