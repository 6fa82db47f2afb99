/*
 * Shows output lines from the debug server as rows in a tabbed list view, along with a pane for
 * the current output and one for the stack trace. AddOutput fills one row per query: a running
 * count, the logical line (s), the NCI (s4), the trimmed robot line (s5), a PST text built from
 * s1, s2 and s3, and the stack trace (s6). New rows go to the list on tab page 0, and AddTab
 * inserts each new tab at that position. Double-clicking a row reads the PST and NCI values back
 * and passes them to the base class's move-focus methods. Window bounds and column widths are
 * restored from Settings in the constructor and saved only when the window closes for a reason
 * other than the user closing it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DebugInterface;
using System.Text;
using VelsaTo.QualityControl.UpdateManager;
using MPDebugClient.Properties;
using MPDebugClient.LocalStrings;

namespace MPDebugClient
{
	/// <summary>
	/// Summary description for NCFocusedView.
	/// </summary>
	public class NCFocusedView : FocusedView
	{
		/// <summary>
		/// Static, so every NCFocusedView shares one tab counter. It starts at 1 because the
		/// designer's page is already named "1". The first AddTab call only advances it to 2, and
		/// the next call creates the page named "2".
		/// </summary>
		private static int s_nTab = 1;

		/// <summary>
		/// Counts the rows added since the last EnsureVisible call, so that scrolling can be
		/// throttled while the program runs.
		/// </summary>
		private int m_nOutputUpdate;
		/// <summary>
		/// Number written into column 0 of the next row. AddTab resets it to 1 so each tab counts
		/// from 1.
		/// </summary>
		private int m_nNCLine = 1;
		/// <summary>
		/// Trimmed robot text of the last row added, without any "-&gt; " prefix. AddOutput
		/// compares against it to drop duplicates.
		/// </summary>
		private String m_strNCLast = "";

		public NCFocusedView( NativeResourceReader resourceReader, DebugInterface.ServerInterface serverInterface ) : base( resourceReader, serverInterface )
		{
			Location = Settings.Default.NCWindowLocation;
			Size = Settings.Default.NCWindowClientSize;

			splitContainerStatus.Visible = true;
			labelOutput.Visible = true;
			currentOutput.Visible = true;
			currentStackTrace.Visible = true;
			tabControlFocusedView.Visible = true;
			listViewNC.Visible = true;

			ListView.ColumnHeaderCollection columnHeaders = listViewNC.Columns;
			columnHeaders[0].Width = Settings.Default.ncListViewWidthColumn0;
			columnHeaders[1].Width = Settings.Default.ncListViewWidthColumn1;
			columnHeaders[2].Width = Settings.Default.ncListViewWidthColumn2;
			columnHeaders[3].Width = Settings.Default.ncListViewWidthColumn3;
			columnHeaders[4].Width = Settings.Default.ncListViewWidthColumn4;
			columnHeaders[5].Width = Settings.Default.ncListViewWidthColumn5;
			// The stack-trace pane is shown only while the stack-trace column has a width, the
			// same link that SetColumnWidths keeps through checkbox 5.
			currentStackTrace.Visible = ( columnHeaders[5].Width != 0 );

			tabControlFocusedView.TabPages[0].Text = String.Format( _ResourceReader.GetString( (int)LocalizedString.eLabelTabName ) ) + "1";
			columnHeader0.Text = String.Format( _ResourceReader.GetString( (int)LocalizedString.eLabelNCHeaderCol0 ) );
			columnHeader1.Text = String.Format( _ResourceReader.GetString( (int)LocalizedString.eLabelNCHeaderCol1 ) );
			columnHeader2.Text = String.Format( _ResourceReader.GetString( (int)LocalizedString.eLabelNCHeaderCol2 ) );
			columnHeader3.Text = String.Format( _ResourceReader.GetString( (int)LocalizedString.eLabelNCHeaderCol3 ) );
			columnHeader4.Text = String.Format( _ResourceReader.GetString( (int)LocalizedString.eLabelNCHeaderCol4 ) );
			columnHeader5.Text = String.Format( _ResourceReader.GetString( (int)LocalizedString.eLabelNCHeaderCol5 ) );
			labelOutput.Text = String.Format( _ResourceReader.GetString( (int)LocalizedString.eLabelNCCurrentOutput ) );
			deleteTabToolStripMenuItem.Visible = true;
		}

		protected override void FocusedView_FormClosing( object sender, FormClosingEventArgs e )
		{
			// A user close only hides the window and cancels the close, so the settings below are
			// saved only when it closes for another reason, such as the MDI parent closing.
			if( e.CloseReason == CloseReason.UserClosing )
			{
				Visible = false;
				Hide();
				e.Cancel = true; // this cancels the close event.
				return;
			}

			// save the settings for this window...
			Settings.Default.ncViewIsVisible = Visible;

			Settings.Default.NCWindowLocation = Location;

			// When the window is maximized or minimized, Size is not the normal size, so
			// RestoreBounds is stored instead and the next start opens at the normal size.
			if( WindowState == FormWindowState.Normal )
			{
				Settings.Default.NCWindowClientSize = Size;
			}
			else
			{
				Settings.Default.NCWindowClientSize = RestoreBounds.Size;
			}
			// listViewNC is reassigned by AddOutput to the front tab's list, so these are the
			// widths of the list it last pointed to.
			ListView.ColumnHeaderCollection columnHeaders = listViewNC.Columns;
			Settings.Default.ncListViewWidthColumn0 = columnHeaders[0].Width;
			Settings.Default.ncListViewWidthColumn1 = columnHeaders[1].Width;
			Settings.Default.ncListViewWidthColumn2 = columnHeaders[2].Width;
			Settings.Default.ncListViewWidthColumn3 = columnHeaders[3].Width;
			Settings.Default.ncListViewWidthColumn4 = columnHeaders[4].Width;
			Settings.Default.ncListViewWidthColumn5 = columnHeaders[5].Width;
			Settings.Default.Save();

			((MPDebugClientForm)MdiParent).m_NCFormView = null;
		}

		public override void UpdateContents()
		{
			try
			{
				// Asks the server for the variable it names as the current output. Any exception
				// is swallowed, which leaves the previous text in both panes.
				VariableQueryRef query = new VariableQueryRef( m_debugServer.GetCurrentOutputVariableName() );
				m_debugServer.GetVariable( ref query );
				currentOutput.Text = query.s;
				currentStackTrace.Text = query.s6;
			}
			catch
			{
			}
		}

		public override void AddTab()
		{
			// The first call only advances the counter and reuses the existing page; later calls
			// build a new page.
			if( s_nTab > 1 )
			{
				string strTabTitle = String.Format( _ResourceReader.GetString( (int)LocalizedString.eLabelTabName ) ) + s_nTab.ToString();
				// The new list copies the widths of the designer's columnHeader0 to columnHeader5
				// and reuses the same Enter, GotFocus and double-click handlers as the first list.
				ListView newList = new ListView();
				newList.AllowColumnReorder = true;
				ColumnHeader columnHeaderTab0 = new ColumnHeader();
				ColumnHeader columnHeaderTab1 = new ColumnHeader();
				ColumnHeader columnHeaderTab2 = new ColumnHeader();
				ColumnHeader columnHeaderTab3 = new ColumnHeader();
				ColumnHeader columnHeaderTab4 = new ColumnHeader();
				ColumnHeader columnHeaderTab5 = new ColumnHeader();
				newList.Columns.AddRange( new ColumnHeader[] { columnHeaderTab0, columnHeaderTab1, columnHeaderTab2, columnHeaderTab3, columnHeaderTab4, columnHeaderTab5 } );
				newList.Dock = DockStyle.Fill;
				newList.FullRowSelect = true;
				newList.Location = new System.Drawing.Point( 3, 3 );
				newList.Name = String.Format( _ResourceReader.GetString( (int)LocalizedString.eLabelFormTitleNC ) );
				newList.Size = new System.Drawing.Size( 428, 186 );
				newList.TabIndex = 0;
				newList.UseCompatibleStateImageBehavior = false;
				newList.View = View.Details;
				newList.Visible = true;
				newList.Enter += new System.EventHandler( listViewNC_Enter );
				newList.GotFocus += new System.EventHandler( listViewNC_Enter );
				newList.MouseDoubleClick += new MouseEventHandler( listViewNC_MouseDoubleClick );
				columnHeaderTab0.Text = String.Format( _ResourceReader.GetString( (int)LocalizedString.eLabelNCHeaderCol0 ) );
				columnHeaderTab0.Width = columnHeader0.Width;
				columnHeaderTab1.Text = String.Format( _ResourceReader.GetString( (int)LocalizedString.eLabelNCHeaderCol1 ) );
				columnHeaderTab1.Width = columnHeader1.Width;
				columnHeaderTab2.Text = String.Format( _ResourceReader.GetString( (int)LocalizedString.eLabelNCHeaderCol2 ) );
				columnHeaderTab2.Width = columnHeader2.Width;
				columnHeaderTab3.Text = String.Format( _ResourceReader.GetString( (int)LocalizedString.eLabelNCHeaderCol3 ) );
				columnHeaderTab3.Width = columnHeader3.Width;
				columnHeaderTab4.Text = String.Format( _ResourceReader.GetString( (int)LocalizedString.eLabelNCHeaderCol4 ) );
				columnHeaderTab4.Width = columnHeader4.Width;
				columnHeaderTab5.Text = String.Format( _ResourceReader.GetString( (int)LocalizedString.eLabelNCHeaderCol5 ) );
				columnHeaderTab5.Width = columnHeader5.Width;
				TabPage newTP = new TabPage();
				newTP.Controls.Add( newList );
				newTP.Location = new System.Drawing.Point( 4, 21 );
				newTP.Name = strTabTitle;
				newTP.Padding = new Padding( 3 );
				newTP.Size = new System.Drawing.Size( 434, 192 );
				newTP.TabIndex = 0;
				newTP.Text = strTabTitle;
				newTP.UseVisualStyleBackColor = true;
				// Inserted at index 0 because AddOutput always writes to the list on page 0.
				tabControlFocusedView.TabPages.Insert( 0, newTP );
				// Mono keeps showing the page that was in front while the index stays 0, so the
				// selection passes through index 1 to show the new page.
				tabControlFocusedView.SelectedIndex = 1;
				tabControlFocusedView.SelectedIndex = 0;
			}
			m_nNCLine = 1;
			s_nTab++;
		}

		public override void AddOutput( DebugInterface.VariableQueryRef query, int nCurrentColumn, int nCurrentLine, bool bTrimS5 )
		{
			MPDebugClientForm MDIParent = (MPDebugClientForm)MdiParent;

			// Values of s5 shorter than two characters are ignored. This also keeps the Remove
			// below in range.
			if( query.s5.Length < 2 )
			{
				return;
			}

			string output = query.s5;
			if( bTrimS5 )
			{
				// Drops the last two characters, e.g. "abcd" becomes "ab".
				output = query.s5.Remove( query.s5.Length - 2 );
			}
			output = output.Trim();   // remove any white space...
			// A row is dropped only when its trimmed text equals the previous row's text and the
			// query's iCurrentLine is 1.
			if( ( output == m_strNCLast ) && ( query.iCurrentLine == 1 ) )
			{
				// Duplicate of last line, don't add it...
				return;
			}

			ListViewItem item = new ListViewItem();
			// Post-increment, so the first row after AddTab is numbered 1.
			item.Text = Convert.ToString( m_nNCLine++ );
			item.SubItems.Add( query.s ); // Logical line
			item.SubItems.Add( query.s4 ); // NCI
			// Stored before the "-> " prefix is added, so duplicate checks compare the bare text.
			m_strNCLast = output;
			// When trimming is on and the parent reports that line building is active, both the
			// robot column and the PST column get a "-> " prefix.
			if( bTrimS5 && MDIParent.GetNCLineBuilding() )
			{
				output = "-> " + output;
			}
			item.SubItems.Add( output ); // robot line
			String strLogLine = String.Format( "{0}", query.s1 );
			String strPSTLine = query.s2;
			String strPSTColumn = query.s3;
			// Builds "[PST:line,col]" from s2, the PST line, and s3, its column, the order that
			// listViewNC_MouseDoubleClick reads; with no column, 1 is used, e.g. s1 "x", s2 "5",
			// s3 "" gives "x[PST:5,1]".
			if( strPSTLine != "" )
			{
				if( strPSTColumn != "" )
				{
					strLogLine += String.Format( "[PST:{0},{1}]", strPSTLine, strPSTColumn );
				}
				else
				{
					strLogLine += String.Format( "[PST:{0},1]", strPSTLine );
				}
			}
			if( bTrimS5 && MDIParent.GetNCLineBuilding() )
			{
				strLogLine = "-> " + strLogLine;
			}
			item.SubItems.Add( strLogLine ); // PST
			item.SubItems.Add( query.s6 ); // Stack trace
			// Repoints listViewNC to the first control on page 0, the newest tab. EnsureVisible,
			// copy, double-click and closing then act on this list.
			listViewNC = (ListView)tabControlFocusedView.TabPages[0].GetNextControl( null, true );
			listViewNC.Items.Add( item );
			m_nOutputUpdate++;
			// While running, the view scrolls only on the 11th row since the last scroll. When not
			// running and not in turbo mode it scrolls after every row; in turbo mode this method
			// does not scroll at all.
			if( MDIParent.IsRunning() )
			{
				if( m_nOutputUpdate > 10 )
				{
					EnsureVisible();
					m_nOutputUpdate = 0;
				}
			}
			else if( !MDIParent.IsRunningTurbo() )
			{
				EnsureVisible();
			}
		}

		public override void EnsureVisible()
		{
			// Scrolls to the last item only when the list holds at least two items. The update
			// counter is cleared either way.
			if( listViewNC.Items.Count - 1 > 0 )
			{
				listViewNC.EnsureVisible( listViewNC.Items.Count - 1 );
			}
			m_nOutputUpdate = 0;
		}

		/// <summary>
		/// For every tab, checkbox i controls column i. A checked column with width 0 is set to
		/// 100, an unchecked column with a width is set to 0, and any other width is left alone, so
		/// widths the user set by hand are kept. The check list needs at least six items.
		/// </summary>
		public void SetColumnWidths( CheckedListBox chkListBox )
		{
			foreach( TabPage tp in tabControlFocusedView.TabPages )
			{
				ListView.ColumnHeaderCollection columnHeaders = ( (ListView)tp.GetNextControl( null, true ) ).Columns;
				if( chkListBox.GetItemChecked( 0 ) && columnHeaders[0].Width == 0 )
				{
					columnHeaders[0].Width = 100;
				}
				else if( !chkListBox.GetItemChecked( 0 ) && columnHeaders[0].Width != 0 )
				{
					columnHeaders[0].Width = 0;
				}
				if( chkListBox.GetItemChecked( 1 ) && columnHeaders[1].Width == 0 )
				{
					columnHeaders[1].Width = 100;
				}
				else if( !chkListBox.GetItemChecked( 1 ) && columnHeaders[1].Width != 0 )
				{
					columnHeaders[1].Width = 0;
				}
				if( chkListBox.GetItemChecked( 2 ) && columnHeaders[2].Width == 0 )
				{
					columnHeaders[2].Width = 100;
				}
				else if( !chkListBox.GetItemChecked( 2 ) && columnHeaders[2].Width != 0 )
				{
					columnHeaders[2].Width = 0;
				}
				if( chkListBox.GetItemChecked( 3 ) && columnHeaders[3].Width == 0 )
				{
					columnHeaders[3].Width = 100;
				}
				else if( !chkListBox.GetItemChecked( 3 ) && columnHeaders[3].Width != 0 )
				{
					columnHeaders[3].Width = 0;
				}
				if( chkListBox.GetItemChecked( 4 ) && columnHeaders[4].Width == 0 )
				{
					columnHeaders[4].Width = 100;
				}
				else if( !chkListBox.GetItemChecked( 4 ) && columnHeaders[4].Width != 0 )
				{
					columnHeaders[4].Width = 0;
				}
				if( chkListBox.GetItemChecked( 5 ) && columnHeaders[5].Width == 0 )
				{
					columnHeaders[5].Width = 100;
				}
				else if( !chkListBox.GetItemChecked( 5 ) && columnHeaders[5].Width != 0 )
				{
					columnHeaders[5].Width = 0;
				}
				// Set once per page, always to the same value from checkbox 5.
				currentStackTrace.Visible = chkListBox.GetItemChecked( 5 );
			}
		}

		protected override void editCopyToolStripMenuItem_Click( object sender, EventArgs e )
		{
			string strToClipboard = "";
			// Each selected row becomes its cells joined with a leading "|" and ended by CRLF;
			// SubItems includes the item's own text first. For example, cells 1, L and 7 give
			// "|1|L|7\r\n".
			foreach( ListViewItem item in listViewNC.SelectedItems )
			{
				string strTempLine = "";

				foreach( ListViewItem.ListViewSubItem listItem in item.SubItems )
				{
					strTempLine = strTempLine + "|" + listItem.Text;
				}
				strToClipboard = strToClipboard + strTempLine + "\r\n";
			}
			// Passing true keeps the text on the clipboard after the application exits.
			Clipboard.SetDataObject( strToClipboard, true );
		}

		public void Find( NativeResourceReader _ResourceReader, string strFind )
		{
		}

		public void Find( NativeResourceReader _ResourceReader )
		{
		}

		public void FindNext( NativeResourceReader _ResourceReader )
		{
		}

		protected override void deleteTabToolStripMenuItem_Click( object sender, EventArgs e )
		{
			// A page is removed only when more than one exists, so page 0 always has a list for
			// AddOutput.
			if( tabControlFocusedView.TabPages.Count > 1 )
			{
				tabControlFocusedView.TabPages.Remove( tabControlFocusedView.SelectedTab );
				// Mono selects the next page without showing it.
				tabControlFocusedView.SelectedTab.Show();
			}
		}

		protected override void listViewNC_Enter( object sender, System.EventArgs e )
		{
			MPDebugClientForm MDIParent = (MPDebugClientForm)MdiParent;
			// Registers this view as the parent's focused view, and then disables the find buttons
			// when it is also the parent's NC view.
			MDIParent.m_focusedView = this;
			if( MDIParent.m_focusedView != null && MDIParent.m_focusedView == MDIParent.m_NCFormView )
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

		protected override void listViewNC_MouseDoubleClick( object sender, MouseEventArgs e )
		{
			if( listViewNC.SelectedItems.Count <= 0 )
			{
				return;
			}
			int nPSTLine = 1;
			int nPSTCol = 1;
			//	find the last previously listed col:line value
			string strLine = listViewNC.SelectedItems[0].SubItems[4].Text;
			int nLineIndex = listViewNC.SelectedItems[0].Index;
			while( strLine == "" )
			{
				nLineIndex--;
				if( nLineIndex < 0 )
				{
					break;
				}
				strLine = listViewNC.Items[nLineIndex].SubItems[4].Text;
			}
			if( strLine != "" )
			{
				int nPrefixEnd = strLine.IndexOf( ':' );
				int nAfterEnd = strLine.IndexOf( ']' );
				// Reads the text between the first ':' and the first ']'. For "x[PST:5,1]", ':' is
				// at 5 and ']' at 9; the gap of 4 is more than 3, so "5,1" is split.
				if( nAfterEnd - nPrefixEnd > 3 )
				{
					string[] strSplit = strLine.Substring( nPrefixEnd + 1, nAfterEnd - 1 - nPrefixEnd ).Split( splitCharsLineCol );
					if( strSplit.Length < 2 )
					{
						// no PST data on this line...
						return;
					}

					// A failed TryParse sets its value to 0, so 0 is sent for that part.
					int.TryParse( strSplit[0], out nPSTLine );
					int.TryParse( strSplit[1], out nPSTCol );

					OnFocusedViewMoveFocusPST( nPSTLine, nPSTCol );
				}
			}

			// Column 2 holds the NCI of the selected row. It is read even when no PST was found,
			// but not after the early return above. Text that does not convert is ignored.
			strLine = listViewNC.SelectedItems[0].SubItems[2].Text;
			if( strLine != "" )
			{
				try
				{
					int nNCI = Convert.ToInt32( strLine );
					OnFocusedViewMoveFocusNCI( nNCI );
				}
				catch( Exception ex )
				{
					ex.ToString();
				}
			}
		}
	}
}
