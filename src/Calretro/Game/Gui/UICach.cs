/*
 * Wraps the Text at UI_Cash/_count under a given root. Build returns null if either child or the
 * Text component is missing, so callers must check the result before using Text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Calretro.Game.Gui
{
	public class UICach
	{
		private static readonly string NAME = "UI_Cash";
		private static readonly string COUNT = "_count";

		public string Text
		{
			get { return txt.text; }
			set { txt.text = value; }
		}

		public static UICach Build(Transform root)
		{
			var cash=root.FindChild(NAME);

			if (!cash)
				return null;

			var count = cash.FindChild(COUNT);

			if (!count) 
				return null;

			var component = count.GetComponent<Text>();

			if (component == null)
				return null;

			// The only way to create one, so txt is never null in a built instance.
			return new UICach() {txt=component};
		}

		private Text txt;

	}

}
