/*
 * Keeps named settings for one form as binary-serialized values in a DataTable that is read from
 * and written back to an XML file in the cache directory. The constructor loads the file, Read and
 * Write work only on the in-memory table, and Save persists it, so changes are lost unless Save is
 * called. The component variants build a key from a name and a property name and move a property
 * value by reflection. Failures are swallowed: reads return null or leave the property untouched,
 * and writes and saves silently do nothing.
 */
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace RALRATRO.Core
{
	public class Props
	{
		public Props(Form form)
		{
			// The file name is the form's Name plus a fixed suffix, so forms with the same Name
			// share one file.
			this.fileName = Path.Combine(Paths.GetCacheDirectory(), form.Name + StringResources.GetString(-853272053));
			this.LoadTable();
		}

		private void LoadTable()
		{
			this.table = new DataTable(StringResources.GetString(-853271556));
			DataColumn nameColumn = new DataColumn(StringResources.GetString(-853251956), typeof(string));
			DataColumn valueColumn = new DataColumn(StringResources.GetString(-853251967), typeof(byte[]));
			this.table.Columns.AddRange(new DataColumn[] { nameColumn, valueColumn });
			// The name key lets Rows.Find look rows up and makes adding a duplicate name throw.
			this.table.PrimaryKey = new DataColumn[] { nameColumn };
			try
			{
				if (File.Exists(this.fileName))
				{
					this.table.ReadXml(this.fileName);
				}
			}
			catch
			{
				// A damaged or unreadable file leaves the table empty rather than half loaded, so
				// every later read falls back to null.
				this.table.Clear();
			}
		}

		public object Read(string name)
		{
			try
			{
				DataRow row = this.table.Rows.Find(name);
				if (row != null)
				{
					return Props.Deserialize((byte[])row[StringResources.GetString(-853251967)]);
				}
			}
			catch
			{
			}
			return null;
		}

		public void Read(string name, Component component, string propname)
		{
			try
			{
				// Builds the same name, separator and property-name key that the component Write
				// builds, so both meet on one row.
				name = name + StringResources.GetString(-853271569) + propname;
				DataRow row = this.table.Rows.Find(name);
				if (row != null)
				{
					// A missing property, or a stored value of the wrong type making SetValue
					// throw, leaves the component as it was.
					PropertyInfo property = component.GetType().GetProperty(propname);
					if (property != null)
					{
						property.SetValue(component, Props.Deserialize((byte[])row[StringResources.GetString(-853251967)]), null);
					}
				}
			}
			catch
			{
			}
		}

		public void Write(string name, Component component, string propname)
		{
			try
			{
				name = name + StringResources.GetString(-853271569) + propname;
				PropertyInfo property = component.GetType().GetProperty(propname);
				if (property != null)
				{
					this.Write(name, property.GetValue(component, null));
				}
			}
			catch
			{
			}
		}

		public void Write(string name, object value)
		{
			try
			{
				// Updates the row in place when the name exists, because adding a second row with
				// that key would throw.
				DataRow row = this.table.Rows.Find(name);
				if (row != null)
				{
					row[StringResources.GetString(-853251967)] = Props.Serialize(value);
				}
				else
				{
					this.table.Rows.Add(new object[] { name, Props.Serialize(value) });
				}
			}
			catch
			{
			}
		}

		public void Save()
		{
			try
			{
				this.table.WriteXml(this.fileName);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns null for bytes the formatter cannot read; a null array throws from the
		/// MemoryStream constructor before the try, which the callers' catch blocks absorb.
		/// </summary>
		public static object Deserialize(byte[] data)
		{
			using (MemoryStream stream = new MemoryStream(data))
			{
				BinaryFormatter formatter = new BinaryFormatter();
				try
				{
					return formatter.Deserialize(stream);
				}
				catch
				{
				}
			}
			return null;
		}

		/// <summary>
		/// Returns null when the object cannot be serialized, for example a type not marked
		/// Serializable.
		/// </summary>
		public static byte[] Serialize(object target)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				BinaryFormatter formatter = new BinaryFormatter();
				try
				{
					formatter.Serialize(stream, target);
					return stream.ToArray();
				}
				catch
				{
				}
			}
			return null;
		}

		private string fileName;

		private DataTable table;
	}
}
