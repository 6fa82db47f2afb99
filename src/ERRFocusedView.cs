using System;
using System.Drawing;
using System.Windows.Forms;
using DebugInterface;
using VelsaTo.QualityControl.UpdateManager;
using MPDebugClient.Properties;

namespace MPDebugClient
{
	/// <summary>
	/// Summary description for ERRFocusedView.
	/// </summary>
	public class ERRFocusedView : FocusedView
	{
		public ERRFocusedView( NativeResourceReader resourceReader, DebugInterface.ServerInterface serverInterface ) : base( resourceReader, serverInterface )
		{
			Location = Settings.Default.ERRWindowLocation;
			Size = Settings.Default.ERRWindowClientSize;
		}

		protected override void FocusedView_FormClosing( object sender, FormClosingEventArgs e )
		{
			if( e.CloseReason == CloseReason.UserClosing )
			{
				Visible = false;
				Hide();
				e.Cancel = true; // this cancels the close event.
				return;
			}

			// save the settings for this window...
			Settings.Default.errViewIsVisible = Visible;

			Settings.Default.ERRWindowLocation = Location;

			if( WindowState == FormWindowState.Normal )
			{
				Settings.Default.ERRWindowClientSize = Size;
			}
			else
			{
				Settings.Default.ERRWindowClientSize = RestoreBounds.Size;
			}
			Settings.Default.Save();

			((MPDebugClientForm)MdiParent).m_ERRFormView = null;
		}

		protected override void FocusedTextBox_DoubleClick( object sender, EventArgs e )
		{
			int nFirstCharOfLine = FocusedTextBox.GetFirstCharIndexOfCurrentLine();
			int nCurrentLine = FocusedTextBox.GetLineFromCharIndex( nFirstCharOfLine ) + 1;
			// Length runs to the start of the next line, so the selection includes the line break;
			// the last line, which has no next line (-1), runs to the end of the text.
			int nNextLineFirstChar = FocusedTextBox.GetFirstCharIndexFromLine( nCurrentLine );
			int nLineTotalChars = ( nNextLineFirstChar < 0 ? FocusedTextBox.TextLength : nNextLineFirstChar ) - nFirstCharOfLine;
			FocusedTextBox.Select( nFirstCharOfLine, nLineTotalChars );
			string strLine = FocusedTextBox.SelectedText;
			//	First check to see if this is ERR model text (Should have [PST:x,y])
			if( strLine != "" )
			{
				int nPrefixEnd = strLine.IndexOf( ':' );
				int nAfterEnd = strLine.IndexOf( ']' );
				// Text in "[PST:x,y]" form moves the source position; a line with too few fields
				// stops without the record jump.
				if( nAfterEnd - nPrefixEnd > 3 )
				{
					//	[PST:1, 123]
					string[] strSplit = strLine.Substring( nPrefixEnd + 1, nAfterEnd - 1 - nPrefixEnd ).Split( splitCharsLineCol );
					if( strSplit.Length < 2 )
					{
						// no PST data on this line...
						return;
					}
					int nPSTLine = 0;
					int nPSTCol = 0;
					int.TryParse( strSplit[0], out nPSTLine );
					int.TryParse( strSplit[1], out nPSTCol );

					OnFocusedViewMoveFocusPST( nPSTLine, nPSTCol );
				}
			}
			//	Not an ERR model text or no PST data, proceed with searching for a NCI#
			strLine = FocusedTextBox.SelectedText;
			if( strLine != "" )
			{
				int nPrefixEnd = strLine.LastIndexOf( ':' );
				int nAfterEnd = strLine.LastIndexOf( ']' );
				// If the last ':' comes after the last ']', the ':' before it is used so the
				// number ends at ']'.
				if( nPrefixEnd > nAfterEnd )
				{
					// Found PST prefix in NCI suffix (go back one if so)
					nPrefixEnd = strLine.LastIndexOf( ':', nPrefixEnd - 1 );
				}
				if( nAfterEnd - nPrefixEnd > 3 )
				{
					string strNCI = strLine.Substring( nPrefixEnd + 1, nAfterEnd - 1 - nPrefixEnd );
					if( strNCI != "" )
					{
						try
						{
							int nNCI = Convert.ToInt32( strNCI );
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

		public override void AddOutput(DebugInterface.VariableQueryRef query)
		{
			//	special handling for NCPrint write statements (NCPrint is multi-line, but with other modelText interspersed, so
			//		we can't use the multi-line write statement, and instead have one write per ncline being printed)
			//		Use the default [PST:1,1] in that case.
			if (query.s2 != "" && query.s1 == "")
			{
				// A write statement with an empty position gets [PST:1,1] so double-click still
				// finds a position.
				query.s1 = "[PST:1,1]";
			}
			FocusedTextBox.AppendText( query.s1 + query.s2 + query.s );
			FocusedTextBox.ScrollToCaret();
		}
	}
}
