using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RALRATRO.Core;
using RALRATRO.Core.Localize;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace RALRATRO.Tests
{
	/// <summary>
	/// Sets the program up as its start does, over a temporary folder: the assembly attributes Info
	/// reads (the runner is the entry assembly here), the data folders and the channel list.
	/// </summary>
	internal static class TestEnvironment
	{
		private static readonly object sync = new object();
		private static bool ready;

		/// <summary>The folder that stands for the program folder and the user profile.</summary>
		public static string Folder { get; private set; }

		public static void Prepare()
		{
			lock (sync)
			{
				if (ready)
					return;
				Assembly program = typeof(Info).Assembly;
				SetInfo("_company", program.GetCustomAttribute<AssemblyCompanyAttribute>().Company);
				SetInfo("_description", program.GetCustomAttribute<AssemblyDescriptionAttribute>().Description);
				SetInfo("_product", program.GetCustomAttribute<AssemblyProductAttribute>().Product);
				SetInfo("_title", program.GetCustomAttribute<AssemblyTitleAttribute>().Title);
				SetInfo("_version", program.GetName().Version);
				Folder = Path.Combine(Path.GetTempPath(), "ralratro-tests-" + Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(Folder);
				Paths.PathLocal = Folder;
				Paths.PathApplication = Folder;
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Channels.xml"), Path.Combine(Folder, "Channels.xml"));
				Paths.InitializePaths(Folder);
				ready = true;
			}
		}

		private static void SetInfo(string field, object value)
		{
			typeof(Info).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
		}

		/// <summary>A new Module over the test folder, as the start creates it.</summary>
		public static RALRATRO.Core.Module NewModule()
		{
			Prepare();
			return new RALRATRO.Core.Module(new string[0], typeof(MainForm), null);
		}

		/// <summary>
		/// Runs the action when the next modal dialog of type T is open, then lets the caller's
		/// ShowDialog return; the dialog is driven as a user would, through its controls.
		/// </summary>
		public static void WhenShown<T>(Action<T> drive) where T : Form
		{
			WhenShown<T>(null, drive);
		}

		/// <summary>Answers the next message box with Yes (or its only button), keeping its text.</summary>
		public static void AnswerMessageBox(Action<string> text, DialogResult answer = DialogResult.Yes)
		{
			WhenShown<Form>("MessageBoxForm", box =>
			{
				text(Field<string>(box, "msgbox_text"));
				box.DialogResult = answer;
			});
		}

		/// <summary>Lets the message loop run for a while, as the running program would.</summary>
		public static void Pump(int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		/// <summary>Calls a protected or private method of the program's object, as its events would.</summary>
		public static void Invoke(object owner, string method, params object[] args)
		{
			Type type = owner.GetType();
			while (type != null)
			{
				MethodInfo info = type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, Array.ConvertAll(args, a => a.GetType()), null);
				if (info != null)
				{
					info.Invoke(owner, args);
					return;
				}
				type = type.BaseType;
			}
			throw new MissingMethodException(owner.GetType().Name, method);
		}

		public static void WhenShown<T>(string typeName, Action<T> drive) where T : Form
		{
			EventHandler idle = null;
			idle = delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					T dialog = form as T;
					if (dialog != null && dialog.Visible && (typeName == null || dialog.GetType().Name == typeName))
					{
						Application.Idle -= idle;
						drive(dialog);
						return;
					}
				}
			};
			Application.Idle += idle;
		}

		/// <summary>The main window as the start creates it, shown, with both panels loaded.</summary>
		public static MainForm OpenMainForm(RALRATRO.Core.Module module, PlayerMode mode)
		{
			MainForm form = new MainForm(module);
			form.Initialize();
			form.SetMode(mode);
			form.Show();
			Application.DoEvents();
			return form;
		}

		/// <summary>A private field of the program's object, for driving its controls.</summary>
		public static TField Field<TField>(object owner, string name)
		{
			Type type = owner.GetType();
			while (type != null)
			{
				FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (field != null)
					return (TField)field.GetValue(owner);
				type = type.BaseType;
			}
			throw new MissingFieldException(owner.GetType().Name, name);
		}
	}
}
