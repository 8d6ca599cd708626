/*
 * Holds one field per key of an on-screen keyboard layout and binds them all by position when
 * FairyGUI constructs the component from XML. Each field is typed as one of four key components
 * (Normal, Ban, Lock or Space), and the cast at its index must match the type the package places
 * there. The class only binds children and declares no controllers, transitions or behaviour, so
 * any code that reads or changes a key goes through these public fields.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
    public class UI_C_Keyboard : GComponent
    {
        /// <summary>
        /// Sixty-three of the seventy-four key fields use the Normal key component. They start
        /// here, with F1 through F8 at children 0 to 7.
        /// </summary>
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_F1;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_F2;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_F3;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_F4;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_F5;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_F6;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_F7;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_F8;
        /// <summary>
        /// The Ban-typed F9 and F10 sit between F8 and F11, at children 8 and 9. There are three
        /// Ban fields in all, and ESC is the third.
        /// </summary>
        public UI_C_Config_Shortcut_Keyboard_Key_Ban m_KeyCode_F9_Ban;
        public UI_C_Config_Shortcut_Keyboard_Key_Ban m_KeyCode_F10_Ban;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_F11;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_F12;
        /// <summary>
        /// ESC is bound at child 12, after the function keys, and is the last Ban field.
        /// </summary>
        public UI_C_Config_Shortcut_Keyboard_Key_Ban m_KeyCode_ESC_Ban;
        /// <summary>
        /// BackQuote, the ten Alpha digits, Minus and Equals occupy children 13 to 25, all as
        /// Normal keys.
        /// </summary>
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_BackQuote;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_Alpha1;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_Alpha2;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_Alpha3;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_Alpha4;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_Alpha5;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_Alpha6;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_Alpha7;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_Alpha8;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_Alpha9;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_Alpha0;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_Minus;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_Equals;
        /// <summary>
        /// Backspace is the first of seven Lock fields. The others are Backslash, Capslock, Return,
        /// LeftShift, Tab and RightShift.
        /// </summary>
        public UI_C_Config_Shortcut_Keyboard_Key_Lock m_KeyCode_Backspace;
        /// <summary>
        /// The Q to P keys and the two paren keys fill children 27 to 38.
        /// </summary>
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_Q;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_W;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_E;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_R;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_T;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_Y;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_U;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_I;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_O;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_P;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_LeftParen;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_RightParen;
        /// <summary>
        /// Backslash sits at child 39, between the paren keys and A.
        /// </summary>
        public UI_C_Config_Shortcut_Keyboard_Key_Lock m_KeyCode_Backslash;
        /// <summary>
        /// A through L, Semicolon and Quote run from child 40 to 50.
        /// </summary>
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_A;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_S;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_D;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_F;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_G;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_H;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_J;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_K;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_L;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_Semicolon;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_Quote;
        /// <summary>
        /// Capslock, Return, LeftShift, Tab and RightShift form a consecutive block of Lock fields
        /// at children 51 to 55, in that order.
        /// </summary>
        public UI_C_Config_Shortcut_Keyboard_Key_Lock m_KeyCode_Capslock;
        public UI_C_Config_Shortcut_Keyboard_Key_Lock m_KeyCode_Return;
        public UI_C_Config_Shortcut_Keyboard_Key_Lock m_KeyCode_LeftShift;
        public UI_C_Config_Shortcut_Keyboard_Key_Lock m_KeyCode_Tab;
        public UI_C_Config_Shortcut_Keyboard_Key_Lock m_KeyCode_RightShift;
        /// <summary>
        /// Z through M, Comma, Period and Slash take children 56 to 65 as Normal keys.
        /// </summary>
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_Z;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_X;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_C;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_V;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_B;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_N;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_M;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_Comma;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_Period;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_Slash;
        /// <summary>
        /// LeftControl, LeftWindows and LeftAlt come before Space, and RightAlt, RightWindows, Fn
        /// and RightControl come after it. All seven use the Normal type.
        /// </summary>
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_LeftControl;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_LeftWindows;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_LeftAlt;
        /// <summary>
        /// Space is the only field with the Space key type, at child 69 between LeftAlt and
        /// RightAlt.
        /// </summary>
        public UI_C_Config_Shortcut_Keyboard_Key_Space m_KeyCode_Space;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_RightAlt;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_RightWindows;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_Fn;
        public UI_C_Config_Shortcut_Keyboard_Key_Normal m_KeyCode_RightControl;

        /// <summary>
        /// URL holds the package resource address for this component, while CreateInstance uses the
        /// package and component names instead.
        /// </summary>
        public const string URL = "ui://jsuuai76ppqbb2p5";

        public static UI_C_Keyboard CreateInstance()
        {
            // Creates the component from the PelreroUI package. If the result is of another type,
            // the cast throws.
            return (UI_C_Keyboard)UIPackage.CreateObject("PelreroUI", "C_Keyboard");
        }

        public override void ConstructFromXML(XML xml)
        {
            // The base call loads the children first, so GetChildAt can only be used after it.
            base.ConstructFromXML(xml);

            // Every index from 0 to 73 is used exactly once, in declaration order. Adding,
            // removing or reordering a key in the package shifts all later indices, both here and
            // in the field list. A mismatch makes the cast throw an InvalidCastException.
            m_KeyCode_F1 = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(0);
            m_KeyCode_F2 = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(1);
            m_KeyCode_F3 = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(2);
            m_KeyCode_F4 = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(3);
            m_KeyCode_F5 = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(4);
            m_KeyCode_F6 = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(5);
            m_KeyCode_F7 = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(6);
            m_KeyCode_F8 = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(7);
            // The type in each cast must match the declared field, so a Ban child cast to the
            // Normal type would fail even at the right index.
            m_KeyCode_F9_Ban = (UI_C_Config_Shortcut_Keyboard_Key_Ban)GetChildAt(8);
            m_KeyCode_F10_Ban = (UI_C_Config_Shortcut_Keyboard_Key_Ban)GetChildAt(9);
            m_KeyCode_F11 = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(10);
            m_KeyCode_F12 = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(11);
            m_KeyCode_ESC_Ban = (UI_C_Config_Shortcut_Keyboard_Key_Ban)GetChildAt(12);
            m_KeyCode_BackQuote = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(13);
            m_KeyCode_Alpha1 = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(14);
            m_KeyCode_Alpha2 = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(15);
            m_KeyCode_Alpha3 = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(16);
            m_KeyCode_Alpha4 = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(17);
            m_KeyCode_Alpha5 = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(18);
            m_KeyCode_Alpha6 = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(19);
            m_KeyCode_Alpha7 = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(20);
            m_KeyCode_Alpha8 = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(21);
            m_KeyCode_Alpha9 = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(22);
            m_KeyCode_Alpha0 = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(23);
            m_KeyCode_Minus = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(24);
            m_KeyCode_Equals = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(25);
            // Backspace at 26 breaks the run of Normal keys, so Q starts at 27.
            m_KeyCode_Backspace = (UI_C_Config_Shortcut_Keyboard_Key_Lock)GetChildAt(26);
            m_KeyCode_Q = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(27);
            m_KeyCode_W = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(28);
            m_KeyCode_E = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(29);
            m_KeyCode_R = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(30);
            m_KeyCode_T = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(31);
            m_KeyCode_Y = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(32);
            m_KeyCode_U = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(33);
            m_KeyCode_I = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(34);
            m_KeyCode_O = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(35);
            m_KeyCode_P = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(36);
            m_KeyCode_LeftParen = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(37);
            m_KeyCode_RightParen = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(38);
            m_KeyCode_Backslash = (UI_C_Config_Shortcut_Keyboard_Key_Lock)GetChildAt(39);
            // A starts at 40, right after the Backslash Lock key, so its offset depends on that
            // key staying in place.
            m_KeyCode_A = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(40);
            m_KeyCode_S = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(41);
            m_KeyCode_D = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(42);
            m_KeyCode_F = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(43);
            m_KeyCode_G = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(44);
            m_KeyCode_H = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(45);
            m_KeyCode_J = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(46);
            m_KeyCode_K = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(47);
            m_KeyCode_L = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(48);
            m_KeyCode_Semicolon = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(49);
            m_KeyCode_Quote = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(50);
            // The five Lock keys bound here are consecutive, so inserting a key before them moves
            // all five.
            m_KeyCode_Capslock = (UI_C_Config_Shortcut_Keyboard_Key_Lock)GetChildAt(51);
            m_KeyCode_Return = (UI_C_Config_Shortcut_Keyboard_Key_Lock)GetChildAt(52);
            m_KeyCode_LeftShift = (UI_C_Config_Shortcut_Keyboard_Key_Lock)GetChildAt(53);
            m_KeyCode_Tab = (UI_C_Config_Shortcut_Keyboard_Key_Lock)GetChildAt(54);
            m_KeyCode_RightShift = (UI_C_Config_Shortcut_Keyboard_Key_Lock)GetChildAt(55);
            m_KeyCode_Z = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(56);
            m_KeyCode_X = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(57);
            m_KeyCode_C = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(58);
            m_KeyCode_V = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(59);
            m_KeyCode_B = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(60);
            m_KeyCode_N = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(61);
            m_KeyCode_M = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(62);
            m_KeyCode_Comma = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(63);
            m_KeyCode_Period = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(64);
            m_KeyCode_Slash = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(65);
            m_KeyCode_LeftControl = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(66);
            m_KeyCode_LeftWindows = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(67);
            m_KeyCode_LeftAlt = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(68);
            m_KeyCode_Space = (UI_C_Config_Shortcut_Keyboard_Key_Space)GetChildAt(69);
            m_KeyCode_RightAlt = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(70);
            m_KeyCode_RightWindows = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(71);
            m_KeyCode_Fn = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(72);
            // RightControl at 73 is the last child bound. Any children the package adds beyond it
            // stay unbound.
            m_KeyCode_RightControl = (UI_C_Config_Shortcut_Keyboard_Key_Normal)GetChildAt(73);
        }
    }
}
