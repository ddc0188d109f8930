/*
 * Loads and saves objects as XML files through XmlSerializer, caching one serializer per type full
 * name in a lock-guarded table. Each serializer gets overrides that clear XmlDefaultValue on every
 * DefaultValue-marked property found by walking the type, its property types and its base types
 * within RALRATRO namespaces. Load and Save do not throw: a missing file or any failure gives
 * default(T) or false.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;

namespace RALRATRO.Core
{
	public static class Serializer
	{
		private static XmlSerializer GetSerializer(Type type)
		{
			XmlSerializer xmlSerializer = null;
			// The lock makes the look-up-then-add step atomic, so concurrent callers share one
			// serializer per type.
			lock (Serializer.table)
			{
				xmlSerializer = (Serializer.table[type.FullName] as XmlSerializer);
				if (xmlSerializer == null)
				{
					// A serializer built with overrides is costly and not cached by the framework,
					// hence the table.
					xmlSerializer = new XmlSerializer(type, Serializer.GetOverrides(type));
					Serializer.table[type.FullName] = xmlSerializer;
				}
			}
			return xmlSerializer;
		}

		/// <summary>
		/// Writes every value, also one equal to its DefaultValue: the option constructors start
		/// from the type's default, so a value left out would not come back as it was.
		/// </summary>
		private static XmlAttributeOverrides GetOverrides(Type type)
		{
			XmlAttributeOverrides overrides = new XmlAttributeOverrides();
			AddOverrides(type, overrides, new System.Collections.Generic.List<Type>());
			return overrides;
		}

		private static void AddOverrides(Type type, XmlAttributeOverrides overrides, System.Collections.Generic.List<Type> visited)
		{
			// Stops on types already seen, so cyclic references end, and on types outside RALRATRO
			// namespaces; framework types such as List<T> are not entered, so element types
			// reached only through them get no overrides.
			if (visited.Contains(type) || type.Namespace == null || !type.Namespace.StartsWith("RALRATRO"))
			{
				return;
			}
			visited.Add(type);
			// DeclaredOnly keeps each property with its declaring class; inherited ones are
			// reached through the BaseType step.
			foreach (System.Reflection.PropertyInfo property in type.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly))
			{
				if (property.IsDefined(typeof(System.ComponentModel.DefaultValueAttribute), true))
				{
					// Starting from the property's own attributes keeps its other XML settings;
					// only the default value is cleared.
					XmlAttributes attributes = new XmlAttributes(property);
					attributes.XmlDefaultValue = null;
					overrides.Add(type, property.Name, attributes);
				}
				AddOverrides(property.PropertyType, overrides, visited);
			}
			if (type.BaseType != null)
			{
				AddOverrides(type.BaseType, overrides, visited);
			}
		}

		public static T Load<T>(string fileName, Type type)
		{
			try
			{
				if (File.Exists(fileName))
				{
					XmlSerializer serializer = Serializer.GetSerializer(type);
					using (XmlTextReader xmlTextReader = new XmlTextReader(fileName))
					{
						// The cast throws if type is not assignable to T, and the catch turns that
						// into default(T).
						return (T)serializer.Deserialize(xmlTextReader);
					}
				}
			}
			catch (Exception)
			{
			}
			return default(T);
		}

		public static bool Save<T>(string fileName, T value)
		{
			try
			{
				// Uses the runtime type, so a derived object is written in full; a null value
				// throws here and yields false.
				XmlSerializer serializer = Serializer.GetSerializer(value.GetType());
				using (XmlTextWriter xmlTextWriter = new XmlTextWriter(fileName, Encoding.UTF8))
				{
					xmlTextWriter.Formatting = Formatting.Indented;
					serializer.Serialize(xmlTextWriter, value, Serializer.ns);
				}
				return true;
			}
			catch (Exception)
			{
			}
			return false;
		}

		private static Hashtable table = new Hashtable();

		private static XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
	}
}
