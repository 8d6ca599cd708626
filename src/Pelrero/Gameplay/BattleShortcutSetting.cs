/*
 * Holds the rebindable battle key bindings as KeyCode fields and turns keys into short display
 * labels. Only fields marked JsonProperty go into JSON, because the class opts in to member
 * serialization. GetAllSettings reads every binding into a dictionary keyed by strings.
 * SetDictionary writes a binding back by reflection using that same string, so every key must
 * equal a public field name exactly. ToStr is static and independent of any instance.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace Pelrero.Gameplay
{
	/// <summary>
	/// Opt-in serialization means the string constants below never reach JSON; only the KeyCode
	/// fields tagged JsonProperty are read or written.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	[Serializable]
	public class BattleShortcutSetting
	{
		[JsonProperty]
		public KeyCode rotateConstruct;

		[JsonProperty]
		public KeyCode removeAllSpawners;

		[JsonProperty]
		public KeyCode ascentFloor;

		[JsonProperty]
		public KeyCode descentFloor;

		[JsonProperty]
		public KeyCode speed1;

		[JsonProperty]
		public KeyCode speed2;

		[JsonProperty]
		public KeyCode speed3;

		[JsonProperty]
		public KeyCode displayAllGears;

		[JsonProperty]
		public KeyCode startNextWave;

		[JsonProperty]
		public KeyCode rotateCamera_Clockwise;

		[JsonProperty]
		public KeyCode rotateCamera_CounterClockwise;

		[JsonProperty]
		public KeyCode rotateCamera_AngleUp;

		[JsonProperty]
		public KeyCode rotateCamera_AngleDown;

		[JsonProperty]
		public KeyCode camera_Up;

		[JsonProperty]
		public KeyCode camera_Down;

		[JsonProperty]
		public KeyCode camera_Left;

		[JsonProperty]
		public KeyCode camera_Right;

		[JsonProperty]
		public KeyCode enemy;

		[JsonProperty]
		public KeyCode recipe;

		[JsonProperty]
		public KeyCode overview;

		[JsonProperty]
		public KeyCode gear;

		[JsonProperty]
		public KeyCode construct;

		[JsonProperty]
		public KeyCode card;

		[JsonProperty]
		public KeyCode rank;

		[JsonProperty]
		public KeyCode shop;

		/// <summary>
		/// Each constant equals the name of the field it refers to, so it can be passed to
		/// SetDictionary or used to look up GetAllSettings results; renaming a field without its
		/// constant breaks that lookup.
		/// </summary>
		public const string RotateConstruct = "rotateConstruct";

		public const string RemoveAllSpawners = "removeAllSpawners";

		public const string AscentFloor = "ascentFloor";

		public const string DescentFloor = "descentFloor";

		public const string Speed1 = "speed1";

		public const string Speed2 = "speed2";

		public const string Speed3 = "speed3";

		public const string DisplayAllGears = "displayAllGears";

		public const string StartNextWave = "startNextWave";

		public const string RotateCamera_Clockwise = "rotateCamera_Clockwise";

		public const string RotateCamera_CounterClockwise = "rotateCamera_CounterClockwise";

		public const string RotateCamera_AngleUp = "rotateCamera_AngleUp";

		public const string RotateCamera_AngleDown = "rotateCamera_AngleDown";

		public const string Enemy = "enemy";

		public const string Recipe = "recipe";

		public const string Overview = "overview";

		public const string Gear = "gear";

		public const string Construct = "construct";

		public const string Card = "card";

		public const string Rank = "rank";

		public const string Shop = "shop";

		public const string Camera_Up = "camera_Up";

		public const string Camera_Down = "camera_Down";

		public const string Camera_Left = "camera_Left";

		public const string Camera_Right = "camera_Right";

		/// <summary>
		/// Builds a fresh dictionary on each call. KeyCode is a value type, so editing the returned
		/// entries never changes these fields; changes must go back through SetDictionary.
		/// </summary>
		public Dictionary<string, KeyCode> GetAllSettings()
		{
			Dictionary<string, KeyCode> obj = new Dictionary<string, KeyCode>();
			// Every key appears once; Dictionary.Add throws ArgumentException on a duplicate, so a
			// repeated key here would fail the whole call. Camera bindings are inserted first.
			obj.Add("rotateCamera_Clockwise", rotateCamera_Clockwise);
			obj.Add("rotateCamera_CounterClockwise", rotateCamera_CounterClockwise);
			obj.Add("rotateCamera_AngleUp", rotateCamera_AngleUp);
			obj.Add("rotateCamera_AngleDown", rotateCamera_AngleDown);
			obj.Add("camera_Up", camera_Up);
			obj.Add("camera_Down", camera_Down);
			obj.Add("camera_Left", camera_Left);
			obj.Add("camera_Right", camera_Right);
			obj.Add("rotateConstruct", rotateConstruct);
			obj.Add("removeAllSpawners", removeAllSpawners);
			obj.Add("ascentFloor", ascentFloor);
			obj.Add("descentFloor", descentFloor);
			obj.Add("speed1", speed1);
			obj.Add("speed2", speed2);
			obj.Add("speed3", speed3);
			obj.Add("displayAllGears", displayAllGears);
			obj.Add("startNextWave", startNextWave);
			obj.Add("enemy", enemy);
			obj.Add("recipe", recipe);
			obj.Add("overview", overview);
			obj.Add("gear", gear);
			obj.Add("construct", construct);
			obj.Add("card", card);
			obj.Add("rank", rank);
			obj.Add("shop", shop);
			return obj;
		}

		/// <summary>
		/// The key is matched against public instance field names, case-sensitively. An unknown key
		/// makes Type.GetField return null, and calling SetValue on that null throws.
		/// </summary>
		public void SetDictionary(string key, KeyCode keycode)
		{
			// Because the value is set by reflection, any public field of this class can be
			// written by name, not only the ones listed in GetAllSettings.
			GetType().GetField(key).SetValue(this, keycode);
		}

		/// <summary>
		/// Maps a KeyCode to the label shown for a binding, falling back to the enum name for any
		/// key without its own case.
		/// </summary>
		public static string ToStr(KeyCode keyCode)
		{
			// Default label, kept for keys with no case below. For example, KeyCode.F5 returns
			// "F5" and KeyCode.Space returns "Space".
			string empty = keyCode.ToString();
			switch (keyCode)
			{
			// Keypad operator keys get a "Keypad " prefix before the symbol. For example,
			// KeypadPlus shows "Keypad +" rather than "KeypadPlus".
			case KeyCode.KeypadPeriod:
				empty = "Keypad .";
				break;
			case KeyCode.KeypadDivide:
				empty = "Keypad /";
				break;
			case KeyCode.KeypadMultiply:
				empty = "Keypad *";
				break;
			case KeyCode.KeypadMinus:
				empty = "Keypad -";
				break;
			case KeyCode.KeypadPlus:
				empty = "Keypad +";
				break;
			case KeyCode.KeypadEquals:
				empty = "Keypad =";
				break;
			// Arrow keys are shown as arrow glyphs instead of words.
			case KeyCode.UpArrow:
				empty = "↑";
				break;
			case KeyCode.DownArrow:
				empty = "↓";
				break;
			case KeyCode.RightArrow:
				empty = "→";
				break;
			case KeyCode.LeftArrow:
				empty = "←";
				break;
			// An unbound key shows a single space rather than the word "None", so the label
			// renders blank but is not an empty string.
			case KeyCode.None:
				empty = " ";
				break;
			// Punctuation keys show the character they type.
			case KeyCode.Exclaim:
				empty = "!";
				break;
			case KeyCode.DoubleQuote:
				empty = "\"";
				break;
			case KeyCode.Dollar:
				empty = "$";
				break;
			case KeyCode.Percent:
				empty = "%";
				break;
			case KeyCode.Quote:
				empty = "'";
				break;
			case KeyCode.LeftParen:
				empty = "(";
				break;
			case KeyCode.RightParen:
				empty = ")";
				break;
			case KeyCode.Plus:
				empty = "+";
				break;
			case KeyCode.Comma:
				empty = ",";
				break;
			case KeyCode.Minus:
				empty = "-";
				break;
			case KeyCode.Period:
				empty = ".";
				break;
			case KeyCode.Slash:
				empty = "/";
				break;


            case KeyCode.Colon:
				empty = ":";
				break;
			case KeyCode.Semicolon:
				empty = ";";
				break;
			case KeyCode.Less:
				empty = "<";
				break;
			case KeyCode.Equals:
				empty = "=";
				break;
			case KeyCode.Greater:
				empty = ">";
				break;
			case KeyCode.Question:
				empty = "?";
				break;
			case KeyCode.At:
				empty = "@";
				break;
			case KeyCode.LeftBracket:
				empty = "[";
				break;
			case KeyCode.Backslash:
				empty = "\\";
				break;
			case KeyCode.RightBracket:
				empty = "]";
				break;
			case KeyCode.Caret:
				empty = "^";
				break;
			case KeyCode.Underscore:
				empty = "_";
				break;
			case KeyCode.BackQuote:
				empty = "`";
				break;
			// Top-row digit keys drop the "Alpha" prefix. For example, KeyCode.Alpha1 returns "1".
			case KeyCode.Alpha1:
				empty = "1";
				break;
			case KeyCode.Alpha2:
				empty = "2";
				break;
			case KeyCode.Alpha3:
				empty = "3";
				break;
			case KeyCode.Alpha4:
				empty = "4";
				break;
			case KeyCode.Alpha5:
				empty = "5";
				break;
			case KeyCode.Alpha6:
				empty = "6";
				break;
			case KeyCode.Alpha7:
				empty = "7";
				break;
			case KeyCode.Alpha8:
				empty = "8";
				break;
			case KeyCode.Alpha9:
				empty = "9";
				break;
			case KeyCode.Alpha0:
				empty = "0";
				break;
			case KeyCode.LeftCurlyBracket:
				empty = "{";
				break;
			case KeyCode.Pipe:
				empty = "|";
				break;
			case KeyCode.RightCurlyBracket:
				empty = "}";
				break;
			case KeyCode.Tilde:
				empty = "~";
				break;
			// Modifier keys are shortened to a side letter plus a short name. For example,
			// RightControl returns "RCtrl" and LeftShift returns "LShift".
			case KeyCode.RightShift:
				empty = "RShift";
				break;
			case KeyCode.LeftShift:
				empty = "LShift";
				break;
			case KeyCode.RightControl:
				empty = "RCtrl";
				break;
			case KeyCode.LeftControl:
				empty = "LCtrl";
				break;
			case KeyCode.RightAlt:
				empty = "RAlt";
				break;
			case KeyCode.LeftAlt:
				empty = "LAlt";
				break;
			case KeyCode.LeftCommand:
				empty = "LCommand";
				break;
			case KeyCode.LeftWindows:
				empty = "LWindows";
				break;
			case KeyCode.RightCommand:
				empty = "RCommand";
				break;
			case KeyCode.RightWindows:
				empty = "RWindows";
				break;
			}
			return empty;
		}
	}
}
