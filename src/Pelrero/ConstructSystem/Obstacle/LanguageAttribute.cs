// The display text of a Battle event field (missing from the sources), written from this game's callers.
using System;

namespace Pelrero.ConstructSystem.Obstacle
{
    /// <summary>
    /// Only fields may carry this attribute. Text is set once in the constructor and has no setter.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class LanguageAttribute : Attribute
    {
        public string Text { get; }

        public LanguageAttribute(string text)
        {
            Text = text;
        }
    }
}
