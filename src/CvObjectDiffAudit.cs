using System;
using EvExternalCppSharp;
using XmlManagedMsg;

namespace CvXmlDiffMgr
{
    public partial class CvObjectDiff
    {
        /// <summary>
        /// Compares two messages of one class. The compared object is recorded as a parent while
        /// its fields are compared, so that a change below it is written with it. A class that
        /// names a comparer is handed to that comparer as a whole.
        /// </summary>
        private bool compare(CSMessageBase oldObj, CSMessageBase newObj, CSMessageBase parent, Fdef field,
            bool isListMember, AppMsg.ListOperationType listOpType, string description = "")
        {
            if (oldObj == null && newObj == null)
                return false;

            CSMessageBase obj = newObj != null ? newObj : oldObj;
            parents.Add(new ClassInfoForParents(obj, field, parent,
                new AuditInfoForClass(null, description, description, description != "", isListMember, listOpType),
                isListMember, listOpType));

            bool doAudit = false;
            CustomComparerAttribute custCompareAttr = (CustomComparerAttribute)obj.getClassAttribute(AttributeEnum.CUSTOM_COMPARER);
            if (custCompareAttr != null)
            {
                doAudit = RunCustomComparer(custCompareAttr, oldObj, newObj, parent, obj.getClassDef(), field, isListMember, listOpType);
            }
            else
            {
                bool auditParent = false;
                foreach (Fdef fieldDef in obj.getAllFields())
                {
                    Object oldVal = null;
                    Object newVal = null;
                    if (oldObj != null)
                        oldObj.getFieldValue((int)fieldDef.HashId, ref oldVal);
                    if (newObj != null)
                        newObj.getFieldValue((int)fieldDef.HashId, ref newVal);
                    if (auditDiffCommon(oldVal, newVal, fieldDef, obj, ref auditParent))
                        doAudit = true;
                }
            }

            parents.RemoveAt(parents.Count - 1);
            return doAudit;
        }

        /// <summary>
        /// Audits a scalar field, or a scalar list item, of parent under the field's message id. A
        /// field that names a comparer is handed to that comparer.
        /// </summary>
        private bool auditDiffPrimitive(Object oldObj, Object newObj, Fdef field, Object parent, ref bool auditParent, bool isListMember)
        {
            const string functionName = "auditDiffPrimitive";
            CSMessageBase parentMsg = (CSMessageBase)parent;

            CustomComparerAttribute custCompareAttr = (CustomComparerAttribute)parentMsg.getFieldAttribute((int)field.HashId, AttributeEnum.CUSTOM_COMPARER);
            if (custCompareAttr != null)
            {
                if (!RunCustomComparer(custCompareAttr, oldObj, newObj, parentMsg, parentMsg.getClassDef(), field, isListMember, GetListOperationType(oldObj, newObj)))
                    return false;
                auditParent = true;
                return true;
            }

            bool isDescriptionSetForObject = false;
            string oldText = oldObj == null ? "" : CvObjectDiffUtil.GetDescriptionField(oldObj, false, ref isDescriptionSetForObject);
            string newText = newObj == null ? "" : CvObjectDiffUtil.GetDescriptionField(newObj, false, ref isDescriptionSetForObject);
            if (oldText.Equals(newText))
                return false;

            LocaleMsgAttribute attr = (LocaleMsgAttribute)parentMsg.getFieldAttribute((int)field.HashId, AttributeEnum.LOCALE);
            if (attr == null)
            {
                ManagedLogging.EvEventLogger.Instance.DebugLvl(20, functionName, "Locale Msg Attribute not found for {0}, so the change is not audited", field.Name);
                return false;
            }

            PerformAuditParents();
            EvMessageContainerCppSharp entryAudit = new EvMessageContainerCppSharp();
            entryAudit.SetMessageID((int)attr.messageId, true);
            if (isListMember)
                auditObj.addGUIAuditParamForList(entryAudit, oldText, newText, true, (int)GetListOperationType(oldObj, newObj));
            else
                auditObj.addGUIAuditParam(entryAudit, oldText, newText);
            auditParent = true;
            return true;
        }

        private bool auditListItem(Object oldObj, Object newObj, Fdef field, Object parent, ref bool auditParent, bool isPrimitive, string description)
        {
            if (isPrimitive)
                return auditDiffPrimitive(oldObj, newObj, field, parent, ref auditParent, true);
            return compare((CSMessageBase)oldObj, (CSMessageBase)newObj, (CSMessageBase)parent, field, true,
                GetListOperationType(oldObj, newObj), description);
        }

        /// <summary>
        /// Writes one recorded parent: under the message id of the field that holds it, or of its
        /// own class for the root, with its description as old and new text.
        /// </summary>
        private void PerformAuditElement(ClassInfoForParents info)
        {
            AuditInfoForClass auditInfo = info.auditInfo;
            if (!auditInfo.isAuditComputed)
            {
                bool isDescriptionSetForObject = false;
                string description = CvObjectDiffUtil.GetDescriptionFieldForCVObj((CSMessageBase)info.obj, false, ref isDescriptionSetForObject);
                if (!isDescriptionSetForObject)
                    description = "";
                auditInfo.oldValue = description;
                auditInfo.newValue = description;
                auditInfo.isAuditComputed = true;
            }

            LocaleMsgAttribute attr;
            if (info.parentObj == null || info.fdef == null)
                attr = (LocaleMsgAttribute)((CSMessageBase)info.obj).getClassAttribute(AttributeEnum.LOCALE);
            else
                attr = (LocaleMsgAttribute)((CSMessageBase)info.parentObj).getFieldAttribute((int)info.fdef.HashId, AttributeEnum.LOCALE);
            if (attr == null)
                return;

            string oldText = info.listOperationType == AppMsg.ListOperationType.typeAppendList ? "" : auditInfo.oldValue;
            string newText = info.listOperationType == AppMsg.ListOperationType.typeDeleteList ? "" : auditInfo.newValue;
            EvMessageContainerCppSharp entryAudit = new EvMessageContainerCppSharp();
            entryAudit.SetMessageID((int)attr.messageId, true);
            if (info.isListMember)
                auditObj.addGUIAuditParamForList(entryAudit, oldText, newText, true, (int)info.listOperationType);
            else
                auditObj.addGUIAuditParam(entryAudit, oldText, newText);
        }

        /// <summary>
        /// Hands the two values to the comparer that the attribute names, with the message being
        /// compared and the field. The operation is create when the old root is missing, delete
        /// when the new root is missing, else modify.
        /// </summary>
        private bool RunCustomComparer(CustomComparerAttribute custCompareAttr, Object oldObj, Object newObj, CSMessageBase objectForDiff,
            Cdef classDef, Fdef field, bool isListMember, AppMsg.ListOperationType listOpType)
        {
            CvCustomComparer customComparer = new CvCustomComparer();
            customComparer.objectForDiff = objectForDiff;
            customComparer.classDef = classDef;
            customComparer.fieldInfo = field;
            customComparer.isListMember = isListMember;
            customComparer.listOpType = listOpType;

            OperationType operationType = OperationType.ModifyOperation;
            if (oldObjRoot == null)
                operationType = OperationType.CreateOperation;
            else if (newObjRoot == null)
                operationType = OperationType.DeleteOperation;
            return CustomComparer(custCompareAttr, operationType, GetOperationType(oldObj, newObj), oldObj, newObj, customComparer);
        }

        internal partial class CvObjectDiffUtil
        {
            /// <summary>
            /// The text that the class's DescriptionField method gives, cut to
            /// MAX_LEN_DESCRIPTION_ATTR; "" for a class without one. The description counts as set
            /// when it is not empty and not marked [DoNotAudit].
            /// </summary>
            public static string GetDescriptionFieldForCVObj(CSMessageBase classInstance, bool isForObjectId, ref bool isDescriptionSetForObject)
            {
                isDescriptionSetForObject = false;
                DescriptionFieldAttribute attr = (DescriptionFieldAttribute)classInstance.getClassAttribute(AttributeEnum.DESCRIPTION_FIELD);
                if (attr == null)
                    return "";

                string description = ObjectIdentifier(attr, classInstance, isForObjectId);
                if (description.Length > MAX_LEN_DESCRIPTION_ATTR)
                    description = description.Substring(0, MAX_LEN_DESCRIPTION_ATTR);
                isDescriptionSetForObject = description.Length > 0 && !description.StartsWith("[DoNotAudit]");
                return description;
            }

            /// <summary>
            /// objVal becomes null when its text is the default value of its type.
            /// </summary>
            public static void GetDefaultValueForDescriptionAttr(Object parent, Fdef field, ref Object objVal)
            {
                if (objVal != null && objVal.ToString().Equals(CvXmlDiffViewNodeUtil.GetDefaultValueForType(objVal)))
                    objVal = null;
            }
        }
    }
}
