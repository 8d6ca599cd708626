/*
 * Describes which directions a cell can be entered from and left toward, as two DirectionCode
 * values combined bitwise, with helpers that rotate both codes together.
 */
using System;
using System.Linq;

static public class PassabilityUtility
{
    /// <summary>
    /// Both codes are rotated by the same amount; the Rotation4 overload converts through its
    /// DirCode.
    /// </summary>
    public static Passability Rotate(Passability p,int rotate)
    {
        return new Passability
        {
            Enter=Pelrero.DirectionCodeUtility.Rotate(p.Enter, rotate),
            Exit=Pelrero.DirectionCodeUtility.Rotate(p.Exit, rotate)
        };
    }
    public static Passability Rotate(Passability p, Utility.Rotation4 rotate)
    {
        return Rotate(p, rotate.DirCode);
    }
    /// <summary> 可通过性 </summary>
    [Serializable]
    public struct Passability
    {
        /// <summary>
        /// None is the default struct, with both codes at their zero value.
        /// </summary>
        public static Passability None { get; }
        public static Passability All { get; } = new Passability
        {
            Enter = Pelrero.DirectionCode.All,
            Exit = Pelrero.DirectionCode.All
        };

        /// <summary> 可从何处进入 </summary>
        public Pelrero.DirectionCode Enter;

        /// <summary> 可从何处离开 </summary>
        public Pelrero.DirectionCode Exit;

        public void Add(Passability p)
        {
            // Add merges flags by OR and Remove clears them by AND-NOT, changing this struct in
            // place, so calling them on a copy leaves the original unchanged.
            this.Enter |= p.Enter;
            this.Exit |= p.Exit;
        }
        public void Remove(Passability p)
        {
            this.Enter &= ~p.Enter;
            this.Exit &= ~p.Exit;
        }

        public override bool Equals(object obj)
        {
            if (obj is Passability&&
                ((Passability)obj).Enter==Enter&&
                ((Passability)obj).Exit == Exit)
                return true;
            return false;
        }
        public override int GetHashCode()
        {
            // Only Enter and Exit feed the hash, so values equal under Equals and == get equal
            // hashes.
            var hashCode = 1981787226;
            hashCode = hashCode * -1521134295 + Enter.GetHashCode();
            hashCode = hashCode * -1521134295 + Exit.GetHashCode();
            return hashCode;
        }

        public static bool operator ==(Passability l,Passability r)
        {
            return l.Enter == r.Enter && l.Exit == r.Exit;
        }
        public static bool operator !=(Passability l, Passability r)
        {
            return !(l== r);
        }
    }
}
