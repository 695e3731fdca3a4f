// Stand-in for the XmlManagedMsg message framework: reads and writes messages as XML. The root
// element is the class name, a scalar field is an attribute, a message field is a child element
// named as the field, and a list is one child element per item, named as the field.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace XmlManagedMsg
{
    public static class XMLDecoder
    {
        /// <summary>
        /// Fills target from the XML, or, when target is null, a new message of the class named by
        /// the root element. Unknown names are skipped.
        /// </summary>
        public static object ReadXml(string xml, object target)
        {
            XElement root = XElement.Parse(xml);
            if (target == null)
                target = Activator.CreateInstance(FindMessageClass(root.Name.LocalName));
            Fill((CSMessageBase)target, root);
            return target;
        }

        private static void Fill(CSMessageBase message, XElement element)
        {
            foreach (Fdef field in message.getAllFields())
            {
                if (field.isList)
                {
                    IList items = null;
                    foreach (XElement child in element.Elements(field.Name))
                    {
                        if (items == null)
                            items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(field.ItemType));
                        items.Add(ReadValue(field, child));
                    }
                    if (items != null)
                        message.setFieldValue(field.HashId, items);
                }
                else if (field.PrimitiveType == PrimitiveType.classTypeFieldDef)
                {
                    XElement child = element.Element(field.Name);
                    if (child != null)
                        message.setFieldValue(field.HashId, ReadValue(field, child));
                }
                else
                {
                    XAttribute attr = element.Attribute(field.Name);
                    if (attr != null)
                        message.setFieldValue(field.HashId, ParseScalar(field.ItemType, attr.Value));
                }
            }
        }

        private static object ReadValue(Fdef field, XElement element)
        {
            if (field.PrimitiveType != PrimitiveType.classTypeFieldDef)
                return ParseScalar(field.ItemType, element.Value);
            CSMessageBase message = (CSMessageBase)Activator.CreateInstance(field.ItemType);
            Fill(message, element);
            return message;
        }

        private static object ParseScalar(Type type, string text)
        {
            if (type.IsEnum)
                return Enum.Parse(type, text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private static Type FindMessageClass(string name)
        {
            Assembly framework = typeof(CSMessageBase).Assembly;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly != framework && !assembly.GetReferencedAssemblies().Any(r => r.Name == framework.GetName().Name))
                    continue;
                foreach (Type type in assembly.GetTypes())
                {
                    if (type.Name == name && type.IsSubclassOf(typeof(CSMessageBase)))
                        return type;
                }
            }
            throw new ArgumentException("No message class named " + name);
        }
    }

    public static class XMLEncoder
    {
        public static string encode(object message)
        {
            return Write((CSMessageBase)message, message.GetType().Name).ToString(SaveOptions.DisableFormatting);
        }

        public static string encodeForLogging(string xml)
        {
            return XElement.Parse(xml).ToString(SaveOptions.DisableFormatting);
        }

        private static XElement Write(CSMessageBase message, string name)
        {
            XElement element = new XElement(name);
            foreach (Fdef field in message.getAllFields())
            {
                object value = null;
                if (!message.getFieldValue(field.HashId, ref value) || value == null)
                    continue;
                if (field.isList)
                {
                    foreach (object item in (IList)value)
                        element.Add(field.PrimitiveType == PrimitiveType.classTypeFieldDef ? Write((CSMessageBase)item, field.Name) : new XElement(field.Name, ScalarText(item)));
                }
                else if (field.PrimitiveType == PrimitiveType.classTypeFieldDef)
                    element.Add(Write((CSMessageBase)value, field.Name));
                else
                    element.SetAttributeValue(field.Name, ScalarText(value));
            }
            return element;
        }

        private static string ScalarText(object value)
        {
            if (value is bool)
                return (bool)value ? "true" : "false";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
