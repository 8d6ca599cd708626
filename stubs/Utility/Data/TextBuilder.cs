// Replacement of the in-house Utility framework (not available), written from this game's callers.
using System.Collections.Generic;
using System.Text;

namespace Utility.TextSystem
{
    // Pooled text builder: Spawn one, append lines, Flush to take the text (lines joined by '\n') and return it to the pool.
    public class TextBuilder
    {
        private static readonly Stack<TextBuilder> s_pool = new Stack<TextBuilder>();

        private readonly StringBuilder m_builder = new StringBuilder();

        public static TextBuilder Spawn() => s_pool.Count > 0 ? s_pool.Pop() : new TextBuilder();

        public TextBuilder AppendLine(string line)
        {
            if (m_builder.Length > 0)
                m_builder.Append('\n');
            m_builder.Append(line);
            return this;
        }

        public string Flush()
        {
            var text = m_builder.ToString();
            m_builder.Clear();
            s_pool.Push(this);
            return text;
        }
    }
}
