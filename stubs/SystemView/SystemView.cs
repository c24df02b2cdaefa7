// Stand-in for the SystemView product, with only what QUALARA.DorterenToolBox calls.
// Its application memory (hosts, user, password, level, error texts) is read from a plain file
// named by the environment variable SYSTEMVIEW_FILE, else SystemView.txt beside the program:
// one [section] per host key holding UserID=, UserPW=, UserLevel= and Host=<url> <esn> lines,
// and an [Errors] section of <hex code>=<text> lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace QUALARA
{
	public class SystemView
	{
		public class ComputerNode
		{
			public string Url;
			public long Esn;
		}
	}

	/// <summary>SystemView's application memory for one host key.</summary>
	public class SystemView_Sub : IDisposable
	{
		private List<SystemView.ComputerNode> m_Hosts = new List<SystemView.ComputerNode>();
		private Dictionary<long, string> m_Errors = new Dictionary<long, string>();

		public string UserID;
		public string UserPW;
		public long UserLevel;

		public SystemView_Sub(string hostKey)
		{
			string file = Environment.GetEnvironmentVariable("SYSTEMVIEW_FILE");
			if (string.IsNullOrEmpty(file))
				file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemView.txt");

			string section = null;
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line[0] == '#')
					continue;
				if (line[0] == '[')
				{
					section = line.Trim('[', ']');
					continue;
				}
				int eq = line.IndexOf('=');
				string name = line.Substring(0, eq).Trim(), val = line.Substring(eq + 1).Trim();
				if (section == "Errors")
					m_Errors[long.Parse(name, NumberStyles.HexNumber)] = val;
				else if (string.Compare(section, hostKey, true) != 0)
					continue;
				else if (name == "UserID")
					UserID = val;
				else if (name == "UserPW")
					UserPW = val;
				else if (name == "UserLevel")
					UserLevel = long.Parse(val);
				else if (name == "Host")
				{
					string[] f = val.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					m_Hosts.Add(new SystemView.ComputerNode { Url = f[0], Esn = long.Parse(f[1]) });
				}
			}
		}

		public int HostCount
		{
			get { return m_Hosts.Count; }
		}

		public SystemView.ComputerNode get_Host(int i)
		{
			return m_Hosts[i];
		}

		/// <summary>The host with this ESN, or null.</summary>
		public SystemView.ComputerNode get_HostByEsn(long esn)
		{
			return m_Hosts.Find(h => h.Esn == esn);
		}

		public string get_ErrorMessage(long code)
		{
			string text;
			return m_Errors.TryGetValue(code, out text) ? text : "Unknown error.";
		}

		public void Dispose()
		{
			m_Hosts.Clear();
			m_Errors.Clear();
		}
	}

	/// <summary>SystemView's security levels for the signed-in user.</summary>
	public class SecurityTools
	{
		private long m_UserLevel;

		public SecurityTools(long userLevel)
		{
			m_UserLevel = userLevel;
		}
	}
}
