/*
 * Drives the main window through its menu handlers, called directly with null arguments, and
 * checks what the views show afterward. Each test opens the form on the sample run or on a run
 * text written to a temporary file. Private handlers of the views and protected mouse handlers of
 * the RichTextBox are reached through MainWindow.Invoke. The status text reads line:column for PST
 * and the line alone for NCI.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MPDebugClient.Tests
{
	public class RunTests
	{
		private const string BreakRun = "NC|0|psof|9|5|0|N10 G90|psof|1\nNC|0|psof|10|5|1|N20 T1 M6|psof|2\nNC|0|psof|11|5|2|N30 M3|psof|3\n";

		[Fact]
		public void StepAddsTheRowMovesTheCaretsAndRefreshesTheWatches()
		{
			// The watch is added before any step: GetVariable finds nothing yet and leaves the
			// value empty, and the step's UpdateAtStop then fills in 10.
			using (MPDebugClientForm form = MainWindow.Open())
			{
				form.m_focusedView = form.m_PSTFormView;
				form.m_PSTFormView.FocusedTextBox.Select(form.m_PSTFormView.FocusedTextBox.GetFirstCharIndexFromLine(1), 3);
				form.addwatchToolStripMenuItem_Click(null, null);
				form.stepToolStripMenuItem_Click(null, null);
				Assert.Equal(new[] { "1", "0", "0", "O1000 (SAMPLE)", "pheader[PST:6,5]", "pheader" }, MainWindow.Row(form.m_NCFormView.listViewNC, 0));
				Assert.Equal("6:5", MainWindow.Status(form.m_PSTFormView));
				Assert.Equal("1", MainWindow.Status(form.m_NCIFormView));
				Assert.Equal("O1000 (SAMPLE)", form.m_NCFormView.currentOutput.Text);
				Assert.Equal("pheader", form.m_NCFormView.currentStackTrace.Text);
				Assert.Equal(new[] { "seq", "10" }, MainWindow.Row(form.watchList, 0));
				// This step is an ERR line, which goes only to the ERR view and moves neither
				// caret.
				form.stepToolStripMenuItem_Click(null, null);
				Assert.Equal("[PST:1,1] post started\n", form.m_ERRFormView.FocusedTextBox.Text);
			}
		}

		[Fact]
		public void RunStopsAtABreakpointAndRunTurboPassesIt()
		{
			using (MPDebugClientForm form = MainWindow.Open(BreakRun))
			{
				form.m_focusedView = form.m_PSTFormView;
				MainWindow.Caret(form.m_PSTFormView, 10);
				form.toggleBreakpointToolStripMenuItem_Click(null, null);
				form.runToolStripMenuItem_Click(null, null);
				Assert.Equal(2, form.m_NCFormView.listViewNC.Items.Count);
				Assert.Equal("10:5", MainWindow.Status(form.m_PSTFormView));
				int tabs = form.m_NCFormView.tabControlFocusedView.TabCount;
				// The run is still active, so Run goes on with step 3 and ends the run; Run Turbo
				// then starts a new run in a new tab and passes the breakpoint, leaving 3 rows.
				form.runToolStripMenuItem_Click(null, null);
				Assert.Equal(3, form.m_NCFormView.listViewNC.Items.Count);
				form.runTurboToolStripMenuItem_Click(null, null);
				Assert.Equal(3, form.m_NCFormView.listViewNC.Items.Count);
				Assert.Equal(tabs + 1, form.m_NCFormView.tabControlFocusedView.TabCount);
				Assert.True(form.m_NCFormView.listViewNC.Visible);
			}
		}

		[Fact]
		public void ABreakpointOnTheNCILineStopsTheRunAndTogglingClearsIt()
		{
			using (MPDebugClientForm form = MainWindow.Open(BreakRun))
			{
				form.m_focusedView = form.m_NCIFormView;
				MainWindow.Caret(form.m_NCIFormView, 2);
				form.toggleBreakpointToolStripMenuItem_Click(null, null);
				Assert.Equal(System.Drawing.Color.Red, MainWindow.LineColor(form.m_NCIFormView, 2));
				form.runToolStripMenuItem_Click(null, null);
				Assert.Equal(2, form.m_NCFormView.listViewNC.Items.Count);
				int tabs = form.m_NCFormView.tabControlFocusedView.TabCount;
				// Stop ends the run, so the next Run replays from the start in a new tab; with the
				// breakpoint cleared it takes all 3 steps.
				form.stopToolStripMenuItem_Click(null, null);
				form.m_focusedView = form.m_NCIFormView;
				MainWindow.Caret(form.m_NCIFormView, 2);
				form.toggleBreakpointToolStripMenuItem_Click(null, null);
				Assert.Equal(form.m_NCIFormView.FocusedTextBox.ForeColor, MainWindow.LineColor(form.m_NCIFormView, 2));
				form.runToolStripMenuItem_Click(null, null);
				Assert.Equal(tabs + 1, form.m_NCFormView.tabControlFocusedView.TabCount);
				Assert.Equal(3, form.m_NCFormView.listViewNC.Items.Count);
			}
		}

		[Fact]
		public void NCXPiecesShowOnlyWithExpandedOutput()
		{
			// An NCX piece and its finished NC line; without expanded output TakeStep passes the
			// piece by, so the first Run gives one row.
			string run = "NCX|0|psof|9|5|0|N10|psof|1\nNC|0|psof|9|8|0|N10 G90|psof|1\n";
			using (MPDebugClientForm form = MainWindow.Open(run))
			{
				form.runToolStripMenuItem_Click(null, null);
				Assert.Equal("N10 G90", MainWindow.Row(form.m_NCFormView.listViewNC, 0)[3]);
				Assert.Single(form.m_NCFormView.listViewNC.Items.Cast<ListViewItem>());
				// In the shown code only the configuration dialog sets this flag, so the test
				// writes the field; the first run has ended, so this Run replays from the start.
				typeof(MPDebugClientForm).GetField("m_bNCLineBuilding", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, true);
				form.runToolStripMenuItem_Click(null, null);
				Assert.Equal(new[] { "-> N10", "N10 G90" }, form.m_NCFormView.listViewNC.Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text));
			}
		}

		[Fact]
		public void AddWatchTakesTheIdentifierAtTheCaretAndRefusesASelectionWithoutOne()
		{
			using (MPDebugClientForm form = MainWindow.Open())
			{
				// One step first, so the server holds a run; the empty value shows that
				// GetVariable found no value for feed at that stop.
				form.stepToolStripMenuItem_Click(null, null);
				form.m_focusedView = form.m_PSTFormView;
				MainWindow.Caret(form.m_PSTFormView, 3, 3);
				form.addwatchToolStripMenuItem_Click(null, null);
				Assert.Equal(new[] { "feed", "" }, MainWindow.Row(form.watchList, 0));
				form.m_PSTFormView.FocusedTextBox.Select(form.m_PSTFormView.FocusedTextBox.GetFirstCharIndexFromLine(2) + 4, 3);
				// MessagesOf closes the message box and returns its text from the string table;
				// the refused watch leaves one item.
				Assert.Equal(new[] { "Bad watch: the selection holds no identifier." }, MainWindow.MessagesOf(() => form.addwatchToolStripMenuItem_Click(null, null)));
				Assert.Single(form.watchList.Items.Cast<ListViewItem>());
			}
		}

		[Fact]
		public void TheContextMenusAddWatchTakesTheIdentifierUnderTheRightClickAfterAnEarlierSelection()
		{
			using (MPDebugClientForm form = MainWindow.Open())
			{
				RichTextBox pst = form.m_PSTFormView.FocusedTextBox;
				pst.Select(pst.GetFirstCharIndexFromLine(2) + 1, 2);
				MainWindow.Invoke(form.m_PSTFormView, "FocusedTextBox_DoubleClick", null, null);
				Mouse(pst, "OnMouseDown", MouseButtons.Left, pst.GetFirstCharIndexFromLine(3));
				Mouse(pst, "OnMouseUp", MouseButtons.Left, pst.GetFirstCharIndexFromLine(3));
				Mouse(pst, "OnMouseDown", MouseButtons.Right, pst.GetFirstCharIndexFromLine(4) + 1);
				form.m_focusedView = form.m_PSTFormView;
				form.m_PSTFormView.menuAddWatch_Click(null, null);
				Assert.Equal("pheader", form.watchList.Items[0].Text);
				Assert.Equal("", form.m_NCFormView.currentOutput.Text);
			}
		}

		private static void Mouse(RichTextBox box, string method, MouseButtons button, int charIndex)
		{
			// Aims 2 pixels inside the character's top-left corner, so the event's point falls on
			// that character.
			System.Drawing.Point at = box.GetPositionFromCharIndex(charIndex);
			MainWindow.Invoke(box, method, new MouseEventArgs(button, 1, at.X + 2, at.Y + 2, 0));
		}

		[Fact]
		public void DoubleClickInTheNCAndERRViewsMovesThePSTAndNCICarets()
		{
			using (MPDebugClientForm form = MainWindow.Open())
			{
				form.runToolStripMenuItem_Click(null, null);
				ListView list = form.m_NCFormView.listViewNC;
				list.Items[8].Selected = true;
				MainWindow.Invoke(form.m_NCFormView, "listViewNC_MouseDoubleClick", null, null);
				Assert.Equal("20:23", MainWindow.Status(form.m_PSTFormView));
				Assert.Equal("6", MainWindow.Status(form.m_NCIFormView));
				RichTextBox err = form.m_ERRFormView.FocusedTextBox;
				err.Select(err.GetFirstCharIndexFromLine(1) + 3, 0);
				MainWindow.Invoke(form.m_ERRFormView, "FocusedTextBox_DoubleClick", null, null);
				Assert.Equal("17:23", MainWindow.Status(form.m_PSTFormView));
				Assert.Equal("4", MainWindow.Status(form.m_NCIFormView));
			}
		}

		[Fact]
		public void DoubleClickInATextViewSelectsTheIdentifier()
		{
			using (MPDebugClientForm form = MainWindow.Open())
			{
				RichTextBox pst = form.m_PSTFormView.FocusedTextBox;
				string text = pst.Text;
				pst.Select(pst.GetFirstCharIndexFromLine(1) + 1, 3);
				MainWindow.Invoke(form.m_PSTFormView, "FocusedTextBox_Click", null, null);
				MainWindow.Invoke(form.m_PSTFormView, "FocusedTextBox_DoubleClick", null, null);
				Assert.Equal("seq", pst.SelectedText);
				Assert.Equal(text, pst.Text);
				// With drawing off, as during a run, a click leaves no selection; the text stays
				// unchanged either way.
				form.m_PSTFormView.AllowDrawingRichTextBox(false, true);
				MainWindow.Invoke(form.m_PSTFormView, "FocusedTextBox_Click", null, null);
				Assert.Equal(0, pst.SelectionLength);
				Assert.Equal(text, pst.Text);
			}
		}
	}
}
