/*
 * Localization keys whose string value equals the constant's own name through nameof, so renaming
 * a constant also changes the key that LocalizationHelper looks up.
 */
namespace Pelrero
{
    public class MiscKeys
    {
        /// <summary>
        /// These prefixes follow the Turret.AttackRangeTypes and Turret.AttackFloorTypes values
        /// that LocalizationHelper maps one-to-one onto these keys.
        /// </summary>
        public const string AttackRangeTypes_Circle = nameof(AttackRangeTypes_Circle);
        public const string AttackRangeTypes_SemiCircle = nameof(AttackRangeTypes_SemiCircle);
        public const string AttackRangeTypes_Ray = nameof(AttackRangeTypes_Ray);
        public const string AttackRangeTypes_Cross = nameof(AttackRangeTypes_Cross);
        public const string AttackRangeTypes_SolidRect = nameof(AttackRangeTypes_SolidRect);
        public const string AttackRangeTypes_Rect = nameof(AttackRangeTypes_Rect);

        public const string AttackFloorTypes_None = nameof(AttackFloorTypes_None);
        public const string AttackFloorTypes_Below = nameof(AttackFloorTypes_Below);
        public const string AttackFloorTypes_Current = nameof(AttackFloorTypes_Current);
        public const string AttackFloorTypes_Above = nameof(AttackFloorTypes_Above);
        public const string AttackFloorTypes_ExceptCurrent = nameof(AttackFloorTypes_ExceptCurrent);
        public const string AttackFloorTypes_BelowAndCurrent = nameof(AttackFloorTypes_BelowAndCurrent);
        public const string AttackFloorTypes_CurrentAndAbove = nameof(AttackFloorTypes_CurrentAndAbove);
        public const string AttackFloorTypes_All = nameof(AttackFloorTypes_All);
    }
}
