/*
 * XML-serialisable control settings: a keyboard or joystick mode, default keys and button names
 * per action, and a list of per-action overrides stored as strings. JoyStartPress is true only in
 * joystick mode on a frame where joystick button 7 goes down.
 */
namespace Calretro.Game.Inputs
{
	using System.Collections.Generic;
	using UnityEngine;

	public class PropertyControl
	{
		public enum ControlType
		{
			keyboard, joy
		}

		public ControlType Type;

		public KeyCode KeyUp = KeyCode.UpArrow;
		public KeyCode KeyDown = KeyCode.DownArrow;
		public KeyCode KeyLeft = KeyCode.LeftArrow;
		public KeyCode KeyRight = KeyCode.RightArrow;
		public KeyCode KeyFire = KeyCode.Z;
		public KeyCode KeyJump = KeyCode.X;
		public KeyCode KeyThrow = KeyCode.C;

		public string JoyFire = "joystick button 0";
		public string JoyJump = "joystick button 1";
		public string JoyThrow = "joystick button 2";

		public List<PropertyKey> keys = new List<PropertyKey>();

		public bool JoyStartPress
		{
			get { return Type == ControlType.joy && Input.GetKeyDown(KeyCode.JoystickButton7); }
		}

		public void SetKeyKeyboard(PropertyKey.KeyType type, KeyCode key)
		{
			SetKeyJoy(type, key.ToString());
		}

		public void SetKeyJoy(PropertyKey.KeyType type, string key)
		{
			// Removing first keeps one entry per action: setting jump twice leaves a single jump
			// entry.
			keys.RemoveAll(k => k.type == type);
			keys.Add(new PropertyKey { type = type, key = key });
		}
	}
}
