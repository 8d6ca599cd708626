/*
 * Flattens the items of a list of plugin fragments, in fragment order, into one list and walks it
 * forward with a cursor.
 */
using System.Collections.Generic;
using Pelrero.FragmentSystem;

namespace Pelrero.Gameplay
{
    public class SystemPluginSequence
    {
        int m_nextIndex;
        List<SystemPluginSetting> m_settings = new List<SystemPluginSetting>();

        public SystemPluginSequence(IReadOnlyList<SystemPluginFragment> fragments)
        {
            foreach (var fragment in fragments)
            {
                foreach (var entity in fragment.Items)
                {
                    m_settings.Add(entity);
                }
            }
        }

        public bool HasNext()
        {
            return m_nextIndex < m_settings.Count;
        }

        /// <summary>
        /// Peek and Next don't check bounds; call HasNext first, since reading past the end makes
        /// the list indexer throw.
        /// </summary>
        public SystemPluginSetting Peek()
        {
            return m_settings[m_nextIndex];
        }

        public SystemPluginSetting Next()
        {
            return m_settings[m_nextIndex++];
        }
    }
}
