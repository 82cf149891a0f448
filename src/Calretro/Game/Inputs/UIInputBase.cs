/*
 * Binds an input field to the control settings, exposing its text as a string or KeyCode.
 */
namespace Calretro.Game.Inputs
{
	using Gui;
	using UnityEngine;
	using UnityEngine.UI;

	public class UIInputBase : MonoBehaviour
	{
		public InputCanvas Canvas;

		public string StringTxt
		{
			get { return GetComponent<InputField>().text; }
			set { GetComponent<InputField>().text = value; }
		}

		public KeyCode Txt
		{
			get
			{
				KeyCode key;
				// Text that is null or not a KeyCode name leaves key at None.
				System.Enum.TryParse(StringTxt, out key);
				return key;
			}
			set { StringTxt = value.ToString(); }
		}

		public void OnEndEdit()
		{
			Canvas.SaveToProperty();
		}
	}
}
