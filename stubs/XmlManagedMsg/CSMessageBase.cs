// Stand-in for the XmlManagedMsg message framework: the base of every message class, with its
// class and field definitions, field values and the attributes the library reads.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace XmlManagedMsg
{
    public enum PrimitiveType
    {
        classTypeFieldDef,
        stringType,
        intType,
        boolType,
        enumType,
        LOCALE
    }

    public enum AttributeEnum
    {
        LOCALE,
        CUSTOM_COMPARER,
        DESCRIPTION_FIELD
    }

    public class Cdef
    {
        public string ClassName { get; set; }
        public string Namespace { get; set; }
        public string FullName { get; set; }
    }

    public class Fdef
    {
        public string Name { get; set; }
        public int HashId { get; set; }
        public bool isList { get; set; }
        public PrimitiveType PrimitiveType { get; set; }
        internal Type ItemType { get; set; }

        public bool isEnum()
        {
            return ItemType.IsEnum;
        }
    }

    public abstract class CSMessageBase
    {
        private readonly HashSet<int> setFields = new HashSet<int>();

        public Cdef getClassDef()
        {
            Type type = GetType();
            return new Cdef { ClassName = type.Name, Namespace = type.Namespace, FullName = type.FullName };
        }

        public List<Fdef> getAllFields()
        {
            List<Fdef> fields = new List<Fdef>();
            PropertyInfo[] properties = GetProperties();
            for (int i = 0; i < properties.Length; i++)
            {
                Type type = properties[i].PropertyType;
                bool isList = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
                Type itemType = isList ? type.GetGenericArguments()[0] : type;
                fields.Add(new Fdef { Name = properties[i].Name, HashId = i + 1, isList = isList, ItemType = itemType, PrimitiveType = GetPrimitiveType(itemType) });
            }
            return fields;
        }

        public bool getFieldValue(int hashId, ref object value)
        {
            PropertyInfo property = GetProperty(hashId);
            value = property.GetValue(this, null);
            if (setFields.Contains(hashId) || !IsDefault(value, property.PropertyType))
                return true;
            value = null;
            return false;
        }

        public void setFieldValue(int hashId, object value)
        {
            GetProperty(hashId).SetValue(this, value, null);
            setFields.Add(hashId);
        }

        public object getFieldAttribute(int hashId, AttributeEnum attribute)
        {
            return Attribute.GetCustomAttribute(GetProperty(hashId), GetAttributeType(attribute));
        }

        public object getClassAttribute(AttributeEnum attribute)
        {
            return Attribute.GetCustomAttribute(GetType(), GetAttributeType(attribute));
        }

        private PropertyInfo[] GetProperties()
        {
            return GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
        }

        private PropertyInfo GetProperty(int hashId)
        {
            return GetProperties()[hashId - 1];
        }

        private static bool IsDefault(object value, Type type)
        {
            if (value == null)
                return true;
            return type.IsValueType && value.Equals(Activator.CreateInstance(type));
        }

        private static PrimitiveType GetPrimitiveType(Type type)
        {
            if (typeof(CSMessageBase).IsAssignableFrom(type)) return PrimitiveType.classTypeFieldDef;
            if (type.IsEnum) return PrimitiveType.enumType;
            if (type == typeof(string)) return PrimitiveType.stringType;
            if (type == typeof(bool)) return PrimitiveType.boolType;
            return PrimitiveType.intType;
        }

        private static Type GetAttributeType(AttributeEnum attribute)
        {
            if (attribute == AttributeEnum.LOCALE) return typeof(LocaleMsgAttribute);
            if (attribute == AttributeEnum.CUSTOM_COMPARER) return typeof(CustomComparerAttribute);
            return typeof(DescriptionFieldAttribute);
        }
    }
}
