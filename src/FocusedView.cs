/*
 * Base MDI child window for the debugger's text views; it casts its MdiParent to MPDebugClientForm
 * throughout. Subclass MouseDown overrides record the character under the mouse. The context
 * menu's Add Watch and Toggle Breakpoint items turn that character into a caret position and then
 * call the parent's handlers. Focus events register the view as the parent's m_focusedView. Key
 * presses are matched first against a hidden menu's shortcuts, and subclasses fill in the empty
 * virtual hooks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using VelsaTo.QualityControl.UpdateManager;
using DebugInterface;
using MPDebugClient.LocalStrings;

namespace MPDebugClient
{
	public class FocusedView : Form
	{
		public delegate void OnMoveFocusHandlerNCI(int line);

		public delegate void OnMoveFocusHandlerPST(int line, int column);

		/// <summary>
		/// Character index under the last mouse-down and its line, set only by subclass MouseDown
		/// overrides; both menu handlers use m_mouseChar when nothing is selected.
		/// </summary>
		public int m_mouseLine;

		public int m_mouseChar;

		protected NativeResourceReader _ResourceReader;

		public ServerInterface m_debugServer;

		/// <summary>
		/// Holds the value returned by the EM_SETEVENTMASK send that holds drawing; the release
		/// call sends it back.
		/// </summary>
		private int _OldEventMask;

		private const int WM_SETREDRAW = 11;

		private const int EM_SETEVENTMASK = 1073;

		private IContainer components;

		public RichTextBox FocusedTextBox;

		private MenuStrip menuStrip1;

		private ToolStripMenuItem FocusedViewMenu;

		private Panel panelStatus;

		public Label statusText;

		private ContextMenuStrip editContextMenu;

		private ToolStripMenuItem menuAddWatch;

		private ToolStripMenuItem menuToggleBreakpoint;

		public TextBox currentOutput;

		public Label labelOutput;

		public SplitContainer splitContainerStatus;

		protected ColumnHeader columnHeader0;

		protected ColumnHeader columnHeader1;

		protected ColumnHeader columnHeader2;

		protected ColumnHeader columnHeader3;

		protected ColumnHeader columnHeader4;

		protected ColumnHeader columnHeader5;

		public ListView listViewNC;

		public TabControl tabControlFocusedView;

		public TabPage tabPageNC;

		private ToolStripMenuItem editCopyToolStripMenuItem;

		protected ToolStripMenuItem deleteTabToolStripMenuItem;

		public TextBox currentStackTrace;

		[DllImport("user32", CharSet = CharSet.Auto)]
		private static extern int SendMessage(HandleRef hWnd, int msg, int wParam, int lParam);

		public event OnMoveFocusHandlerPST OnMoveFocusPST;

		public event OnMoveFocusHandlerNCI OnMoveFocusNCI;

		public char[] splitCharsLineCol = new char[1] { ',' };

		/// <summary>
		/// string.Format gets no arguments here, so resource texts must write literal braces as {{
		/// and }}.
		/// </summary>
		public FocusedView(NativeResourceReader resourceReader, ServerInterface serverInterface)
		{
			InitializeComponent();
			WinFormsExtensions.SetBeeps(FocusedTextBox, enableBeep: false);
			_ResourceReader = resourceReader;
			m_debugServer = serverInterface;
			menuAddWatch.Text = string.Format(_ResourceReader.GetString((int)LocalizedString.eMenuDebugAddWatch));
			menuToggleBreakpoint.Text = string.Format(_ResourceReader.GetString((int)LocalizedString.eMenuDebugToggleBreakpoint));
		}

		public virtual void UpdateContents()
		{
		}

		public virtual void UpdateCursorLocations()
		{
		}

		public virtual void UpdatelineColumnTimer()
		{
		}

		public virtual void AddTab()
		{
		}

		public virtual void AddOutput(VariableQueryRef query)
		{
		}

		public virtual void AddOutput(VariableQueryRef query, int nCurrentColumn, int nCurrentLine, bool bTrimS5)
		{
		}

		public virtual void EnsureVisible()
		{
		}

		/// <summary>
		/// Items[0] is menuAddWatch, the first item the designer adds, so an NCI view hides Add
		/// Watch and keeps Toggle Breakpoint.
		/// </summary>
		public void SetContextMenu(bool isNci)
		{
			FocusedTextBox.ContextMenuStrip = editContextMenu;
			if (isNci)
			{
				FocusedTextBox.ContextMenuStrip.Items[0].Visible = false;
			}
		}

		/// <summary>
		/// Wired to both Enter and GotFocus, so it may run twice for one focus change, and
		/// repeating it changes nothing. Find and Find Again are disabled only while this view is
		/// the parent's m_NCFormView.
		/// </summary>
		public virtual void FocusedTextBox_Enter(object sender, EventArgs e)
		{
			MPDebugClientForm MDIParent = (MPDebugClientForm)MdiParent;
			MDIParent.m_focusedView = this;
			if (MDIParent.m_focusedView != null && MDIParent.m_focusedView == MDIParent.m_NCFormView)
			{
				MDIParent.findButton.Enabled = false;
				MDIParent.findAgainButton.Enabled = false;
			}
			else
			{
				MDIParent.findButton.Enabled = true;
				MDIParent.findAgainButton.Enabled = true;
			}
		}

		public virtual void FocusedTextBox_MouseDown(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// The parent's m_focusedView is whatever FocusedTextBox_Enter last set; a right-button
		/// MouseDown in a subclass focuses the box, which sets it to this view.
		/// </summary>
		public void menuAddWatch_Click(object sender, EventArgs e)
		{
			// With nothing selected, the caret moves to the character under the last mouse-down,
			// so the parent acts on the clicked text. Select keeps the length 0: Mono's
			// SelectionStart setter applies again the last length that code set.
			if (FocusedTextBox.SelectionLength == 0)
			{
				FocusedTextBox.Select(m_mouseChar, 0);
			}
			((MPDebugClientForm)MdiParent).addwatchToolStripMenuItem_Click(sender, e);
		}

		private void menuToggleBreakpoint_Click(object sender, EventArgs e)
		{
			if (FocusedTextBox.SelectionLength == 0)
			{
				// Select, not SelectionStart, for Mono, as in menuAddWatch_Click.
				FocusedTextBox.Select(m_mouseChar, 0);
			}
			// Registered again here, so the parent's toggle acts on this view even if no focus
			// event ran.
			MPDebugClientForm MDIParent = (MPDebugClientForm)MdiParent;
			MDIParent.m_focusedView = this;
			MDIParent.toggleBreakpointToolStripMenuItem_Click(sender, e);
		}

		/// <summary>
		/// This only acts while running, and it always returns true.
		/// </summary>
		public bool AllowDrawingRichTextBox(bool bAllowDraw, bool bRunning)
		{
			// ReadOnly follows bAllowDraw even when bRunning is false. Holding saves the mask
			// before turning redraw off; releasing turns redraw on before sending the saved mask
			// back.
			FocusedTextBox.ReadOnly = bAllowDraw;
			if (bRunning)
			{
				if (bAllowDraw)
				{
					SendMessage(new HandleRef(FocusedTextBox, FocusedTextBox.Handle), WM_SETREDRAW, 1, 0);
					SendMessage(new HandleRef(FocusedTextBox, FocusedTextBox.Handle), EM_SETEVENTMASK, 0, _OldEventMask);
				}
				else
				{
					_OldEventMask = SendMessage(new HandleRef(FocusedTextBox, FocusedTextBox.Handle), EM_SETEVENTMASK, 0, 0);
					SendMessage(new HandleRef(FocusedTextBox, FocusedTextBox.Handle), WM_SETREDRAW, 0, 0);
					Refresh();
				}
			}
			return true;
		}

		/// <summary>
		/// Mono offers a shortcut to the hidden menus of all the views alike and the first view's
		/// menu takes it, so this view's own menu goes first.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// The foreach casts each drop-down item, so all of them must be ToolStripMenuItems. In
			// this class Ctrl+C copies the box's selection and Delete goes to the empty
			// deleteTabToolStripMenuItem_Click, so Delete never reaches the box.
			foreach (ToolStripMenuItem item in FocusedViewMenu.DropDownItems)
			{
				if (item.ShortcutKeys == keyData)
				{
					item.PerformClick();
					return true;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected virtual void editCopyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FocusedTextBox.Copy();
		}

		protected virtual void deleteTabToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		protected virtual void listViewNC_Enter(object sender, EventArgs e)
		{
		}

		protected virtual void listViewNC_MouseDoubleClick(object sender, MouseEventArgs e)
		{
		}

		protected virtual void FocusedTextBox_Click(object sender, EventArgs e)
		{
			// A click clears the selection of an editable box (a run makes the views editable while
			// it holds their drawing) and leaves the text; a read-only box keeps its selection.
			if (!FocusedTextBox.ReadOnly)
			{
				FocusedTextBox.SelectionLength = 0;
			}
		}

		/// <summary>
		/// Adjusts the word selection from the double click to a whole identifier of letters,
		/// digits, _ and $. An end on an identifier character widens outward, and an end on any
		/// other character pulls inward.
		/// </summary>
		protected virtual void FocusedTextBox_DoubleClick(object sender, EventArgs e)
		{
			Regex regex = new Regex("[_a-zA-Z0-9$]");
			int start = FocusedTextBox.SelectionStart;
			// end is the inclusive end, so an empty selection at index 0 gives -1 and returns.
			int end = start + FocusedTextBox.SelectionLength - 1;
			if (start >= FocusedTextBox.TextLength || end < 0)
			{
				return;
			}
			int startOffset = 0;
			int endOffset = 0;
			bool startIsIdentifier = regex.IsMatch(FocusedTextBox.Text.Substring(start, 1));
			bool endIsIdentifier = regex.IsMatch(FocusedTextBox.Text.Substring(end, 1));
			if (startIsIdentifier || endIsIdentifier)
			{
				if (startIsIdentifier)
				{
					// Walks left to the first non-identifier character and sets start just after
					// it. Example: in "a = foo_bar;" with "foo" selected (start 4, end 6), index 3
					// is a space, so start stays 4.
					while (start + startOffset > 0)
					{
						if (!regex.IsMatch(FocusedTextBox.Text.Substring(start + startOffset, 1)))
						{
							start += startOffset + 1;
							break;
						}
						startOffset--;
					}
				}
				else
				{
					// Only the end is an identifier character here, so start moves forward to the
					// first identifier character in the selection; selecting " x" skips the space.
					while (start + startOffset <= end && start + startOffset < FocusedTextBox.TextLength)
					{
						if (regex.IsMatch(FocusedTextBox.Text.Substring(start + startOffset, 1)))
						{
							start += startOffset;
							startIsIdentifier = true;
							break;
						}
						startOffset++;
					}
				}
				if (startIsIdentifier)
				{
					if (endIsIdentifier)
					{
						// Walks right to the first non-identifier character and sets end just
						// before it. In the example, ';' at index 11 gives end 10, so "foo_bar"
						// (length 7) is selected.
						while (end + endOffset < FocusedTextBox.TextLength)
						{
							if (!regex.IsMatch(FocusedTextBox.Text.Substring(end + endOffset, 1)))
							{
								end += endOffset - 1;
								break;
							}
							endOffset++;
						}
					}
					else
					{
						while (end + endOffset >= start && end + endOffset > 0)
						{
							if (regex.IsMatch(FocusedTextBox.Text.Substring(end + endOffset, 1)))
							{
								end += endOffset;
								break;
							}
							endOffset--;
						}
					}
				}
			}
			// When neither end is an identifier character, the original selection is written back
			// unchanged.
			FocusedTextBox.SelectionStart = start;
			FocusedTextBox.SelectionLength = end + 1 - start;
		}

		protected virtual void OnFocusedViewMoveFocusPST(int nLine, int nColumn)
		{
			if (this.OnMoveFocusPST != null)
			{
				this.OnMoveFocusPST(nLine, nColumn);
			}
		}

		protected virtual void OnFocusedViewMoveFocusNCI(int nLine)
		{
			if (this.OnMoveFocusNCI != null)
			{
				nLine++;
				this.OnMoveFocusNCI(nLine);
			}
		}

		protected virtual void FocusedView_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Only the text box and statusText start visible; the menu strip, output boxes, tab
		/// control and list view start hidden. The form's Font is bound to the debuggerTextFont
		/// setting.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MPDebugClient.FocusedView));
			this.FocusedTextBox = new System.Windows.Forms.RichTextBox();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.FocusedViewMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.editCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panelStatus = new System.Windows.Forms.Panel();
			this.splitContainerStatus = new System.Windows.Forms.SplitContainer();
			this.labelOutput = new System.Windows.Forms.Label();
			this.currentStackTrace = new System.Windows.Forms.TextBox();
			this.currentOutput = new System.Windows.Forms.TextBox();
			this.statusText = new System.Windows.Forms.Label();
			this.editContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuAddWatch = new System.Windows.Forms.ToolStripMenuItem();
			this.menuToggleBreakpoint = new System.Windows.Forms.ToolStripMenuItem();
			this.tabPageNC = new System.Windows.Forms.TabPage();
			this.listViewNC = new System.Windows.Forms.ListView();
			this.columnHeader0 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.tabControlFocusedView = new System.Windows.Forms.TabControl();
			this.menuStrip1.SuspendLayout();
			this.panelStatus.SuspendLayout();
			this.splitContainerStatus.Panel1.SuspendLayout();
			this.splitContainerStatus.Panel2.SuspendLayout();
			this.splitContainerStatus.SuspendLayout();
			this.editContextMenu.SuspendLayout();
			this.tabPageNC.SuspendLayout();
			this.tabControlFocusedView.SuspendLayout();
			this.SuspendLayout();
			// 
			// FocusedTextBox
			// 
			this.FocusedTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FocusedTextBox.Location = new System.Drawing.Point(0, 0);
			this.FocusedTextBox.Name = "FocusedTextBox";
			this.FocusedTextBox.Size = new System.Drawing.Size(682, 330);
			this.FocusedTextBox.TabIndex = 0;
			this.FocusedTextBox.Text = "";
			this.FocusedTextBox.WordWrap = false;
			this.FocusedTextBox.Enter += new System.EventHandler(this.FocusedTextBox_Enter);
			// Mono raises Enter only when focus moves inside this window, not when the user comes
			// back to it from another view, so GotFocus registers the view as well.
			this.FocusedTextBox.GotFocus += new System.EventHandler(this.FocusedTextBox_Enter);
			this.FocusedTextBox.DoubleClick += new System.EventHandler(this.FocusedTextBox_DoubleClick);
			this.FocusedTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FocusedTextBox_MouseDown);
			this.FocusedTextBox.Click += new System.EventHandler(this.FocusedTextBox_Click);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.FocusedViewMenu});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(442, 24);
			this.menuStrip1.TabIndex = 1;
			this.menuStrip1.Text = "menuStrip1";
			this.menuStrip1.Visible = false;
			// 
			// FocusedViewMenu
			// 
			this.FocusedViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.editCopyToolStripMenuItem, this.deleteTabToolStripMenuItem});
			this.FocusedViewMenu.Name = "FocusedViewMenu";
			this.FocusedViewMenu.Size = new System.Drawing.Size(107, 20);
			this.FocusedViewMenu.Text = "FocusedViewMenu";
			this.FocusedViewMenu.Visible = false;
			// 
			// editCopyToolStripMenuItem
			// 
			this.editCopyToolStripMenuItem.Name = "editCopyToolStripMenuItem";
			this.editCopyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.editCopyToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			this.editCopyToolStripMenuItem.Text = "Edit Copy";
			this.editCopyToolStripMenuItem.Click += new System.EventHandler(this.editCopyToolStripMenuItem_Click);
			// 
			// deleteTabToolStripMenuItem
			// 
			this.deleteTabToolStripMenuItem.Name = "deleteTabToolStripMenuItem";
			this.deleteTabToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.deleteTabToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			this.deleteTabToolStripMenuItem.Text = "Delete Tab";
			this.deleteTabToolStripMenuItem.Click += new System.EventHandler(this.deleteTabToolStripMenuItem_Click);
			// 
			// panelStatus
			// 
			this.panelStatus.Controls.Add(this.splitContainerStatus);
			this.panelStatus.Controls.Add(this.statusText);
			this.panelStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelStatus.Location = new System.Drawing.Point(0, 330);
			this.panelStatus.Name = "panelStatus";
			this.panelStatus.Size = new System.Drawing.Size(682, 50);
			this.panelStatus.TabIndex = 2;
			// 
			// splitContainerStatus
			// 
			this.splitContainerStatus.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerStatus.Location = new System.Drawing.Point(0, 0);
			this.splitContainerStatus.Name = "splitContainerStatus";
			// 
			// splitContainerStatus.Panel1
			// 
			this.splitContainerStatus.Panel1.Controls.Add(this.labelOutput);
			// 
			// splitContainerStatus.Panel2
			// 
			this.splitContainerStatus.Panel2.Controls.Add(this.currentStackTrace);
			this.splitContainerStatus.Panel2.Controls.Add(this.currentOutput);
			this.splitContainerStatus.Panel2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 20);
			this.splitContainerStatus.Panel2.Padding = new System.Windows.Forms.Padding(2, 2, 6, 10);
			this.splitContainerStatus.Size = new System.Drawing.Size(682, 50);
			this.splitContainerStatus.SplitterDistance = 196;
			this.splitContainerStatus.TabIndex = 4;
			this.splitContainerStatus.Visible = false;
			// 
			// labelOutput
			// 
			this.labelOutput.AutoSize = true;
			this.labelOutput.Location = new System.Drawing.Point(9, 7);
			this.labelOutput.Margin = new System.Windows.Forms.Padding(2, 2, 2, 0);
			this.labelOutput.Name = "labelOutput";
			this.labelOutput.Size = new System.Drawing.Size(69, 12);
			this.labelOutput.TabIndex = 2;
			this.labelOutput.Text = "Current Output:";
			this.labelOutput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelOutput.Visible = false;
			// 
			// currentStackTrace
			// 
			this.currentStackTrace.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.currentStackTrace.Location = new System.Drawing.Point(2, 22);
			this.currentStackTrace.Margin = new System.Windows.Forms.Padding(2);
			this.currentStackTrace.Name = "currentStackTrace";
			this.currentStackTrace.Size = new System.Drawing.Size(474, 18);
			this.currentStackTrace.TabIndex = 4;
			this.currentStackTrace.Visible = false;
			// 
			// currentOutput
			// 
			this.currentOutput.Dock = System.Windows.Forms.DockStyle.Fill;
			this.currentOutput.Location = new System.Drawing.Point(2, 2);
			this.currentOutput.Margin = new System.Windows.Forms.Padding(2);
			this.currentOutput.Name = "currentOutput";
			this.currentOutput.Size = new System.Drawing.Size(474, 18);
			this.currentOutput.TabIndex = 3;
			this.currentOutput.Visible = false;
			// 
			// statusText
			// 
			this.statusText.AutoSize = true;
			this.statusText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.statusText.Location = new System.Drawing.Point(0, 0);
			this.statusText.Name = "statusText";
			this.statusText.Size = new System.Drawing.Size(0, 12);
			this.statusText.TabIndex = 0;
			// 
			// editContextMenu
			// 
			this.editContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.menuAddWatch, this.menuToggleBreakpoint});
			this.editContextMenu.Name = "editContextMenu";
			this.editContextMenu.Size = new System.Drawing.Size(172, 48);
			// 
			// menuAddWatch
			// 
			this.menuAddWatch.Name = "menuAddWatch";
			this.menuAddWatch.Size = new System.Drawing.Size(171, 22);
			this.menuAddWatch.Text = "Add &Watch";
			this.menuAddWatch.Click += new System.EventHandler(this.menuAddWatch_Click);
			// 
			// menuToggleBreakpoint
			// 
			this.menuToggleBreakpoint.Name = "menuToggleBreakpoint";
			this.menuToggleBreakpoint.Size = new System.Drawing.Size(171, 22);
			this.menuToggleBreakpoint.Text = "Toggle &Breakpoint";
			this.menuToggleBreakpoint.Click += new System.EventHandler(this.menuToggleBreakpoint_Click);
			// 
			// tabPageNC
			// 
			this.tabPageNC.Controls.Add(this.listViewNC);
			this.tabPageNC.Location = new System.Drawing.Point(4, 21);
			this.tabPageNC.Name = "tabPageNC";
			this.tabPageNC.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageNC.Size = new System.Drawing.Size(674, 305);
			this.tabPageNC.TabIndex = 0;
			this.tabPageNC.Text = "NC Output #1";
			this.tabPageNC.UseVisualStyleBackColor = true;
			// 
			// listViewNC
			// 
			this.listViewNC.AllowColumnReorder = true;
			this.listViewNC.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.columnHeader0, this.columnHeader1, this.columnHeader2, this.columnHeader3, this.columnHeader4, this.columnHeader5});
			this.listViewNC.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewNC.FullRowSelect = true;
			this.listViewNC.Location = new System.Drawing.Point(3, 3);
			this.listViewNC.Name = "listViewNC";
			this.listViewNC.Size = new System.Drawing.Size(668, 299);
			this.listViewNC.TabIndex = 0;
			this.listViewNC.UseCompatibleStateImageBehavior = false;
			this.listViewNC.View = System.Windows.Forms.View.Details;
			this.listViewNC.Visible = false;
			this.listViewNC.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewNC_MouseDoubleClick);
			this.listViewNC.Enter += new System.EventHandler(this.listViewNC_Enter);
			this.listViewNC.GotFocus += new System.EventHandler(this.listViewNC_Enter);
			// 
			// columnHeader0
			// 
			this.columnHeader0.Text = "Line";
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Stream";
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "NCI Line";
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "NC Output";
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Post Block";
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Trace";
			// 
			// tabControlFocusedView
			// 
			this.tabControlFocusedView.Controls.Add(this.tabPageNC);
			this.tabControlFocusedView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlFocusedView.Location = new System.Drawing.Point(0, 0);
			this.tabControlFocusedView.Name = "tabControlFocusedView";
			this.tabControlFocusedView.SelectedIndex = 0;
			this.tabControlFocusedView.Size = new System.Drawing.Size(682, 330);
			this.tabControlFocusedView.TabIndex = 3;
			this.tabControlFocusedView.Visible = false;
			// 
			// FocusedView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(682, 380);
			this.Controls.Add(this.tabControlFocusedView);
			this.Controls.Add(this.FocusedTextBox);
			this.Controls.Add(this.panelStatus);
			this.Controls.Add(this.menuStrip1);
			this.DataBindings.Add(new System.Windows.Forms.Binding("Font", global::MPDebugClient.Properties.Settings.Default, "debuggerTextFont", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.Font = global::MPDebugClient.Properties.Settings.Default.debuggerTextFont;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "FocusedView";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "FocusedView";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FocusedTextBox_MouseDown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FocusedView_FormClosing);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.panelStatus.ResumeLayout(false);
			this.panelStatus.PerformLayout();
			this.splitContainerStatus.Panel1.ResumeLayout(false);
			this.splitContainerStatus.Panel1.PerformLayout();
			this.splitContainerStatus.Panel2.ResumeLayout(false);
			this.splitContainerStatus.Panel2.PerformLayout();
			this.splitContainerStatus.ResumeLayout(false);
			this.editContextMenu.ResumeLayout(false);
			this.tabPageNC.ResumeLayout(false);
			this.tabControlFocusedView.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
