/*
 * Binds a settings canvas's named child widgets to a PropertyControl so key or joystick bindings
 * can be shown, edited and written back. The constructor finds the seven widgets and points each
 * found one back at this object. Read fills the widgets from a control and remembers that control.
 * RewriteValues copies the widget text back into the control and re-registers each binding, and
 * SaveToProperty does that and then has InputControl persist it. Read has to run first, because
 * the other two return at once while pControl is null.
 */
namespace Calretro.Game.Gui
{
	using Inputs;
	using UnityEngine;

	public class InputCanvas
	{
		private static readonly string INPUT_UP = "Input_UP";
		private static readonly string INPUT_DOWN = "Input_DOWN";
		private static readonly string INPUT_LEFT = "Input_LEFT";
		private static readonly string INPUT_RIGHT = "Input_RIGHT";
		private static readonly string INPUT_SHOOT = "Input_SHOOT";
		private static readonly string INPUT_JUMP = "Input_JUMP";
		private static readonly string INPUT_THROW = "Input_THROW";

		public GameObject canvas;

		public UIInputBase up;
		public UIInputBase down;
		public UIInputBase left;
		public UIInputBase right;
		public UIInputBase shoot;
		public UIInputBase jump;
		public UIInputBase throwGun;

		public PropertyControl pControl;

		/// <summary>
		/// Looking up a missing child gives null, and calling GetComponent on it throws
		/// NullReferenceException. The four directions catch that and stay null, while a missing
		/// shoot, jump or throw child makes the constructor throw.
		/// </summary>
		public InputCanvas(Transform c)
		{
			canvas=c.gameObject;
			try
			{
				up = c.FindChild(INPUT_UP).GetComponent<UIInputBase>();
			}
			catch (System.NullReferenceException)
			{
				up = null;
			}

			try
			{
				down = c.FindChild(INPUT_DOWN).GetComponent<UIInputBase>();
			}
			catch (System.NullReferenceException)
			{
				down = null;
			}

			try
			{
				left = c.FindChild(INPUT_LEFT).GetComponent<UIInputBase>();
			}
			catch (System.NullReferenceException)
			{
				left = null;
			}

			try
			{
				right = c.FindChild(INPUT_RIGHT).GetComponent<UIInputBase>();
			}
			catch (System.NullReferenceException)
			{
				right = null;
			}
			
			
			shoot= c.FindChild(INPUT_SHOOT).GetComponent<UIInputBase>();
			jump= c.FindChild(INPUT_JUMP).GetComponent<UIInputBase>();
			throwGun= c.FindChild(INPUT_THROW).GetComponent<UIInputBase>();

			// Only widgets that were found get the back-reference.
			if (up!=null)up.Canvas = this;
			if (down!=null)down.Canvas = this;
			if (left!=null)left.Canvas = this;
			if (right!=null)right.Canvas = this;
			if (shoot!=null)shoot.Canvas = this;
			if (jump!=null)jump.Canvas = this;
			if (throwGun!=null)throwGun.Canvas = this;
		}

		public void Read(PropertyControl pControl)
		{
			if (pControl==null)return;

			// Joystick mode touches only the three action widgets, so it works on a canvas without
			// direction children. Keyboard mode uses all seven and needs every one of them to
			// exist.
			if (pControl.Type == PropertyControl.ControlType.joy)
			{
				shoot.StringTxt = pControl.JoyFire;
				jump.StringTxt = pControl.JoyJump;
				throwGun.StringTxt = pControl.JoyThrow;
			}
			else
			{
				up.Txt = pControl.KeyUp;
				down.Txt = pControl.KeyDown;
				left.Txt = pControl.KeyLeft;
				right.Txt = pControl.KeyRight;
				shoot.Txt = pControl.KeyFire;
				jump.Txt = pControl.KeyJump;
				throwGun.Txt = pControl.KeyThrow;
			}

			// The control is stored only after the widgets are filled. RewriteValues and
			// SaveToProperty then work on this stored control.
			this.pControl = pControl;
		}

		public void RewriteValues()
		{
			if (pControl==null)return;

			if (pControl.Type == PropertyControl.ControlType.joy)
			{
				pControl.JoyFire = shoot.StringTxt;
				pControl.JoyJump = jump.StringTxt;
				pControl.JoyThrow = throwGun.StringTxt;

				// The fields are assigned first and then passed to SetKeyJoy, so each field and
				// its registered binding hold the same value.
				pControl.SetKeyJoy(PropertyKey.KeyType.fire, pControl.JoyFire);
				pControl.SetKeyJoy(PropertyKey.KeyType.jump, pControl.JoyJump);
				pControl.SetKeyJoy(PropertyKey.KeyType.gunThrow, pControl.JoyThrow);
			}
			else
			{
				pControl.KeyUp = up.Txt;
				pControl.KeyDown = down.Txt;
				pControl.KeyLeft = left.Txt;
				pControl.KeyRight = right.Txt;
				pControl.KeyFire = shoot.Txt;
				pControl.KeyJump = jump.Txt;
				pControl.KeyThrow = throwGun.Txt;

				pControl.SetKeyKeyboard(PropertyKey.KeyType.up, pControl.KeyUp);
				pControl.SetKeyKeyboard(PropertyKey.KeyType.down, pControl.KeyDown);
				pControl.SetKeyKeyboard(PropertyKey.KeyType.left, pControl.KeyLeft);
				pControl.SetKeyKeyboard(PropertyKey.KeyType.right, pControl.KeyRight);
				pControl.SetKeyKeyboard(PropertyKey.KeyType.fire, pControl.KeyFire);
				pControl.SetKeyKeyboard(PropertyKey.KeyType.jump, pControl.KeyJump);
				pControl.SetKeyKeyboard(PropertyKey.KeyType.gunThrow, pControl.KeyThrow);
			}
		}

		public void SaveToProperty()
		{
			if (pControl==null)return;
			// Widget edits are copied into the control before saving, so the saved data matches
			// what is on screen.
			RewriteValues();
			InputControl.instance.SaveProperty();
		}
	}
}
