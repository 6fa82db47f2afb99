using System;
using System.Windows.Forms;

namespace MPDebugClient
{
	internal static class Program
	{
		/// <summary>
		/// Starts the debugger client: MPDebugClient.exe post.pst toolpath.nci recorded-run
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MPDebugClientForm(args));
		}
	}
}
