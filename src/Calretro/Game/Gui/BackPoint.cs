/*
 * Pairs a menu with the button last selected on it: creating one opens the menu, Show reopens it
 * and reselects that button, and Hide closes it.
 */
namespace Calretro.Game.Gui
{
	using UnityEngine;
	using UnityEngine.EventSystems;

	public class BackPoint
	{
		private readonly Menu menu;
		private GameObject selected;

		public BackPoint(Menu menu)
		{
			this.menu = menu;
			menu.IsOpen = true;
		}

		public void Show()
		{
			menu.IsOpen = true;
			EventSystem.current.SetSelectedGameObject(selected);
		}

		public void Hide()
		{
			menu.IsOpen = false;
		}

		public void SelectButton(GameObject button)
		{
			selected = button;
			EventSystem.current.SetSelectedGameObject(button);
		}
	}
}
