/*
 * Small helpers for parsing, finding items in WinForms lists and trees, reading enum descriptions
 * and numeric values, and opening a folder in the shell. The search helpers return -1 or null when
 * nothing matches.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace RALRATRO.Core
{
	public static class Utils
	{
		/// <summary>
		/// Any parse failure, including null, non-numeric text or overflow, returns def: "42" gives
		/// 42, "4x" gives def.
		/// </summary>
		public static int Parse(string s, int def)
		{
			int result;
			try
			{
				result = int.Parse(s);
			}
			catch
			{
				result = def;
			}
			return result;
		}

		internal static int FindComboItemIndex(ComboBox.ObjectCollection items, object o)
		{
			for (int i = 0; i < items.Count; i++)
			{
				if (items[i].Equals(o))
				{
					return i;
				}
			}
			return -1;
		}

		public static int FindIndex(ListView listView, object tag)
		{
			for (int i = 0; i < listView.Items.Count; i++)
			{
				// Every item needs a non-null Tag, or the Equals call throws.
				if (listView.Items[i].Tag.Equals(tag))
				{
					return i;
				}
			}
			return -1;
		}

		public static TreeNode GetNodeFromPath(TreeNodeCollection nodes, string fullPath)
		{
			if (string.IsNullOrEmpty(fullPath))
			{
				return null;
			}
			TreeNode treeNode = null;
			// Depth-first: each node is checked before its children, so the first match in that
			// order wins; FullPath uses the tree's path separator.
			foreach (TreeNode node in nodes)
			{
				if (node.FullPath == fullPath)
				{
					return node;
				}
				treeNode = Utils.GetNodeFromPath(node.Nodes, fullPath);
				if (treeNode != null)
				{
					return treeNode;
				}
			}
			return treeNode;
		}

		public static string GetDescription(Enum value)
		{
			if (value == null)
			{
				return string.Empty;
			}
			Type type = value.GetType();
			// A value with no declared name, such as an undefined number, makes GetName return
			// null and GetField throw.
			DescriptionAttribute[] attributes = (DescriptionAttribute[])type.GetField(Enum.GetName(type, value)).GetCustomAttributes(typeof(DescriptionAttribute), false);
			foreach (DescriptionAttribute descriptionAttribute in attributes)
			{
				// An exact type check, so attribute subclasses are skipped and only a plain
				// Description counts.
				if (descriptionAttribute.GetType().Equals(typeof(DescriptionAttribute)))
				{
					return descriptionAttribute.Description;
				}
			}
			return value.ToString();
		}

		public static int GetValue(Enum value)
		{
			if (value == null)
			{
				return 0;
			}
			Type type = value.GetType();
			// The unboxing cast works only for enums whose underlying type is int.
			return (int)Enum.Parse(type, Enum.GetName(type, value));
		}

		internal static int[] GetEnumIntValues<T>()
		{
			Type type = typeof(T);
			// Values come in Enum.GetValues order; for Grouping this yields 0 through 4.
			T[] values = (T[])Enum.GetValues(type);
			int[] result = new int[values.Length];
			for (int i = 0; i < result.Length; i++)
			{
				result[i] = (int)Enum.Parse(type, Enum.GetName(type, values[i]));
			}
			return result;
		}

		public static void OpenFolderInExplorer(string folder)
		{
			try
			{
				// Only existing directories are opened, and any error from starting the process is
				// swallowed.
				if (Directory.Exists(folder))
				{
					Process.Start(folder);
				}
			}
			catch
			{
			}
		}
	}
}
