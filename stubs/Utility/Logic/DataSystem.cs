// Replacement of the in-house Utility framework (not available), written from this game's callers: pooled data objects and
// named values.
using Utility.PoolSystem;

namespace Utility.DataSystem
{
    // A pooled object holding data (spawned with SimplePools, told of its spawn and despawn).
    public abstract class DataItem : PoolItem
    {
    }

    // A named value that goes back to its initial value when reset.
    public class DataCapsule<T> : IReset
    {
        private readonly T m_initialValue;

        public string Name { get; }

        public T Value { get; set; }

        public DataCapsule(string name, T initialValue)
        {
            Name = name;
            m_initialValue = initialValue;
            Value = initialValue;
        }

        public void Reset() => Value = m_initialValue;
    }
}
