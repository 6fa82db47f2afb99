// Stand-in for the outside library's WinFormsExtensions. Mono's RichTextBox makes no error beep,
// so there is nothing to turn off.
using System.Windows.Forms;

namespace VelsaTo.QualityControl.UpdateManager
{
	public static class WinFormsExtensions
	{
		public static void SetBeeps(Control control, bool enableBeep)
		{
		}
	}
}
