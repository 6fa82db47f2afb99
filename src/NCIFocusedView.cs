/*
 * Builds the NCI text view on the base view, with Add Watch hidden and a status line that shows
 * only the caret's one-based line number. Its window position, size and visibility are kept in
 * application settings.
 */
using System.Drawing;
using System.Windows.Forms;
using VelsaTo.QualityControl.UpdateManager;
using DebugInterface;
using MPDebugClient.Properties;

namespace MPDebugClient
{
	public class NCIFocusedView : FocusedView
	{
		private int m_nlastPos = -1;

		public NCIFocusedView(NativeResourceReader resourceReader, ServerInterface serverInterface)
			: base(resourceReader, serverInterface)
		{
			SetContextMenu(isNci: true);
			Location = Settings.Default.NCIWindowLocation;
			Size = Settings.Default.NCIWindowClientSize;
		}

		/// <summary>
		/// A user close only hides the window and cancels. Any other close saves visibility,
		/// location and size, using RestoreBounds when not in the normal state, then clears the
		/// parent's m_NCIFormView.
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
			Settings.Default.nciViewIsVisible = Visible;
			Settings.Default.NCIWindowLocation = Location;
			if (WindowState == FormWindowState.Normal)
			{
				Settings.Default.NCIWindowClientSize = Size;
			}
			else
			{
				Settings.Default.NCIWindowClientSize = RestoreBounds.Size;
			}
			Settings.Default.Save();
			((MPDebugClientForm)MdiParent).m_NCIFormView = null;
		}

		public override void UpdateCursorLocations()
		{
			if (FocusedTextBox.Text.Length > 0)
			{
				// Shows the caret's one-based line, e.g. "12" for line index 11; an empty box
				// leaves the previous text.
				statusText.Text = (FocusedTextBox.GetLineFromCharIndex(FocusedTextBox.SelectionStart) + 1).ToString();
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
		/// Recomputes the status only when the caret index changed since the last call; m_nlastPos
		/// starts at -1, so the first call always updates.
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
