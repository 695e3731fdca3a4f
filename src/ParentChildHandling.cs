/*
 * Declares data holders with public fields that the constructors fill from their arguments.
 * AuditInfoForClass holds old and new values, a message container, and flags for whether the audit
 * was computed and whether the value is a list operation. ClassInfoForParents ties an object to
 * its field definition, its parent object and that audit info. InfoForListElements pairs a list
 * element with a flag saying whether its description has been set.
 */
using System;
using ManagedLogging;
using anytype = System.Object;

namespace CvXmlDiffMgr
{
    public class AuditInfoForClass
    {
        public string oldValue;
        public string newValue;
        public EvExternalCppSharp.EvMessageContainerCppSharp param;
        /// <summary>
        /// The default values of these fields are overwritten, because the constructor assigns
        /// every field.
        /// </summary>
        public bool isAuditComputed = false;
        public bool isList = false;  
        public AppMsg.ListOperationType listOperationType = AppMsg.ListOperationType.INSERT;

        public AuditInfoForClass(EvExternalCppSharp.EvMessageContainerCppSharp paramObj,
                                 string oldValueParam,
                                 string newValueParam,
                                 bool isAuditComputedParam,
                                 bool isListParam,
                                 AppMsg.ListOperationType listOpTypeParam
            )
        {
            isAuditComputed = isAuditComputedParam;
            oldValue = oldValueParam;
            newValue = newValueParam;
            param = paramObj;
            isList = isListParam;
            listOperationType = listOpTypeParam;
        }
    }

    public class ClassInfoForParents
    {
        /// <summary>
        /// Both obj and parentObj are typed as object, so readers must cast them to the message
        /// type they expect.
        /// </summary>
        public anytype obj;
        public XmlManagedMsg.Fdef fdef;
        public anytype parentObj;
        public AuditInfoForClass auditInfo;
        public bool isListMember = false;
        /// <summary>
        /// The INSERT default is replaced by the constructor's listOpType argument.
        /// </summary>
        public AppMsg.ListOperationType listOperationType = AppMsg.ListOperationType.INSERT;
        public ClassInfoForParents(anytype objParam,
                                   XmlManagedMsg.Fdef fdefParam,
                                   anytype parentObjParam,
                                   AuditInfoForClass auditInfoParam,
                                   bool isList ,
                                   AppMsg.ListOperationType listOpType)
        {
            obj = objParam;
            fdef = fdefParam;
            parentObj = parentObjParam;
            auditInfo = auditInfoParam;
            isListMember = isList;
            listOperationType = listOpType;
        }
    };
    public class InfoForListElements
    {
        public anytype obj;
        /// <summary>
        /// Defaults to false; nothing in this type sets it.
        /// </summary>
        public bool isDescriptionSetForObject = false;
    };
}
