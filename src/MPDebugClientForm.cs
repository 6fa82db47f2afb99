using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DebugInterface;
using VelsaTo.QualityControl.UpdateManager;
using MPDebugClient.Properties;
using MPDebugClient.LocalStrings;

namespace MPDebugClient
{
	/// <summary>
	/// Searches the focused view for the text, as FindForm hands it on.
	/// </summary>
	public delegate void FindTextDelegate(NativeResourceReader resourceReader, string strFind);

	/// <summary>
	/// MDI main window: holds the PST, NCI, NC and ERR views, the debug and view menus, the find
	/// buttons and the watch list. The command line names the post file, the toolpath file and
	/// the recorded run that the post processor's stand-in replays.
	/// </summary>
	public class MPDebugClientForm : Form
	{
		public FocusedView m_focusedView;

		public PSTFocusedView m_PSTFormView;

		public NCIFocusedView m_NCIFormView;

		public NCFocusedView m_NCFormView;

		public ERRFocusedView m_ERRFormView;

		public ToolStripButton findButton;

		public ToolStripButton findAgainButton;

		public ListView watchList;

		private NativeResourceReader _ResourceReader;

		private ServerInterface m_debugServer;

		private FindForm m_findForm;

		private string m_strFind = "";

		private bool m_bNCLineBuilding;

		/// <summary>
		/// A run is under way: the next Step or Run goes on with it instead of starting a new one.
		/// </summary>
		private bool m_bRunActive;

		private bool m_bRunning;

		private bool m_bRunningTurbo;

		/// <summary>
		/// Breakpoints as 0-based line indexes of the PST and NCI text.
		/// </summary>
		private HashSet<int> m_PSTBreakpoints = new HashSet<int>();

		private HashSet<int> m_NCIBreakpoints = new HashSet<int>();

		private Regex m_identifier = new Regex("[_a-zA-Z0-9$]+");

		private MenuStrip menuStrip;

		private ToolStrip toolStrip;

		private Timer lineColumnTimer;

		public MPDebugClientForm(string[] args)
		{
			_ResourceReader = new NativeResourceReader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StringTable.txt"));
			InitializeComponent();
			try
			{
				m_debugServer = new ServerInterface(args.Length > 2 ? args[2] : "");
			}
			catch (Exception ex)
			{
				ShowError(ex.Message);
			}
			m_PSTFormView = new PSTFocusedView(_ResourceReader, m_debugServer);
			m_NCIFormView = new NCIFocusedView(_ResourceReader, m_debugServer);
			m_NCFormView = new NCFocusedView(_ResourceReader, m_debugServer);
			m_ERRFormView = new ERRFocusedView(_ResourceReader, m_debugServer);
			m_focusedView = m_PSTFormView;
			m_PSTFormView.FocusedTextBox.Text = ReadFile(args, 0);
			m_NCIFormView.FocusedTextBox.Text = ReadFile(args, 1);
			InitializeView(m_PSTFormView, LocalizedString.eLabelFormTitlePST);
			InitializeView(m_NCIFormView, LocalizedString.eLabelFormTitleNCI);
			InitializeView(m_NCFormView, LocalizedString.eLabelFormTitleNC);
			InitializeView(m_ERRFormView, LocalizedString.eLabelFormTitleERR);
			m_NCFormView.OnMoveFocusPST += MoveFocusPST;
			m_NCFormView.OnMoveFocusNCI += MoveFocusNCI;
			m_ERRFormView.OnMoveFocusPST += MoveFocusPST;
			m_ERRFormView.OnMoveFocusNCI += MoveFocusNCI;
		}

		private void InitializeView(FocusedView view, LocalizedString title)
		{
			view.MdiParent = this;
			view.Text = _ResourceReader.GetString((int)title);
			// Sets only ReadOnly while no run is under way.
			view.AllowDrawingRichTextBox(true, false);
		}

		private string ReadFile(string[] args, int index)
		{
			try
			{
				return File.ReadAllText(args.Length > index ? args[index] : "");
			}
			catch (Exception ex)
			{
				ShowError(ex.Message);
				return "";
			}
		}

		private void ShowError(string message)
		{
			MessageBox.Show(this, message, _ResourceReader.GetString((int)LocalizedString.eMsgDebugClientError), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (Settings.Default.pstViewIsVisible)
			{
				m_PSTFormView.Show();
			}
			if (Settings.Default.nciViewIsVisible)
			{
				m_NCIFormView.Show();
			}
			if (Settings.Default.ncViewIsVisible)
			{
				m_NCFormView.Show();
			}
			if (Settings.Default.errViewIsVisible)
			{
				m_ERRFormView.Show();
			}
		}

		public Rectangle GetWorkingArea()
		{
			return Screen.FromControl(this).WorkingArea;
		}

		public bool GetNCLineBuilding()
		{
			return m_bNCLineBuilding;
		}

		public bool IsRunning()
		{
			return m_bRunning;
		}

		public bool IsRunningTurbo()
		{
			return m_bRunningTurbo;
		}

		/// <summary>
		/// Puts the PST view's caret on the 1-based line and column.
		/// </summary>
		private void MoveFocusPST(int nLine, int nColumn)
		{
			MoveCaret(m_PSTFormView.FocusedTextBox, nLine, nColumn);
		}

		/// <summary>
		/// Puts the NCI view's caret at the start of the 1-based line.
		/// </summary>
		private void MoveFocusNCI(int nLine)
		{
			MoveCaret(m_NCIFormView.FocusedTextBox, nLine, 1);
		}

		private static void MoveCaret(RichTextBox textBox, int nLine, int nColumn)
		{
			int nFirstChar = nLine > 0 ? textBox.GetFirstCharIndexFromLine(nLine - 1) : -1;
			if (nFirstChar >= 0)
			{
				textBox.Select(Math.Min(nFirstChar + Math.Max(nColumn - 1, 0), textBox.TextLength), 0);
				textBox.ScrollToCaret();
			}
		}

		/// <summary>
		/// Starts a new run where none is under way: the server starts over and the NC view opens
		/// a tab for it. False where no step can be taken now.
		/// </summary>
		private bool BeginSteps()
		{
			if (m_debugServer == null || m_bRunning || m_bRunningTurbo)
			{
				return false;
			}
			if (!m_bRunActive)
			{
				m_debugServer.Restart();
				m_NCFormView.AddTab();
				m_bRunActive = true;
			}
			return true;
		}

		/// <summary>
		/// Takes one step of the post and shows it; true where the step's PST line or NCI record
		/// holds a breakpoint. At the end of the run the run is no longer active.
		/// </summary>
		private bool TakeStep()
		{
			VariableQueryRef query = new VariableQueryRef("");
			string strKind = m_debugServer.Step(ref query);
			if (strKind == null)
			{
				m_bRunActive = false;
				return false;
			}
			if (strKind == "ERR")
			{
				m_ERRFormView.AddOutput(query);
				return false;
			}
			int nPSTLine;
			int nPSTColumn;
			int nNCIRecord;
			int.TryParse(query.s2, out nPSTLine);
			int.TryParse(query.s3, out nPSTColumn);
			if (strKind == "NC" || GetNCLineBuilding())
			{
				m_NCFormView.AddOutput(query, nPSTColumn, nPSTLine, strKind == "NCX");
			}
			MoveFocusPST(nPSTLine, nPSTColumn);
			bool bBreak = m_PSTBreakpoints.Contains(nPSTLine - 1);
			if (int.TryParse(query.s4, out nNCIRecord))
			{
				MoveFocusNCI(nNCIRecord + 1);
				bBreak |= m_NCIBreakpoints.Contains(nNCIRecord);
			}
			return bBreak;
		}

		/// <summary>
		/// Refreshes what shows the state at a stop: the NC view's current output and the watches.
		/// </summary>
		private void UpdateAtStop()
		{
			m_NCFormView.UpdateContents();
			foreach (ListViewItem item in watchList.Items)
			{
				VariableQueryRef query = new VariableQueryRef(item.Text);
				item.SubItems[1].Text = m_debugServer.GetVariable(ref query) ? query.s : "";
			}
		}

		public void stepToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (BeginSteps())
			{
				TakeStep();
				UpdateAtStop();
			}
		}

		public void runToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Run(false);
		}

		public void runTurboToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Run(true);
		}

		/// <summary>
		/// Steps until the end of the run, a Stop, or (but in turbo) a breakpoint.
		/// </summary>
		private void Run(bool bTurbo)
		{
			if (!BeginSteps())
			{
				return;
			}
			m_bRunning = !bTurbo;
			m_bRunningTurbo = bTurbo;
			AllowDrawing(false);
			bool bBreak;
			do
			{
				bBreak = TakeStep() && !bTurbo;
				// Lets Stop and the window's drawing through while the run goes on.
				Application.DoEvents();
			}
			while (m_bRunActive && !bBreak);
			m_bRunning = false;
			m_bRunningTurbo = false;
			AllowDrawing(true);
			if (bTurbo)
			{
				m_NCFormView.EnsureVisible();
			}
			UpdateAtStop();
		}

		private void AllowDrawing(bool bAllowDraw)
		{
			m_PSTFormView.AllowDrawingRichTextBox(bAllowDraw, true);
			m_NCIFormView.AllowDrawingRichTextBox(bAllowDraw, true);
			m_ERRFormView.AllowDrawingRichTextBox(bAllowDraw, true);
		}

		/// <summary>
		/// Ends the run, so the next Step or Run starts a new one.
		/// </summary>
		public void stopToolStripMenuItem_Click(object sender, EventArgs e)
		{
			m_bRunActive = false;
		}

		/// <summary>
		/// Sets or clears a breakpoint on the caret line of the focused PST or NCI view; the line's
		/// text turns red while it holds one.
		/// </summary>
		public void toggleBreakpointToolStripMenuItem_Click(object sender, EventArgs e)
		{
			HashSet<int> breakpoints = m_focusedView == m_PSTFormView ? m_PSTBreakpoints : m_focusedView == m_NCIFormView ? m_NCIBreakpoints : null;
			if (breakpoints == null)
			{
				return;
			}
			RichTextBox textBox = m_focusedView.FocusedTextBox;
			int nSelectionStart = textBox.SelectionStart;
			int nSelectionLength = textBox.SelectionLength;
			int nLine = textBox.GetLineFromCharIndex(nSelectionStart);
			bool bSet = breakpoints.Add(nLine);
			if (!bSet)
			{
				breakpoints.Remove(nLine);
			}
			textBox.Select(textBox.GetFirstCharIndexFromLine(nLine), textBox.Lines.Length > nLine ? textBox.Lines[nLine].Length : 0);
			textBox.SelectionColor = bSet ? Color.Red : textBox.ForeColor;
			textBox.Select(nSelectionStart, nSelectionLength);
		}

		/// <summary>
		/// Adds the identifier in the focused view's selection, or the one at the caret, to the
		/// watch list.
		/// </summary>
		public void addwatchToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RichTextBox textBox = m_focusedView.FocusedTextBox;
			Match match = m_identifier.Match(textBox.SelectedText);
			if (textBox.SelectionLength == 0)
			{
				match = m_identifier.Match(textBox.Text, 0);
				while (match.Success && match.Index + match.Length < textBox.SelectionStart)
				{
					match = match.NextMatch();
				}
				if (match.Index > textBox.SelectionStart)
				{
					match = Match.Empty;
				}
			}
			if (!match.Success)
			{
				MessageBox.Show(this, _ResourceReader.GetString((int)LocalizedString.eLabelBadWatch), _ResourceReader.GetString((int)LocalizedString.eMsgDebugClientError));
				return;
			}
			watchList.Items.Add(new ListViewItem(new string[] { match.Value, "" }));
			if (m_debugServer != null)
			{
				UpdateAtStop();
			}
		}

		private void findButton_Click(object sender, EventArgs e)
		{
			if (m_findForm == null)
			{
				m_findForm = new FindForm(_ResourceReader, FindText, this);
			}
			m_findForm.FindUsing(m_focusedView.FocusedTextBox.SelectedText);
		}

		/// <summary>
		/// Searches the focused view from the caret on and selects the match.
		/// </summary>
		public void FindText(NativeResourceReader resourceReader, string strFind)
		{
			m_strFind = strFind;
			FindFrom(m_focusedView.FocusedTextBox.SelectionStart);
		}

		private void findAgainButton_Click(object sender, EventArgs e)
		{
			RichTextBox textBox = m_focusedView.FocusedTextBox;
			FindFrom(textBox.SelectionStart + textBox.SelectionLength);
		}

		private void FindFrom(int nStart)
		{
			RichTextBox textBox = m_focusedView.FocusedTextBox;
			int nFound = m_strFind != "" ? textBox.Find(m_strFind, nStart, RichTextBoxFinds.None) : -1;
			if (nFound < 0)
			{
				MessageBox.Show(this, _ResourceReader.GetString((int)LocalizedString.eMsgSearchTextNotFound), _ResourceReader.GetString((int)LocalizedString.eMsgDebugClientError));
				return;
			}
			textBox.Select(nFound, m_strFind.Length);
			textBox.ScrollToCaret();
			m_focusedView.Activate();
		}

		/// <summary>
		/// Opens the configuration with the current state; OK applies expanded NC output and the
		/// visible NC columns.
		/// </summary>
		public void configurationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (ConfigurationForm configurationForm = new ConfigurationForm(_ResourceReader, this))
			{
				configurationForm.chkBoxNCLineBuilding.Checked = m_bNCLineBuilding;
				for (int i = 0; i < configurationForm.chkListNCColumns.Items.Count; i++)
				{
					configurationForm.chkListNCColumns.SetItemChecked(i, m_NCFormView.listViewNC.Columns[i].Width != 0);
				}
				if (configurationForm.ShowDialog(this) == DialogResult.OK)
				{
					m_bNCLineBuilding = configurationForm.chkBoxNCLineBuilding.Checked;
					m_NCFormView.SetColumnWidths(configurationForm.chkListNCColumns);
				}
			}
		}

		private void lineColumnTimer_Tick(object sender, EventArgs e)
		{
			m_PSTFormView?.UpdatelineColumnTimer();
			m_NCIFormView?.UpdatelineColumnTimer();
		}

		private ToolStripMenuItem MenuItem(LocalizedString text, Keys shortcutKeys, EventHandler onClick)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(_ResourceReader.GetString((int)text), null, onClick);
			item.ShortcutKeys = shortcutKeys;
			return item;
		}

		private void InitializeComponent()
		{
			menuStrip = new MenuStrip();
			toolStrip = new ToolStrip();
			findButton = new ToolStripButton(_ResourceReader.GetString((int)LocalizedString.eLabelFindButtonToolTip), null, findButton_Click);
			findAgainButton = new ToolStripButton(_ResourceReader.GetString((int)LocalizedString.eLabelFindAgainButtonToolTip), null, findAgainButton_Click);
			watchList = new ListView();
			lineColumnTimer = new Timer();
			ToolStripMenuItem debugMenu = MenuItem(LocalizedString.eMenuDebug, Keys.None, null);
			debugMenu.DropDownItems.AddRange(new ToolStripItem[] {
				MenuItem(LocalizedString.eMenuDebugStepInto, Keys.F11, stepToolStripMenuItem_Click),
				MenuItem(LocalizedString.eMenuDebugRun, Keys.F5, runToolStripMenuItem_Click),
				MenuItem(LocalizedString.eMenuDebugRunTurbo, Keys.Control | Keys.F5, runTurboToolStripMenuItem_Click),
				MenuItem(LocalizedString.eMenuDebugStop, Keys.Shift | Keys.F5, stopToolStripMenuItem_Click),
				new ToolStripSeparator(),
				MenuItem(LocalizedString.eMenuDebugToggleBreakpoint, Keys.F9, toggleBreakpointToolStripMenuItem_Click),
				MenuItem(LocalizedString.eMenuDebugAddWatch, Keys.None, addwatchToolStripMenuItem_Click) });
			ToolStripMenuItem viewMenu = MenuItem(LocalizedString.eMenuView, Keys.None, null);
			viewMenu.DropDownItems.AddRange(new ToolStripItem[] {
				MenuItem(LocalizedString.eMenuViewPST, Keys.None, delegate { m_PSTFormView.Show(); }),
				MenuItem(LocalizedString.eMenuViewNCI, Keys.None, delegate { m_NCIFormView.Show(); }),
				MenuItem(LocalizedString.eMenuViewNC, Keys.None, delegate { m_NCFormView.Show(); }),
				MenuItem(LocalizedString.eMenuViewERR, Keys.None, delegate { m_ERRFormView.Show(); }) });
			menuStrip.Items.AddRange(new ToolStripItem[] { debugMenu, viewMenu, MenuItem(LocalizedString.eMenuConfiguration, Keys.None, configurationToolStripMenuItem_Click) });
			findButton.ToolTipText = findButton.Text;
			findAgainButton.ToolTipText = findAgainButton.Text;
			toolStrip.Items.AddRange(new ToolStripItem[] { findButton, findAgainButton });
			watchList.Columns.Add(_ResourceReader.GetString((int)LocalizedString.eLabelWatchName), 200);
			watchList.Columns.Add(_ResourceReader.GetString((int)LocalizedString.eLabelWatchForm), 300);
			watchList.Dock = DockStyle.Bottom;
			watchList.FullRowSelect = true;
			watchList.Height = 110;
			watchList.View = View.Details;
			lineColumnTimer.Interval = 200;
			lineColumnTimer.Tick += lineColumnTimer_Tick;
			lineColumnTimer.Start();
			ClientSize = new Size(1130, 820);
			Controls.Add(watchList);
			Controls.Add(toolStrip);
			Controls.Add(menuStrip);
			IsMdiContainer = true;
			MainMenuStrip = menuStrip;
			Name = "MPDebugClientForm";
			Text = "MPDebugClient";
		}
	}
}
