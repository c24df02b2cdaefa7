using System;
using System.Collections.Generic;

namespace QUALARA.FennoTix
{
    /// <summary>
    /// A configuration file as SsiClient.GetFile hands it out and PutFile stores it: its header
    /// values and a tree of nodes under Root. The text form is "[section]" lines, each followed by
    /// its "name = value" lines.
    /// </summary>
    public class CfgFile : IDisposable
    {
        private bool m_Disposed;
        private string m_Name;
        private CfgNode m_Root = new CfgNode(null, null);
        private long m_DataVersion, m_License, m_MinReadGroup, m_MinWriteGroup, m_Version;

        public CfgFile(string name)
        {
            m_Name = name;
        }

        internal string Name
        {
            get { return m_Name; }
        }

        public long DataVersion
        {
            get { CheckDisposed(); return m_DataVersion; }
            set { CheckDisposed(); m_DataVersion = value; }
        }

        public long License
        {
            get { CheckDisposed(); return m_License; }
            set { CheckDisposed(); m_License = value; }
        }

        public long MinReadGroup
        {
            get { CheckDisposed(); return m_MinReadGroup; }
            set { CheckDisposed(); m_MinReadGroup = value; }
        }

        public long MinWriteGroup
        {
            get { CheckDisposed(); return m_MinWriteGroup; }
            set { CheckDisposed(); m_MinWriteGroup = value; }
        }

        public long Version
        {
            get { CheckDisposed(); return m_Version; }
            set { CheckDisposed(); m_Version = value; }
        }

        public CfgNode Root
        {
            get { CheckDisposed(); return m_Root; }
        }

        /// <summary>Builds the tree from the text form; a line of neither form is a ParsingException.</summary>
        internal void Parse(IList<string> lines)
        {
            CfgNode section = m_Root;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                int eq = line.IndexOf('=');
                if (line.Length == 0)
                    continue;
                if (line[0] == '[' && line[line.Length - 1] == ']')
                    m_Root.m_Children.Add(section = new CfgNode(line.Substring(1, line.Length - 2).Trim(), null));
                else if (eq > 0)
                    section.m_Children.Add(new CfgNode(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim()));
                else
                    throw new ParsingException(m_Name, i + 1, lines[i]);
            }
        }

        /// <summary>The text form of the tree.</summary>
        internal List<string> Lines()
        {
            List<string> lines = new List<string>();
            foreach (CfgNode node in m_Root.m_Children)
            {
                if (node.m_Value != null)
                {
                    lines.Add(node.m_Name + " = " + node.m_Value);
                    continue;
                }
                lines.Add("[" + node.m_Name + "]");
                foreach (CfgNode value in node.m_Children)
                    lines.Add(value.m_Name + " = " + value.m_Value);
            }
            return lines;
        }

        private void CheckDisposed()
        {
            if (m_Disposed)
                throw new ObjectDisposedException(ToString());
        }

        public void Dispose()
        {
            if (!m_Disposed)
            {
                m_Root.Dispose();
                m_Disposed = true;
            }
        }
    }

    /// <summary>One node of a CfgFile: a section (name and children) or a value (name and value).</summary>
    public class CfgNode : IDisposable
    {
        internal string m_Name;
        internal string m_Value;
        internal List<CfgNode> m_Children = new List<CfgNode>();

        internal CfgNode(string name, string value)
        {
            m_Name = name;
            m_Value = value;
        }

        public void Dispose()
        {
            foreach (CfgNode child in m_Children)
                child.Dispose();
            m_Children.Clear();
        }
    }

    /// <summary>Thrown when a configuration file's text can't be parsed.</summary>
    public class ParsingException : DorterenException
    {
        public ParsingException(string fileName, int line, string text)
            : base((long)SgfErrorCode.ParseError, fileName + " line " + line + ": cannot parse \"" + text + "\"") { }
    }
}
