// Stand-in for the post processor, the host that the client debugs. It is not a post processor:
// it replays a recorded run, a text file with one step of the post a line, fields split by '|',
// '#' starting a comment line:
//   NC|stream|post block|PST line|PST column|NCI record (0-based)|NC output|stack trace|current line
//   NCX|the same fields as NC: a piece of an NC line still being built
//   ERR|message|[PST:line,col] or empty|write text
//   VAR|name|value
using System;
using System.Collections.Generic;
using System.IO;

namespace DebugInterface
{
	public class ServerInterface
	{
		private const string CurrentOutputVariableName = "$current_output";

		private readonly string[] _Steps;

		private int _NextStep;

		private readonly Dictionary<string, VariableQueryRef> _Variables = new Dictionary<string, VariableQueryRef>();

		public ServerInterface(string recordedRunPath)
		{
			_Steps = File.ReadAllLines(recordedRunPath);
		}

		public void Restart()
		{
			_NextStep = 0;
			_Variables.Clear();
		}

		/// <summary>
		/// Applies the VAR lines up to the next NC, NCX or ERR line, fills query from that line and
		/// returns its kind; null at the end of the run.
		/// </summary>
		public string Step(ref VariableQueryRef query)
		{
			while (_NextStep < _Steps.Length)
			{
				string[] fields = _Steps[_NextStep++].Split('|');
				switch (fields[0])
				{
					case "VAR":
						_Variables[fields[1]] = new VariableQueryRef(fields[2]);
						break;
					case "NC":
					case "NCX":
						query = new VariableQueryRef(fields[1]);
						query.s1 = fields[2];
						query.s2 = fields[3];
						query.s3 = fields[4];
						query.s4 = fields[5];
						query.s5 = fields[0] == "NCX" ? fields[6] + "\r\n" : fields[6];
						query.s6 = fields[7];
						query.iCurrentLine = int.Parse(fields[8]);
						VariableQueryRef output = new VariableQueryRef(fields[6]);
						output.s6 = fields[7];
						_Variables[CurrentOutputVariableName] = output;
						return fields[0];
					case "ERR":
						query = new VariableQueryRef(fields[1] + Environment.NewLine);
						query.s1 = fields[2];
						query.s2 = fields[3];
						return fields[0];
				}
			}
			return null;
		}

		public string GetCurrentOutputVariableName()
		{
			return CurrentOutputVariableName;
		}

		/// <summary>
		/// query.s names the variable on the way in and holds its value on the way out; where no
		/// step has set it, query.s is left empty and the result is false.
		/// </summary>
		public bool GetVariable(ref VariableQueryRef query)
		{
			VariableQueryRef value;
			if (!_Variables.TryGetValue(query.s, out value))
			{
				query.s = "";
				return false;
			}
			query.s = value.s;
			query.s6 = value.s6;
			return true;
		}
	}
}
