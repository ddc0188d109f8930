/*
 * Saves a form's left, top, width, height and state to an XML file in the cache directory, named
 * after the form. Read restores the five values by attribute position, not by name. Read returns
 * false and leaves the refs untouched when the file is missing, has fewer than five attributes, or
 * fails to parse. Attributes are parsed one by one, so a failure partway still updates the refs
 * read before it.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace RALRATRO.Core
{
	public static class FormPos
	{
		public static bool Read(Form form, ref int left, ref int top, ref int width, ref int height, ref int state)
		{
			string path = Paths.GetCacheDirectory();
			string xmlpath = Path.Combine(path, form.Name + "Form.vop");

			if (!File.Exists(xmlpath))
				return false;

			try
			{
				using (XmlTextReader xtr = new XmlTextReader(xmlpath))
				{
					// Rejects DTDs and resolves no external resources while reading.
					xtr.DtdProcessing = DtdProcessing.Prohibit;
					xtr.XmlResolver = null;
					xtr.Read();

					// The reader sits on the first node, which Write makes the bounds element.
					if (xtr.AttributeCount < 5) return false;

					left = int.Parse(xtr.GetAttribute(0));
					top = int.Parse(xtr.GetAttribute(1));
					width = int.Parse(xtr.GetAttribute(2));
					height = int.Parse(xtr.GetAttribute(3));
					state = int.Parse(xtr.GetAttribute(4));
					return true;
				}
			}
			catch { return false; }
		}

		/// <summary>
		/// Writes the bounds in the order Read takes them (left, top, width, height, state) as the
		/// attributes of one element, with no declaration before it.
		/// </summary>
		public static void Write(Form form, int[] values)
		{
			string xmlpath = Path.Combine(Paths.GetCacheDirectory(), form.Name + "Form.vop");
			string[] names = { "x", "y", "w", "h", "state" };
			// The values array needs at least five entries. Any error while writing is swallowed.
			try
			{
				using (XmlTextWriter xtw = new XmlTextWriter(xmlpath, System.Text.Encoding.UTF8))
				{
					xtw.WriteStartElement("bounds");
					for (int i = 0; i < names.Length; i++)
						xtw.WriteAttributeString(names[i], values[i].ToString());
					xtw.WriteEndElement();
				}
			}
			catch { }
		}
	}
}
