/*
 * Checks the main form at start-up. With the sample files, it should open four visible child views
 * titled PST, NCI, NC and ERR, whose text matches the files. A missing input file should end in a
 * single message naming that file instead of an exception.
 */
using System.IO;
using Xunit;

namespace MPDebugClient.Tests
{
	public class StartTests
	{
		[Fact]
		public void OpensTheFourViewsWithTheFilesText()
		{
			using (MPDebugClientForm form = MainWindow.Open())
			{
				Assert.Equal(File.ReadAllText(Path.Combine(MainWindow.Sample, "sample.pst")), form.m_PSTFormView.FocusedTextBox.Text);
				Assert.Equal(File.ReadAllText(Path.Combine(MainWindow.Sample, "sample.nci")), form.m_NCIFormView.FocusedTextBox.Text);
				// The PST view shows its file read-only.
				Assert.True(form.m_PSTFormView.FocusedTextBox.ReadOnly);
				Assert.Equal(new[] { "PST", "NCI", "NC", "ERR" }, new[] { form.m_PSTFormView.Text, form.m_NCIFormView.Text, form.m_NCFormView.Text, form.m_ERRFormView.Text });
				Assert.Equal(4, form.MdiChildren.Length);
				Assert.All(form.MdiChildren, view => Assert.True(view.Visible));
			}
		}

		[Fact]
		public void AMissingFileGivesAMessageNotACrash()
		{
			string missing = Path.Combine(MainWindow.Sample, "missing.nci");
			// The form is disposed inside the lambda, so a message raised while closing is counted
			// as well.
			var messages = MainWindow.MessagesOf(() => MainWindow.Open(Path.Combine(MainWindow.Sample, "sample.pst"), missing, Path.Combine(MainWindow.Sample, "sample.run")).Dispose());
			Assert.Single(messages);
			Assert.Contains("missing.nci", messages[0]);
		}
	}
}
