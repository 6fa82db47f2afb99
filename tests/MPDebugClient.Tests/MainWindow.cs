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
		/// Runs the action and hands each modal dialog it opens to answer, which closes it.
		/// </summary>
		public static void Answer(Action action, Action<Form> answer)
		{
			using (Timer timer = new Timer())
			{
				timer.Interval = 50;
				timer.Tick += delegate
				{
					foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
					{
						answer(dialog);
					}
				};
				timer.Start();
				action();
			}
		}

		/// <summary>
		/// Runs the action, closes each message box it shows and gives their texts.
		/// </summary>
		public static List<string> MessagesOf(Action action)
		{
			List<string> texts = new List<string>();
			Answer(action, box =>
			{
				texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
				box.Close();
			});
			return texts;
		}

		public static string[] Row(ListView list, int index)
		{
			return list.Items[index].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
		}

		public static string Status(FocusedView view)
		{
			view.UpdateCursorLocations();
			return view.statusText.Text;
		}

		public static void Caret(FocusedView view, int line, int column = 1)
		{
			view.FocusedTextBox.Select(view.FocusedTextBox.GetFirstCharIndexFromLine(line - 1) + column - 1, 0);
		}

		public static System.Drawing.Color LineColor(FocusedView view, int line)
		{
			Caret(view, line);
			view.FocusedTextBox.SelectionLength = 1;
			return view.FocusedTextBox.SelectionColor;
		}

		public static void Invoke(object target, string method, params object[] args)
		{
			target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
		}
	}
}
