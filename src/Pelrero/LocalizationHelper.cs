/*
 * Turns turret attack-range and attack-floor enum values into display text by mapping each to a
 * MiscKeys constant and looking it up through GetMisc. It also maps description types to a marker
 * symbol.
 */
namespace Pelrero
{
    using static MiscKeys;
    using Pelrero.TurretSystem;

    public class LocalizationHelper
    {
        public static string GetText(Turret.AttackRangeTypes type)
        {
            string key;
            switch (type)
            {
                case Turret.AttackRangeTypes.Circle: key = AttackRangeTypes_Circle; break;
                case Turret.AttackRangeTypes.Cross: key = AttackRangeTypes_Cross; break;
                case Turret.AttackRangeTypes.Ray: key = AttackRangeTypes_Ray; break;
                case Turret.AttackRangeTypes.SemiCircle: key = AttackRangeTypes_SemiCircle; break;
                case Turret.AttackRangeTypes.SolidRect: key = AttackRangeTypes_SolidRect; break;
                case Turret.AttackRangeTypes.Rect: key = AttackRangeTypes_Rect; break;
                // Unlisted enum values still go through GetMisc, with an empty key.
                default: key = string.Empty; break;
            }

            return GetMisc(key);
        }

        public static string GetText(Turret.AttackFloorTypes type)
        {
            string key;
            switch (type)
            {
                case Turret.AttackFloorTypes.None: key = AttackFloorTypes_None; break;
                case Turret.AttackFloorTypes.Below: key = AttackFloorTypes_Below; break;
                case Turret.AttackFloorTypes.Current: key = AttackFloorTypes_Current; break;
                case Turret.AttackFloorTypes.Above: key = AttackFloorTypes_Above; break;
                case Turret.AttackFloorTypes.BelowAndCurrent: key = AttackFloorTypes_BelowAndCurrent; break;
                case Turret.AttackFloorTypes.ExceptCurrent: key = AttackFloorTypes_ExceptCurrent; break;
                case Turret.AttackFloorTypes.CurrentAndAbove: key = AttackFloorTypes_CurrentAndAbove; break;
                case Turret.AttackFloorTypes.All: key = AttackFloorTypes_All; break;
                default: key = string.Empty; break;
            }

            return GetMisc(key);
        }

        /// <summary>
        /// Every lookup uses the "Misc" table and the "Name" field; what an unknown key returns is
        /// up to LocalizationCenter.GetText.
        /// </summary>
        public static string GetMisc(string key)
        {
            return Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Misc", key, "Name");
        }

        /// <summary>
        /// 将枚举转换为代表说明类型可视化的字符串
        /// </summary>
        public static string DescriptionTypeToString(DescriptionTypes descriptionType)
        {
            switch (descriptionType)
            {
                case DescriptionTypes.Positive: return "▲";
                case DescriptionTypes.Negative: return "▼";
                case DescriptionTypes.Special: return "★";
                case DescriptionTypes.Interpretive: return "※";
                // Interpretive and any unlisted value share the same marker.
                default: return "※";
            }
        }
    }
}
