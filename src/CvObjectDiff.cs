/*
 * Walks an old and a new message object graph by their field definitions and records each
 * difference as GUI audit parameters. DiffAndAudit checks that both roots share a class, then
 * calls compare, while auditDiffCommon routes each field to list, nested-class or primitive
 * handling. auditDiffList pairs list elements by a description string, so items that moved
 * position still match, and treats the leftovers as removed or added. Before a custom comparer
 * writes its entry, PerformAuditParents writes a marker container and the elements held in
 * parents. When anything was audited, the audit is committed once with auditTime and its operation
 * id is returned.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EvExternalCppSharp;
using XmlManagedMsg;
using ApiMsg;
using ManagedLogging;

namespace CvXmlDiffMgr
{
    public partial class CvObjectDiff
    {
        private object oldObjRoot = null;
        private object newObjRoot = null;
        private int evGuiOperationId;
        private EvGuiAuditCppSharp auditObj;
        /// <summary>
        /// Set by the caller after construction and cast to Int32 when the audit is committed.
        /// </summary>
        public long auditTime;
        private const int MAX_LEN_DESCRIPTION_ATTR = 500;

        /// <summary>
        /// Read by PerformAuditParents, which audits each entry in list order.
        /// </summary>
        private List<ClassInfoForParents> parents = new List<ClassInfoForParents>();

        public CvObjectDiff(Object oldObject, Object newObject, EvGuiAuditCppSharp audit)
        {
            oldObjRoot = oldObject;
            newObjRoot = newObject;
            // Stays -1 unless an audit is committed, so DiffAndAudit returns -1 when nothing
            // changed.
            evGuiOperationId = -1;
            auditObj = audit;
        }

        /// <summary>
        /// Returns -1 for two null roots, for roots with no class definition, for roots whose class
        /// name or namespace differ, and when compare finds nothing to audit; otherwise it commits
        /// the audit and returns its operation id. One null root is allowed and is passed to
        /// compare as null.
        /// </summary>
        public int DiffAndAudit()
        {
            const string functionName = "DiffAndAudit";
            Cdef oldDef = null, newDef = null;
            bool doAudit = false;
            if (oldObjRoot == null && newObjRoot == null)
            {
                ManagedLogging.EvEventLogger.Instance.DebugLvl(20, functionName, "Both objects passed are null");
                return -1;
            }
            if (oldObjRoot != null)
                oldDef = ((CSMessageBase)oldObjRoot).getClassDef();
            if (newObjRoot != null)
                newDef = ((CSMessageBase)newObjRoot).getClassDef();


            if (oldDef == null && newDef == null)
            {
                ManagedLogging.EvEventLogger.Instance.DebugLvl(20, functionName, "Can't fetch class definition for either object");
                return -1;
            }

            // Checked only when both definitions exist, since one side may be null.
            if (oldDef != null && newDef != null && (!oldDef.ClassName.Equals(newDef.ClassName) || !oldDef.Namespace.Equals(newDef.Namespace)))
            {
                ManagedLogging.EvEventLogger.Instance.DebugLvl(2, functionName, "Both XMLs have different class type.");
                return -1;
            }


            doAudit = compare((CSMessageBase)oldObjRoot, (CSMessageBase)newObjRoot, null, null, false, AppMsg.ListOperationType.typeReplacementList);
            if (doAudit)
            {
                // The audit is committed once, after the whole tree has been compared.
                auditObj.guiAudit((Int32)auditTime, 0, true);
                evGuiOperationId = auditObj.GetAuditOperationId();
            }
            return evGuiOperationId;
        }

        /// <summary>
        /// Picks the node operation from which side exists; for example, old set and new null gives
        /// Remove, and two nulls fall through to Change.
        /// </summary>
        private CvXmlDiffViewOperation GetOperationType(Object oldObj, Object newObj)
        {
            if (oldObj != null && newObj != null)
                return CvXmlDiffViewOperation.Change;
            else if (oldObj != null && newObj == null)
                return CvXmlDiffViewOperation.Remove;
            else if (oldObj == null && newObj != null)
                return CvXmlDiffViewOperation.Add;
            return CvXmlDiffViewOperation.Change;
        }

        /// <summary>
        /// isList is tested first, so a list of class objects goes to auditDiffList and not
        /// directly to compare.
        /// </summary>
        private bool auditDiffCommon(Object oldObj, Object newObj, Fdef field, Object parent, ref bool auditParent)
        {
            bool doAudit = false;

            if (field.isList)
            {
                doAudit = auditDiffList(oldObj, newObj, field, parent, ref auditParent);
            }
            else if (field.PrimitiveType == PrimitiveType.classTypeFieldDef)
            {
                doAudit = compare((CSMessageBase)oldObj, (CSMessageBase)newObj, (CSMessageBase)parent, field, false, AppMsg.ListOperationType.typeReplacementList);
            }
            else
            {
                doAudit = auditDiffPrimitive(oldObj, newObj, field, parent, ref auditParent, false);
            }
            return doAudit;
        }


        /// <summary>
        /// Writes a container with a fixed message id as an audit parameter, then audits each
        /// parents entry in order; CustomComparer calls this just before running its comparer
        /// method.
        /// </summary>
        private void PerformAuditParents()
        {
            EvMessageContainerCppSharp entryAudit = new EvMessageContainerCppSharp();


            entryAudit.SetMessageID(1426064203, true);
            auditObj.addGUIAuditParam(entryAudit);

            for (int ind = 0; ind < parents.Count; ind++)
            {
                PerformAuditElement(parents[ind]);
            }
        }

        /* Return the change that happens while comparing old FDEF and new FDEF.
         * */
        private AppMsg.ListOperationType GetListOperationType(Object oldObj, Object newObj)
        {
            // Old only maps to delete, new only to append, and both present to replacement; two
            // nulls also return replacement as a default.
            if (oldObj == null && newObj == null)
                return AppMsg.ListOperationType.typeReplacementList;   //can't check, choose a value
            else if (oldObj != null && newObj == null)
                return AppMsg.ListOperationType.typeDeleteList;
            else if (oldObj != null && newObj != null)
                return AppMsg.ListOperationType.typeReplacementList;
            else
                return AppMsg.ListOperationType.typeAppendList;
        }

        /// <summary>
        /// Compares two list fields element by element and returns true if any element produced an
        /// audit. The new list is indexed by description, each old element with the same
        /// description is compared with that entry, and matched elements are dropped from further
        /// processing. Old elements that are left are audited as removed, new elements without a
        /// description as added, and described new elements that found no partner as added with
        /// their description.
        /// </summary>
        private bool auditDiffList(Object oldObj, Object newObj, Fdef field, Object parent, ref bool auditParent)
        {
            bool doAudit = false;
            bool doAuditCurrentNodeChild = false;

            if (oldObj == null && newObj == null) return false;



            bool isPrimitive = false;
            
            // The runtime type comes from whichever side is non-null; the early return above
            // guarantees that one is.
            Type typ = oldObj != null ? oldObj.GetType() : newObj.GetType();  
            // Non-class fields and enums are compared as primitive values; a class-typed field
            // whose type name contains string is also treated as primitive unless CSMessageBase is
            // assignable to that type.
            if (field.PrimitiveType != PrimitiveType.classTypeFieldDef || field.isEnum())
            {
                isPrimitive = true;
            }
            else if (typ.Name.ToLower().Contains("string"))
            {
                if (!typ.IsAssignableFrom(typeof(CSMessageBase)))
                {
                    isPrimitive = true;
                }
            }

            // The elements are copied so the loops below can remove items from the original lists
            // while iterating; a value that is not an IList yields an empty copy.
            List<Object> newObjElements = new List<object>();

            if (newObj != null)
            {
                if (newObj is System.Collections.IList)
                {
                    foreach (Object ele in (IList)newObj)
                    {
                        newObjElements.Add(ele);
                    }
                }
            }

            List<object> oldObjElements = new List<object>();
            if (oldObj != null)
            {
                if (oldObj is System.Collections.IList)
                {
                    foreach (Object ele in (IList)oldObj)
                    {
                        oldObjElements.Add(ele);
                    }
                }
            }

            // Keyed by description; if two new elements share a description, the later one
            // replaces the earlier in the map and both leave the new list, so only the later one
            // is compared.
            Dictionary<string, InfoForListElements> elemsHavingDescription = new Dictionary<string, InfoForListElements>();
            //remove the elements having description from newly added elements List
            foreach (var ele in newObjElements)
            {
                bool isDescriptionSetForObject = false;
                string description = CvObjectDiffUtil.GetDescriptionField(ele, true, ref isDescriptionSetForObject);
                if (!String.IsNullOrEmpty(description))
                {
                    if (!elemsHavingDescription.ContainsKey(description))
                    {
                        elemsHavingDescription.Add(description, new InfoForListElements { obj = ele, isDescriptionSetForObject = isDescriptionSetForObject });

                    }
                    else
                    {
                        elemsHavingDescription[description] = new InfoForListElements { obj = ele, isDescriptionSetForObject = isDescriptionSetForObject };
                    }
                    ((IList)newObj).Remove(ele);
                }
            }

            foreach (var ele in oldObjElements)
            {
                bool isDescriptionSetForObject = false;
                string description = CvObjectDiffUtil.GetDescriptionField(ele, true, ref isDescriptionSetForObject);
                if (!String.IsNullOrEmpty(description))
                {
                    if (elemsHavingDescription.ContainsKey(description))
                    {
                        // If description is matched, compare elements for that description
                        doAuditCurrentNodeChild = auditListItem(ele, elemsHavingDescription[description].obj, field, parent, ref auditParent,
                            isPrimitive, elemsHavingDescription[description].isDescriptionSetForObject ? description : "");
                        if (doAuditCurrentNodeChild) doAudit = true;
                        // Removing the key keeps the matched new element from also being audited
                        // as added at the end, and removing the old element keeps it from being
                        // audited as removed.
                        elemsHavingDescription.Remove(description);
                        ((IList)oldObj).Remove(ele);
                    }
                }
            }

            // Old elements still here had no description or no partner, and each is audited as a
            // removal.
            if (oldObj != null)
            {
                foreach (object obj in (IList)oldObj)
                {
                    bool isDescriptionSetForObject = false;
                    String description = CvObjectDiffUtil.GetDescriptionField(obj, true, ref isDescriptionSetForObject);
                    doAuditCurrentNodeChild = auditListItem(obj, null, field, parent, ref auditParent,
                        isPrimitive, isDescriptionSetForObject ? description : "");
                    if (doAuditCurrentNodeChild) doAudit = true;
                }
            }

            // New elements still here had no description, and each is audited as an addition
            // without one.
            if (newObj != null)
            {
                foreach (object obj in (IList)newObj)
                {
                    doAuditCurrentNodeChild = auditListItem(null, obj, field, parent, ref auditParent, isPrimitive, "");
                    if (doAuditCurrentNodeChild) doAudit = true;
                }
            }

            // Described new elements that no old element claimed are audited as additions, keeping
            // their description when it is set for the object.
            if (elemsHavingDescription.Values != null)
            {
                foreach (string description in elemsHavingDescription.Keys)
                {
                    doAuditCurrentNodeChild = auditListItem(null, elemsHavingDescription[description].obj, field, parent, ref auditParent,
                        isPrimitive, elemsHavingDescription[description].isDescriptionSetForObject ? description : "");
                    if (doAuditCurrentNodeChild) doAudit = true;
                }
            }

            return doAudit;
        }

        /// <summary>
        /// Numeric values are fixed; GetOperationType yields only Add, Remove or Change.
        /// </summary>
        internal enum CvXmlDiffViewOperation
        {
            Match = 0,
            Ignore = 1,
            Add = 2,
            MoveTo = 3,
            Remove = 4,
            MoveFrom = 5,
            Change = 6
        }

        public enum OperationType
        {
            CreateOperation = 0,
            ModifyOperation = 1,
            DeleteOperation = 2,
            NoOperation = 3
        }



        /// <summary>
        /// Signature a CvCustomComparer method must match to be bound by CustomComparer; the audit
        /// is passed by ref, so the method can write into it or replace it.
        /// </summary>
        internal delegate bool CustomComparerDelegate(String x1, String x2, ref EvGuiAuditCppSharp audit, OperationType operationType, CvXmlDiffViewOperation nodeOp);



        /// <summary>
        /// Finds the public instance method of CvCustomComparer named in the attribute, binds it to
        /// the given instance, and calls it with both values rendered as strings. Returns false
        /// without auditing when the method is missing, its signature does not match, or the two
        /// strings are equal ignoring case; returns true once the method has run.
        /// </summary>
        private bool CustomComparer(CustomComparerAttribute custCompareAttr, OperationType operationType, CvXmlDiffViewOperation nodeOp, Object oldObj, Object newObj, CvCustomComparer customComparer)
        {
            MethodInfo mInfo = typeof(CvCustomComparer).GetMethod(custCompareAttr.functionName, BindingFlags.Instance | BindingFlags.Public);
            if (mInfo == null)
            {
                ManagedLogging.EvEventLogger.Instance.DebugLvl(1, "CustomComparer", "Method info is null. Unable to find method with specified name {0}", custCompareAttr.functionName);
                return false;
            }

            // With throwOnBindFailure false, a signature mismatch yields null instead of an
            // exception.
            Delegate myDelegate = Delegate.CreateDelegate(typeof(CustomComparerDelegate), customComparer, mInfo, false);
            if (myDelegate == null)
            {
                ManagedLogging.EvEventLogger.Instance.DebugLvl(1, "CustomComparer", "Unable to find method with specified name {0}", custCompareAttr.functionName);
                return false;
            }

            CustomComparerDelegate method = (CustomComparerDelegate)myDelegate;


            // Values are XML-encoded when no field info is set or the field is class-typed; other
            // fields use ToString.
            bool isPrimitive = true;
            if (customComparer.fieldInfo != null && customComparer.fieldInfo.PrimitiveType != PrimitiveType.classTypeFieldDef)
                isPrimitive = false;

            String oldXml = "";
            if (oldObj != null)
            {
                if (isPrimitive)
                    oldXml = XMLEncoder.encode(oldObj);
                else
                    oldXml = oldObj.ToString();
            }

            String newXml = "";
            if (newObj != null)
            {
                if (isPrimitive)
                    newXml = XMLEncoder.encode(newObj);
                else
                    newXml = newObj.ToString();
            }



            // The comparison ignores case, so values rendering as ABC and abc count as unchanged.
            if (oldXml.Equals(newXml, StringComparison.CurrentCultureIgnoreCase))
            {
                ManagedLogging.EvEventLogger.Instance.DebugLvl(20, "CustomComparer", "Both Input xmls {0} are the same. So not auditting. ", oldXml);
                return false;
            }
            // Parents are written before the method runs, so its entries follow them in the audit.
            PerformAuditParents();
            method(oldXml, newXml, ref auditObj, operationType, nodeOp);
            return true;

        }

        /// <summary>
        /// Resolves the public static method of CVObjectIdentifier named in the attribute and
        /// returns the identifier it computes, or an empty string when the method cannot be found
        /// or bound, or when it returns null.
        /// </summary>
        private static string ObjectIdentifier(DescriptionFieldAttribute attr, Object classInstance, bool isForObjectId)
        {
            // Starts true, so an identifier is marked unless the called method clears the flag.
            bool doNotAudit = true;
            String identifier = "";
            MethodInfo mInfo = typeof(CVObjectIdentifier).GetMethod(attr.functionName, BindingFlags.Static | BindingFlags.Public);
            if (mInfo == null)
            {
                ManagedLogging.EvEventLogger.Instance.DebugLvl(1, "CVObjectIdentifier", "Method info is null. Unable to find method with specified name {0}", attr.functionName);
                return "";
            }

            Delegate myDelegate = Delegate.CreateDelegate(typeof(ObjectIdentifierDelegate), mInfo, false);
            if (myDelegate == null)
            {
                ManagedLogging.EvEventLogger.Instance.DebugLvl(1, "CVObjectIdentifier", "Unable to find method with specified name {0}", attr.functionName);
                return "";
            }

            ObjectIdentifierDelegate method = (ObjectIdentifierDelegate)myDelegate;
            identifier = method(classInstance, isForObjectId, ref doNotAudit);
            if (identifier == null)
                identifier = "";
            // For example, identifier abc with the flag left set becomes [DoNotAudit]abc; an empty
            // identifier is never prefixed.
            if (doNotAudit && identifier.Length > 0)
                identifier = "[DoNotAudit]" + identifier;
            return identifier;
        }


        internal partial class CvObjectDiffUtil
        {
            //only for cvobject
            public static string GetDescriptionFieldForCVObj(CSMessageBase classInstance, bool isForObjectId)
            {
                // Overload for callers that do not need the flag; its value is discarded.
                bool isDescriptionSetForObject = false;
                return GetDescriptionFieldForCVObj(classInstance, isForObjectId, ref isDescriptionSetForObject);
            }

            /// <summary>
            /// Message objects get their description from GetDescriptionFieldForCVObj; any other
            /// value uses its string form, mapped through GetStringValue for enum or enum-list
            /// types, and the flag is cleared.
            /// </summary>
            public static string GetDescriptionField(Object obj, bool isForObjectId, ref bool isDescriptionSetForObject)
            {
                if (obj is CSMessageBase)
                    return GetDescriptionFieldForCVObj((CSMessageBase)obj, isForObjectId, ref isDescriptionSetForObject);
                else
                {
                    isDescriptionSetForObject = false;
                    if (XmlManagedMsg.UtilClass.IsEnumOrListEnumType(obj.GetType()))
                    {
                        return XmlManagedMsg.UtilClass.GetStringValue(obj.GetType(), obj.ToString());
                    }
                    return obj.ToString();
                }
            }


            /// <summary>
            /// Walks a message and its nested messages and, for each set primitive field, calls
            /// GetDefaultValueForDescriptionAttr and writes a non-null result back. Each class type
            /// is processed once per walk: a FullName already in processedClassTypes stops the
            /// walk, so a second instance of the same type is left as it is. Classes named
            /// processinginstructioninfo are skipped in every case.
            /// </summary>
            public static void ConvertObjectForDescriptionAttr(CSMessageBase classInstance,
                HashSet<String> processedClassTypes)
            {
                String functionName = "ConvertObjectForDescriptionAttr";
                if (classInstance == null) return;
                // A null set starts a fresh tracking set for this walk.
                if (processedClassTypes == null) processedClassTypes = new HashSet<string>();

                if (classInstance.getClassDef().ClassName.Equals("processinginstructioninfo", StringComparison.CurrentCultureIgnoreCase))
                    return;

                if (processedClassTypes.Contains(classInstance.getClassDef().FullName)) return; //already processed

                // Recorded before recursing, so a type that contains itself cannot loop.
                processedClassTypes.Add(classInstance.getClassDef().FullName);

                //process all descendents
                List<XmlManagedMsg.Fdef> allFields = classInstance.getAllFields();
                object objVal;
                foreach (var field in allFields)
                {
                    try
                    {
                        objVal = null;
                        bool fieldIsNull = !classInstance.getFieldValue((int)field.HashId, ref objVal);

                        // getFieldValue returns true when the field is set; an unset list is skipped.
                        if (field.isList && fieldIsNull)
                        {
                            continue;
                        }

                        if (field.isList)
                        {
                            if (objVal is System.Collections.IList)
                            {
                                foreach (var ele in (IList)objVal)
                                {
                                    // Class elements recurse; primitive elements go through the
                                    // non-ref overload, so a replaced value does not reach the
                                    // list.
                                    if (field.PrimitiveType == PrimitiveType.classTypeFieldDef)
                                    {
                                        if (ele is CSMessageBase)
                                        {
                                            ConvertObjectForDescriptionAttr((CSMessageBase)ele, processedClassTypes);
                                        }
                                        continue;
                                    }
                                    else
                                        GetDefaultValueForDescriptionAttr(classInstance, field, ele);

                                }
                            }
                        }
                        else
                        {

                            if (field.PrimitiveType == PrimitiveType.classTypeFieldDef)
                            {
                                if (objVal is CSMessageBase)
                                {
                                    ConvertObjectForDescriptionAttr((CSMessageBase)objVal, processedClassTypes);
                                    // The nested object is set back on the field after its own
                                    // conversion.
                                    classInstance.setFieldValue((int)field.HashId, objVal);
                                }
                                continue;
                            }
                            if (fieldIsNull || objVal == null)
                                continue;

                            // Arrays and values that pass the List<> check are left unchanged.
                            if (objVal.GetType().IsArray) continue;
                            else if (objVal is System.Collections.IList && field.GetType().IsGenericType &&
                                objVal.GetType().GetGenericTypeDefinition().IsAssignableFrom(typeof(List<>)))
                            {
                                continue;
                            }

                            // The ref overload may replace objVal; a non-null result is stored
                            // back on the field.
                            GetDefaultValueForDescriptionAttr(classInstance, field, ref objVal);
                            if (objVal != null)
                                classInstance.setFieldValue((int)field.HashId, objVal);

                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one field is logged, and the walk continues with the next
                        // field.
                        ManagedLogging.EvEventLogger.Instance.DebugLvl(20, functionName,
                            "Exception {0} in getting default value for field {1} with hashId {2}", ex.ToString(), field.Name, field.HashId);
                    }
                }
            }

            /// <summary>
            /// Passes a copy of the reference to the ref overload, so a replaced value is not seen
            /// by the caller.
            /// </summary>
            public static void GetDefaultValueForDescriptionAttr(Object parent, Fdef field, Object objVal)
            {
                GetDefaultValueForDescriptionAttr(parent, field, ref objVal);
            }

        }
        internal class CvXmlDiffViewNodeUtil
        {
            /// <summary>
            /// Returns the string form of a type's default: empty for enums, for types whose name
            /// contains string, and for arrays; 0 for types whose name contains bool; otherwise the
            /// ToString of a new instance, so an int gives 0. A type without a parameterless
            /// constructor makes Activator.CreateInstance throw.
            /// </summary>
            public static string GetDefaultValueForType(Object instance)
            {
                if (instance == null) return "";

                if ((!instance.GetType().IsPrimitive && instance.GetType().IsEnum)
                    || instance.GetType().Name.ToLower().Contains("string"))
                {
                    return "";
                }
                else if (instance.GetType().IsArray)
                {
                    return "";
                }
                else if (instance.GetType().Name.ToLower().Contains("bool"))
                {
                    return "0";
                }
                Object instCreated = Activator.CreateInstance(instance.GetType());
                return instCreated.ToString();
            }
        }
    }

    /// <summary>
    /// Signature a CVObjectIdentifier method must have for ObjectIdentifier to bind it; doNotAudit
    /// arrives set to true.
    /// </summary>
    internal delegate string ObjectIdentifierDelegate(Object obj, bool isForObjectId, ref bool doNotAudit);
}
