using System.Collections.Generic;
using System.Text;
using PerfoDataModel.Groups;

namespace PerfoDataModel
{
    /// <summary>
    /// Блок перфорации: заголовок "((DD,TT," и группы "=NN,...,". A block made without a header
    /// (the groups numbered 30 and above) has Header null.
    /// </summary>
    internal class Block
    {
        private readonly List<Group> _groups = new List<Group>();

        public BlockHeader Header { get; set; }

        public List<Group> Groups
        {
            get { return _groups; }
        }

        /// <summary>
        /// Term for one of the eight terms, Day for a header with no term, Other without a header.
        /// </summary>
        public BlockType Type
        {
            get
            {
                if (Header == null)
                    return BlockType.Other;
                return Header.Term == TermType.Unknown ? BlockType.Day : BlockType.Term;
            }
        }

        /// <summary>
        /// One "((" segment: the header up to the first "=", then one group per "=".
        /// </summary>
        public static Block Parse(string text)
        {
            var block = new Block();
            var j = text.IndexOf('=');
            block.Header = BlockHeader.Parse((j < 0 ? text : text.Substring(0, j)).Trim());
            while (j >= 0)
            {
                var k = text.IndexOf('=', j + 1);
                var groupText = (k < 0 ? text.Substring(j) : text.Substring(j, k - j)).Trim();
                block.Groups.Add(Group.Parse(groupText, block.Header));
                j = k;
            }
            return block;
        }

        /// <summary>
        /// The header line, then one line per group, every line ended.
        /// </summary>
        public string ToOriginalString()
        {
            var sb = new StringBuilder();
            if (Header != null)
                sb.AppendLine(Header.ToOriginalString());
            foreach (var g in _groups)
                sb.AppendLine(g.ToOriginalString());
            return sb.ToString();
        }

        public string ToFileFormat()
        {
            var sb = new StringBuilder();
            if (Header != null)
                sb.AppendLine(Header.ToOriginalString());
            foreach (var g in _groups)
                sb.AppendLine(g.ToFileFormat());
            return sb.ToString();
        }
    }
}
