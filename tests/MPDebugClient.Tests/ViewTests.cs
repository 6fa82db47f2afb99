/*
 * Drives the main form and its views through private handlers called by reflection, to check the
 * caret status, find, the configuration dialog, the view menu, clipboard and delete keys, and the
 * saved layout. Field reads a private field by name, Configure opens the configuration dialog and
 * ends it with one of its buttons, and Key feeds a command key the way ProcessCmdKey would get it.
 * Tests that change Settings put them back in finally, so later tests start from the stored
 * values.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MPDebugClient.Properties;
using Xunit;

namespace MPDebugClient.Tests
{
	public class ViewTests
	{
		private static T Field<T>(object target, string name)
		{
			// GetField returns null when the declared type has no private instance field of that
			// name, and the cast then fails with a NullReferenceException; private fields of base
			// classes aren't found.
			return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
		}

		/// <summary>
		/// Opens the configuration from the main window, changes it and closes it with the button.
		/// </summary>
		private static void Configure(MPDebugClientForm form, Action<ConfigurationForm> change, string button)
		{
			// The second lambda receives the dialog that the menu click shows, and clicking
			// okButton or cancelButton there is what ends it.
			MainWindow.Answer(() => form.configurationToolStripMenuItem_Click(null, null), dialog =>
			{
				change((ConfigurationForm)dialog);
				Field<Button>(dialog, button).PerformClick();
			});
		}

		/// <summary>
		/// A command key as it reaches the control that has the focus.
		/// </summary>
		private static void Key(Control control, Keys keys)
		{
			// ProcessCmdKey is protected, so it is invoked by name with an empty Message; only the
			// key data carries the command.
			MainWindow.Invoke(control, "ProcessCmdKey", new Message(), keys);
		}

		[Fact]
		public void TheStatusFollowsTheCaret()
		{
			using (MPDebugClientForm form = MainWindow.Open())
			{
				MainWindow.Caret(form.m_PSTFormView, 3, 4);
				MainWindow.Caret(form.m_NCIFormView, 5, 2);
				// The timer handler is called directly, so the status updates without waiting for
				// a tick. The PST view shows line:column, here 3:4, while the NCI view shows only
				// the line, 5.
				MainWindow.Invoke(form, "lineColumnTimer_Tick", null, null);
				Assert.Equal("3:4", form.m_PSTFormView.statusText.Text);
				Assert.Equal("5", form.m_NCIFormView.statusText.Text);
			}
		}

		[Fact]
		public void FindSelectsTheNextMatchFromTheCaretAndSaysWhenThereIsNone()
		{
			using (MPDebugClientForm form = MainWindow.Open())
			{
				// Focusing the NC list disables Find, while focusing the PST text box makes PST
				// the focused view and enables Find.
				MainWindow.Invoke(form.m_NCFormView.listViewNC, "OnGotFocus", EventArgs.Empty);
				Assert.False(form.findButton.Enabled);
				MainWindow.Invoke(form.m_PSTFormView.FocusedTextBox, "OnGotFocus", EventArgs.Empty);
				Assert.Same(form.m_PSTFormView, form.m_focusedView);
				Assert.True(form.findButton.Enabled);
				MainWindow.Caret(form.m_PSTFormView, 8);
				form.findButton.PerformClick();
				FindForm findForm = Field<FindForm>(form, "m_findForm");
				Field<TextBox>(findForm, "findText").Text = "G1";
				MainWindow.Invoke(findForm, "findButton_Click", null, null);
				Assert.Equal("G1", form.m_PSTFormView.FocusedTextBox.SelectedText);
				Assert.Equal("9:13", MainWindow.Status(form.m_PSTFormView));
				form.findAgainButton.PerformClick();
				Assert.Equal("17:9", MainWindow.Status(form.m_PSTFormView));
				Assert.Equal(new[] { "Search text not found." }, MainWindow.MessagesOf(() => form.findAgainButton.PerformClick()));
				Assert.Equal("17:9", MainWindow.Status(form.m_PSTFormView));
				// A close by the user is cancelled, while a close on application exit goes
				// through.
				FormClosingEventArgs userClose = new FormClosingEventArgs(CloseReason.UserClosing, false);
				FormClosingEventArgs exit = new FormClosingEventArgs(CloseReason.ApplicationExitCall, false);
				MainWindow.Invoke(findForm, "OnFormClosing", userClose);
				MainWindow.Invoke(findForm, "OnFormClosing", exit);
				Assert.True(userClose.Cancel);
				Assert.False(exit.Cancel);
			}
		}

		[Fact]
		public void ConfigurationOKAppliesTheFontColumnsAndExpandedOutputAndCancelLeavesThem()
		{
			// The font is kept so finally can put it back in Settings, whatever the dialog
			// changed.
			Font font = Settings.Default.debuggerTextFont;
			try
			{
				using (MPDebugClientForm form = MainWindow.Open())
				{
					// Column 1 is the one unchecked in the dialog. Hidden it has width 0, and
					// checked again it comes back at 100.
					ColumnHeader stream = form.m_NCFormView.listViewNC.Columns[1];
					Configure(form, config =>
					{
						config.chkBoxNCLineBuilding.Checked = true;
						config.chkListNCColumns.SetItemChecked(1, false);
						Field<Button>(config, "fontButton").Font = new Font(font.FontFamily, 14);
					}, "okButton");
					Assert.True(form.GetNCLineBuilding());
					Assert.Equal(0, stream.Width);
					Assert.Equal(14, form.m_ERRFormView.Font.Size);
					// Cancel is checked two ways. The dialog reopens showing the applied state
					// (true, false, true), and after Cancel, line building and the zero width both
					// remain.
					bool[] shown = null;
					Configure(form, config =>
					{
						shown = new[] { config.chkBoxNCLineBuilding.Checked, config.chkListNCColumns.GetItemChecked(1), config.chkListNCColumns.GetItemChecked(2) };
						config.chkBoxNCLineBuilding.Checked = false;
						config.chkListNCColumns.SetItemChecked(1, true);
					}, "cancelButton");
					Assert.Equal(new[] { true, false, true }, shown);
					Assert.True(form.GetNCLineBuilding());
					Assert.Equal(0, stream.Width);
					Configure(form, config => config.chkListNCColumns.SetItemChecked(1, true), "okButton");
					Assert.Equal(100, stream.Width);
				}
			}
			finally
			{
				Settings.Default.debuggerTextFont = font;
			}
		}

		[Fact]
		public void TheViewMenuShowsAViewThatItsCloseBoxHid()
		{
			using (MPDebugClientForm form = MainWindow.Open())
			{
				form.m_NCIFormView.Close();
				Assert.False(form.m_NCIFormView.Visible);
				ToolStripMenuItem viewMenu = (ToolStripMenuItem)form.MainMenuStrip.Items[1];
				viewMenu.DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == "NCI").PerformClick();
				Assert.True(form.m_NCIFormView.Visible);
			}
		}

		[Fact]
		public void CtrlCCopiesTheNCRowsOrTheTextSelectionAndDeleteRemovesTheFrontTabButNotTheLast()
		{
			using (MPDebugClientForm form = MainWindow.Open())
			{
				// Two run steps give the list the rows the copy expects. Each row is copied as
				// fields led and separated by |, ending in CRLF.
				form.runToolStripMenuItem_Click(null, null);
				form.runToolStripMenuItem_Click(null, null);
				ListView list = form.m_NCFormView.listViewNC;
				list.Items[0].Selected = true;
				list.Items[1].Selected = true;
				Key(list, Keys.Control | Keys.C);
				Assert.Equal("|1|0|0|O1000 (SAMPLE)|pheader[PST:6,5]|pheader\r\n|2|0|0|N10 G90 G17 G40|psof[PST:9,8]|psof\r\n", Clipboard.GetText());
				RichTextBox pst = form.m_PSTFormView.FocusedTextBox;
				// Copies three characters from the start of the second PST line.
				pst.Select(pst.GetFirstCharIndexFromLine(1), 3);
				Key(pst, Keys.Control | Keys.C);
				Assert.Equal("seq", Clipboard.GetText());
				TabControl tabs = form.m_NCFormView.tabControlFocusedView;
				int count = tabs.TabCount;
				// Delete on the list closes the front tab. Pressing Delete as many times as there
				// were tabs still leaves one, since the last tab is not removed.
				Key(list, Keys.Delete);
				Assert.Equal(count - 1, tabs.TabCount);
				Assert.True(tabs.SelectedTab.Controls[0].Visible);
				for (int i = 0; i < count; i++)
				{
					Key(tabs.SelectedTab.Controls[0], Keys.Delete);
				}
				Assert.Equal(1, tabs.TabCount);
			}
		}

		[Fact]
		public void PlacesSizesVisibilityAndColumnWidthsComeBackAtTheNextStart()
		{
			// The layout is saved when the form closes, and Reload reads it back as a fresh start
			// would.
			try
			{
				using (MPDebugClientForm form = MainWindow.Open())
				{
					form.m_PSTFormView.Location = new Point(30, 40);
					form.m_ERRFormView.Size = new Size(400, 200);
					form.m_NCIFormView.Close();
					form.m_NCFormView.listViewNC.Columns[3].Width = 123;
					form.Close();
				}
				Settings.Default.Reload();
				using (MPDebugClientForm form = MainWindow.Open())
				{
					Assert.Equal(new Point(30, 40), form.m_PSTFormView.Location);
					Assert.Equal(new Size(400, 200), form.m_ERRFormView.Size);
					Assert.False(form.m_NCIFormView.Visible);
					Assert.True(form.m_NCFormView.Visible);
					Assert.Equal(123, form.m_NCFormView.listViewNC.Columns[3].Width);
				}
			}
			finally
			{
				// Reset and Save return the stored settings to their defaults, so other tests
				// don't inherit this layout.
				Settings.Default.Reset();
				Settings.Default.Save();
			}
		}
	}
}
