// Stand-in for the XmlManagedMsg message framework: the attributes that the message classes carry
// and the enum helpers of UtilClass.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace XmlManagedMsg
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public class LocaleMsgAttribute : Attribute
    {
        public int messageId;

        public LocaleMsgAttribute(int messageId)
        {
            this.messageId = messageId;
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public class CustomComparerAttribute : Attribute
    {
        public string functionName;

        public CustomComparerAttribute(string functionName)
        {
            this.functionName = functionName;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class DescriptionFieldAttribute : Attribute
    {
        public string functionName;

        public DescriptionFieldAttribute(string functionName)
        {
            this.functionName = functionName;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        public string value;

        public StringValueAttribute(string value)
        {
            this.value = value;
        }
    }

    public static class UtilClass
    {
        /// <summary>
        /// The StringValue text of the enum member with this name, else the name itself.
        /// </summary>
        public static string GetStringValue(Type enumType, string name)
        {
            FieldInfo member = enumType.GetField(name, BindingFlags.Public | BindingFlags.Static);
            StringValueAttribute attr = member == null ? null : (StringValueAttribute)Attribute.GetCustomAttribute(member, typeof(StringValueAttribute));
            return attr == null ? name : attr.value;
        }

        public static bool IsEnumOrListEnumType(Type type)
        {
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                type = type.GetGenericArguments()[0];
            return type.IsEnum;
        }
    }
}
