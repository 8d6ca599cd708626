/*
 * Treats DirectionCode as a bit set: Rotate cycles the lowest four bits and keeps all higher bits,
 * and RotateToForward uses the IdentityFRBL mask to turn a horizontal selection, one step at a
 * time, into a fixed pattern, counting the steps. The remaining helpers test and set flags, map
 * eight-way codes to grid offsets, and spell a code out in Chinese characters.
 */
namespace Pelrero
{
    using UnityEngine;

    /// <summary>
    /// 本工具类假定，上方，前侧当四个方向，且保证看到的绝对方向不变
    /// 对于此方法，上方面向的是外侧方向，前侧面向的是内侧方向（相机视线方向）
    /// 方向的选择都使用了位标志枚举，需要先对枚举进行设置才能使用
    /// 只有前后左右四个方向参与旋转，2^4种的选择（包括空）
    /// 采用独热编码，即每个枚举元素只占一位（标志为1）
    /// </summary>
    public static class DirectionCodeUtility
    {
        /// <summary>
        /// 一个方位都不选
        /// </summary>
        public const DirectionCode Identity = DirectionCode.None;

        /// <summary>
        /// 只选择前面
        /// </summary>
        public const DirectionCode IdentityF = DirectionCode.Front;

        /// <summary>
        /// 选择前面和右面
        /// </summary>
        public const DirectionCode IdentityFR = DirectionCode.Front | DirectionCode.Right;

        /// <summary>
        /// 选择前面和后面
        /// </summary>
        public const DirectionCode IdentityFB = DirectionCode.Front | DirectionCode.Back;

        /// <summary>
        /// 选择前面，右面，后面
        /// </summary>
        public const DirectionCode IdentityFRB = DirectionCode.Front | DirectionCode.Right | DirectionCode.Back;

        /// <summary>
        /// 全选
        /// </summary>
        public const DirectionCode IdentityFRBL = DirectionCode.Front | DirectionCode.Right | DirectionCode.Back |
                                                  DirectionCode.Left;

        /// <summary>
        /// DirectionCodes2D repeats the first four entries of this array, without Up and Down.
        /// </summary>
        public static readonly DirectionCode[] DirectionCodes =
        {
            DirectionCode.Front, DirectionCode.Right, DirectionCode.Back, DirectionCode.Left, DirectionCode.Up,
            DirectionCode.Down
        };

        /// <summary>
        /// 只有前后左右横向四个方向
        /// </summary>
        public static readonly DirectionCode[] DirectionCodes2D =
        {
            DirectionCode.Front, DirectionCode.Right, DirectionCode.Back, DirectionCode.Left
        };

        /// <summary>
        /// Listed clockwise starting from Front; DirectionCode8ToDir maps each entry to its grid
        /// offset.
        /// </summary>
        public static readonly DirectionCode8[] DirectionCodes8 =
        {
            DirectionCode8.Front, DirectionCode8.FrontRight, DirectionCode8.Right,
            DirectionCode8.BackRight, DirectionCode8.Back, DirectionCode8.BackLeft, DirectionCode8.Left,
            DirectionCode8.FrontLeft
        };

        /// <summary>
        /// 将横向选择都旋转至前方
        /// 不对竖直方向进行操作
        /// </summary>
        /// <param name="dir">操作的方向</param>
        /// <param name="rotateNeed">旋转所需的次数</param>
        /// <returns>旋转后的方向</returns>
        public static DirectionCode RotateToForward(DirectionCode dir, out int rotateNeed)
        {
            DirectionCode newDir = dir;
            // Only the horizontal flags are counted; the count picks the target pattern, and
            // Up/Down bits ride along unchanged.
            int count = BitCount((int)(dir & IdentityFRBL));
            rotateNeed = 0;

            switch (count)
            {
                // Zero or all four horizontal flags look the same after any turn, so they come
                // back unchanged with rotateNeed 0.
                case 0:
                    return newDir;
                case 1:
                    while ((newDir & IdentityFRBL) != DirectionCode.Front)
                    {
                        newDir = Rotate(newDir, 1);
                        ++rotateNeed;
                    }

                    return newDir;
                // Two flags end as Front|Right or Front|Back, whichever the turning reaches first.
                case 2:
                    while ((newDir & IdentityFRBL) != (DirectionCode.Front | DirectionCode.Right) &&
                           (newDir & IdentityFRBL) != (DirectionCode.Front | DirectionCode.Back))
                    {
                        newDir = Rotate(newDir, 1);
                        ++rotateNeed;
                    }

                    return newDir;
                case 3:
                    while ((newDir & IdentityFRBL) != (DirectionCode.Front | DirectionCode.Right | DirectionCode.Back))
                    {
                        newDir = Rotate(newDir, 1);
                        ++rotateNeed;
                    }

                    return newDir;
                case 4:
                    return newDir;
                default:
                    throw new System.Exception("Unexpected value.");
            }
        }

        /// <summary>
        /// 旋转位
        /// </summary>
        public static DirectionCode Rotate(DirectionCode dirCode, int rotate)
        {
            int right = 0b1111;

            int o1 = (int)dirCode & right;
            int o2 = (int)dirCode & ~right;

            // Left-rotates the low nibble and ORs the other bits back. Example with rotate 1 and
            // low bits 0b1001: 0b10010 | 0b0001, masked, gives 0b0011. Rotate 0 or 4 leaves the
            // nibble unchanged.
            return (DirectionCode)(((o1 << rotate | o1 >> (4 - rotate)) & right) | o2);
        }

        public static Vector2Int DirectionCode8ToDir(DirectionCode8 dir)
        {
            switch (dir)
            {
                case DirectionCode8.Front: return new Vector2Int(0, 1);
                case DirectionCode8.FrontRight: return new Vector2Int(1, 1);
                case DirectionCode8.Right: return new Vector2Int(1, 0);
                case DirectionCode8.BackRight: return new Vector2Int(1, -1);
                case DirectionCode8.Back: return new Vector2Int(0, -1);
                case DirectionCode8.BackLeft: return new Vector2Int(-1, -1);
                case DirectionCode8.Left: return new Vector2Int(-1, 0);
                case DirectionCode8.FrontLeft: return new Vector2Int(-1, 1);
                // Any value not listed maps to (0, 0); Front is +y and Right is +x.
                default: return new Vector2Int();
            }
        }

        /// <summary>
        /// True when every flag of op is set in dir, so an empty op always counts as contained.
        /// </summary>
        public static bool ContainsAll(this DirectionCode dir, DirectionCode op)
        {
            return (dir & op) == op;
        }

        /// <summary>
        /// An empty op always gives false.
        /// </summary>
        public static bool ContainsAny(this DirectionCode dir, DirectionCode op)
        {
            return (dir & op) != 0;
        }

        /// <summary>
        /// 设置方向
        /// </summary>
        public static DirectionCode Set(DirectionCode dir, DirectionCode op, bool allow = true)
        {
            // allow true ORs the flags in; false clears them and leaves every other bit as it was.
            return allow ? (dir | op) : (dir & ~op);
        }

        /// <summary>
        /// Appends one character per set flag in the fixed order front, right, back, left, up,
        /// down, whatever the bit order; e.g. Front|Back gives 前后. This is a static helper taking
        /// the code, not an override, so call it as DirectionCodeUtility.ToString(dir).
        /// </summary>
        public static string ToString(DirectionCode dir)
        {
            if (dir == 0)
            {
                return "无";
            }

            string res = "";
            if ((dir & DirectionCode.Front) != 0)
            {
                res += "前";
            }

            if ((dir & DirectionCode.Right) != 0)
            {
                res += "右";
            }

            if ((dir & DirectionCode.Back) != 0)
            {
                res += "后";
            }

            if ((dir & DirectionCode.Left) != 0)
            {
                res += "左";
            }

            if ((dir & DirectionCode.Up) != 0)
            {
                res += "上";
            }

            if ((dir & DirectionCode.Down) != 0)
            {
                res += "下";
            }

            return res;
        }

        /// <summary>
        /// 计算1的个数
        /// </summary>
        private static int BitCount(int n)
        {
            int count = 0;

            // n & -n isolates the lowest set bit and XOR clears it, so the loop runs once per set
            // bit: 0b1011 → 0b1010 → 0b1000 → 0 counts 3.
            for (; n != 0; n ^= (n & -n))
            {
                ++count;
            }

            return count;
        }
    }
}
