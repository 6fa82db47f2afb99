using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MPDebugClient.Tests
{
	/// <summary>
	/// Opens the main window as Main does, on the sample in stubs/sample or on a run the test
	/// writes, and answers the message boxes it shows.
	/// </summary>
	public static class MainWindow
	{
		public static readonly string Sample = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/sample"));

		public static MPDebugClientForm Open(string runText = null)
		{
			string run = Path.Combine(Sample, "sample.run");
			if (runText != null)
			{
				run = Path.GetTempFileName();
				File.WriteAllText(run, runText);
			}
			return Open(Path.Combine(Sample, "sample.pst"), Path.Combine(Sample, "sample.nci"), run);
		}

		public static MPDebugClientForm Open(params string[] args)
		{
			MPDebugClientForm form = new MPDebugClientForm(args);
			form.Show();
			Application.DoEvents();
			return form;
		}

		/// <summary>
		/// Runs the action, closes each message box it shows and gives their texts.
		/// </summary>
		public static List<string> MessagesOf(Action action)
		{
			List<string> texts = new List<string>();
			using (Timer timer = new Timer())
			{
				timer.Interval = 50;
				timer.Tick += delegate
				{
					foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
					{
						texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
						box.Close();
					}
				};
				timer.Start();
				action();
			}
			return texts;
		}
	}
}
