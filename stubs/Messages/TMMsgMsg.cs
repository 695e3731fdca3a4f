// Stand-in for the host's TMMsgMsg message classes: the classes and members that the library
// reads, with their LocaleMsg ids (the stand-in's own) and DescriptionField attributes, and
// TaskInfo, a container with a list of subtasks.
using System.Collections.Generic;
using XmlManagedMsg;

namespace TMMsgMsg
{
    /// <summary>
    /// Message classes built on CSMessageBase whose properties carry LocaleMsg ids; three classes
    /// also name a DescriptionField function, and TaskInfo and EntityListResp hold lists of nested
    /// messages.
    /// </summary>
    public class TaskInfo : CSMessageBase
    {
        [LocaleMsg(7300001)] public List<SubTaskInfo> subTasks { get; set; }
    }

    [DescriptionField("GetIdForSubtaskInfo"), LocaleMsg(7300002)]
    public class SubTaskInfo : CSMessageBase
    {
        [LocaleMsg(7300003)] public SubTask subTask { get; set; }
    }

    public class SubTask : CSMessageBase
    {
        [LocaleMsg(7300004)] public int subTaskId { get; set; }
        [LocaleMsg(7300005)] public string subTaskName { get; set; }
        [LocaleMsg(7300006)] public SubTaskEntity subTask { get; set; }
    }

    public class SubTaskEntity : CSMessageBase
    {
        [LocaleMsg(7300007)] public int subtaskId { get; set; }
        [LocaleMsg(7300008)] public string subtaskName { get; set; }
    }

    [DescriptionField("GetIdForRepeatPattern"), LocaleMsg(7300009)]
    public class RepeatPattern : CSMessageBase
    {
        [LocaleMsg(7300010)] public string description { get; set; }
    }

    [DescriptionField("GetIdForVMWAdvancedRestoreOptions"), LocaleMsg(7300011)]
    public class VMWAdvancedRestoreOptions : CSMessageBase
    {
        [LocaleMsg(7300012)] public string guid { get; set; }
        [LocaleMsg(7300013)] public string name { get; set; }
    }

    public class EntityListResp : CSMessageBase
    {
        [LocaleMsg(7300014)] public List<EntityIdInfo> entities { get; set; }
    }

    public class EntityIdInfo : CSMessageBase
    {
        [LocaleMsg(7300015)] public string name { get; set; }
        [LocaleMsg(7300016)] public int id1 { get; set; }
        [LocaleMsg(7300017)] public int id2 { get; set; }
    }
}
