using System;
using System.Reflection;

namespace RALRATRO.Core
{
	/// <summary>
	/// Version info.
	/// </summary>
	public static class Info
	{
		/// <summary>
		/// Each value is cached after its first read; a missing attribute throws
		/// NullReferenceException.
		/// </summary>
		private static string _company, _description, _product, _title;
		private static DateTime _dtRelease = DateTime.MinValue;
		private static Version _version;

		private static Assembly GetAssembly()
		{
			// GetEntryAssembly reports the attributes of the executable that started, not of this
			// library.
			return Assembly.GetEntryAssembly();
		}

		/// <summary>
		/// Get assembly company attribute.
		/// </summary>
		internal static string GetCompany()
		{
			if (_company == null)
			{
				AssemblyCompanyAttribute a = (AssemblyCompanyAttribute)Attribute.GetCustomAttribute(
					GetAssembly(), typeof(AssemblyCompanyAttribute));
				_company = a.Company;
			}
			return _company;
		}

		/// <summary>
		/// Release Date. It's computed from revision number.
		/// </summary>
		internal static DateTime GetBuildDate()
		{
			if (_dtRelease == DateTime.MinValue)
			{ // Project base date.
				// Revision counts hours from 1 Jan 2010; e.g. revision 48 gives 3 Jan 2010 00:00.
				_dtRelease = new DateTime(2010, 1, 1).AddHours(Version.Revision);
			}
			return _dtRelease;
		}

		/// <summary>
		/// Get assembly decription attribute.
		/// </summary>
		internal static string GetDescription()
		{
			if (_description == null)
			{
				AssemblyDescriptionAttribute a = (AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(
					GetAssembly(), typeof(AssemblyDescriptionAttribute));
				_description = a.Description;
			}
			return _description;
		}

		/// <summary>
		/// Get assembly product attribute.
		/// </summary>
		internal static string GetProduct()
		{
			if (_product == null)
			{
				AssemblyProductAttribute a = (AssemblyProductAttribute)Attribute.GetCustomAttribute(
					GetAssembly(), typeof(AssemblyProductAttribute));
				_product = a.Product;
			}
			return _product;
		}

		/// <summary>The program's name, as its title.</summary>
		internal static string NAME
		{
			get { return Title; }
		}

		internal static string COMPANY
		{
			get { return GetCompany(); }
		}

		/// <summary>The support address shown in the about window, from the assembly's metadata.</summary>
		internal static string MAIL_SUPPORT
		{
			get { return GetMetadata("MailSupport"); }
		}

		/// <summary>The web site the about window and the support menu open, from the assembly's metadata.</summary>
		internal static string SITE
		{
			get { return GetMetadata("Site"); }
		}

		private static string GetMetadata(string key)
		{
			foreach (AssemblyMetadataAttribute a in typeof(Info).Assembly.GetCustomAttributes(typeof(AssemblyMetadataAttribute), false))
			{
				if (a.Key == key)
				{
					return a.Value;
				}
			}
			return string.Empty;
		}

		public static string Program
		{
			get { return GetDescription(); }
		}

		/// <summary>
		/// Get assembly title attribute.
		/// </summary>
		public static string Title
		{
			get
			{
				if (_title == null)
				{
					AssemblyTitleAttribute a = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(
						GetAssembly(), typeof(AssemblyTitleAttribute));
					_title = a.Title;
				}
				return _title;
			}
		}

		/// <summary>
		/// Get assembly version.
		/// </summary>
		public static Version Version
		{
			get
			{
				if (_version == (Version)null)
				{
					_version = GetAssembly().GetName().Version;
				}
				return _version;
			}
		}
	}
}
