// Replacement of the in-house Utility framework (not available), written from this game's callers.
using System.Text;
using Utility.PoolSystem;

namespace Utility.TextSystem
{
    // Pooled text builder: Spawn one, append lines, Flush to take the text (lines joined by '\n') and return it to the pool.
    public class TextBuilder
    {
        private readonly StringBuilder m_builder = new StringBuilder();

        public static TextBuilder Spawn() => SimplePools.Spawn<TextBuilder>();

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
            SimplePools.Despawn(this);
            return text;
        }
    }
}
