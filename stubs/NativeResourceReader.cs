// Stand-in for the outside library's NativeResourceReader: it serves the program's string table,
// a plain text file with one "id<TAB>text" a line. An id that the table lacks gives "".
using System.Collections.Generic;
using System.IO;

namespace VelsaTo.QualityControl.UpdateManager
{
	public class NativeResourceReader
	{
		private readonly Dictionary<int, string> _Strings = new Dictionary<int, string>();

		public NativeResourceReader(string stringTablePath)
		{
			foreach (string line in File.ReadAllLines(stringTablePath))
			{
				string[] fields = line.Split(new char[] { '\t' }, 2);
				int id;
				if (fields.Length == 2 && int.TryParse(fields[0], out id))
				{
					_Strings[id] = fields[1];
				}
			}
		}

		public string GetString(int id)
		{
			string text;
			return _Strings.TryGetValue(id, out text) ? text : "";
		}
	}
}
