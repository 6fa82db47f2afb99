// Stand-in for the post processor's VariableQueryRef: the fields of one query or step.
namespace DebugInterface
{
	public class VariableQueryRef
	{
		public string s;
		public string s1 = "";
		public string s2 = "";
		public string s3 = "";
		public string s4 = "";
		public string s5 = "";
		public string s6 = "";
		public int iCurrentLine;

		public VariableQueryRef(string s)
		{
			this.s = s;
		}
	}
}
