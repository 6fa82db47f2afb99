/*
 * Builds the PST text view on the base view, with both context menu items shown and a status line
 * of one-based line:column. Its window position, size and visibility are kept in application
 * settings.
 */
using System.Drawing;
using System.Windows.Forms;
using VelsaTo.QualityControl.UpdateManager;
using DebugInterface;
using MPDebugClient.Properties;

namespace MPDebugClient
{
	public class PSTFocusedView : FocusedView
	{
		private int m_nlastPos = -1;

		public PSTFocusedView(NativeResourceReader resourceReader, ServerInterface serverInterface)
			: base(resourceReader, serverInterface)
		{
			SetContextMenu(isNci: false);
			Location = Settings.Default.PSTWindowLocation;
			Size = Settings.Default.PSTWindowClientSize;
		}

		/// <summary>
		/// Same close handling as the NCI view, using the PST settings and clearing the parent's
		/// m_PSTFormView.
		/// </summary>
		protected override void FocusedView_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				Visible = false;
				Hide();
				e.Cancel = true;
				return;
			}
			Settings.Default.pstViewIsVisible = Visible;
			Settings.Default.PSTWindowLocation = Location;
			if (WindowState == FormWindowState.Normal)
			{
				Settings.Default.PSTWindowClientSize = Size;
			}
			else
			{
				Settings.Default.PSTWindowClientSize = RestoreBounds.Size;
			}
			Settings.Default.Save();
			((MPDebugClientForm)MdiParent).m_PSTFormView = null;
		}

		public override void UpdateCursorLocations()
		{
			if (!FocusedTextBox.IsDisposed)
			{
				int line = FocusedTextBox.GetLineFromCharIndex(FocusedTextBox.SelectionStart);
				// The column counts from the line's first character, starting at 1. With the caret
				// at index 12 on a line starting at 10, the column is 3; an empty box shows "1:1".
				int column = FocusedTextBox.SelectionStart - FocusedTextBox.GetFirstCharIndexOfCurrentLine() + 1;
				statusText.Text = $"{line + 1}:{column}";
			}
		}

		public override void FocusedTextBox_MouseDown(object sender, MouseEventArgs e)
		{
			m_mouseChar = FocusedTextBox.GetCharIndexFromPosition(e.Location);
			m_mouseLine = FocusedTextBox.GetLineFromCharIndex(m_mouseChar);
			// A right click focuses the box, so FocusedTextBox_Enter registers this view before
			// the context menu acts.
			if (e.Button == MouseButtons.Right)
			{
				FocusedTextBox.Focus();
			}
		}

		/// <summary>
		/// Recomputes line and column only when the caret index changed since the last call;
		/// m_nlastPos starts at -1, so the first call always updates.
		/// </summary>
		public override void UpdatelineColumnTimer()
		{
			if (!FocusedTextBox.IsDisposed)
			{
				int selectionStart = FocusedTextBox.SelectionStart;
				if (m_nlastPos != selectionStart)
				{
					UpdateCursorLocations();
					m_nlastPos = selectionStart;
				}
			}
		}
	}
}
