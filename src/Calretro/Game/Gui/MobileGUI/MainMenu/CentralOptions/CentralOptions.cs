/*
 * Main-menu button handlers that forward to the MenuManager singleton to push menus or load a
 * scene, or that quit the application.
 */
namespace Calretro.Game.Gui.MobileGUI.MainMenu.CentralOptions
{
using UnityEngine;
using Calretro.Game.Gui;
using Calretro.Game.Gui.MobileGUI.MainMenu.StateSelected;
using Calretro.Game.Singleton;

	public class CentralOptions:MonoBehaviour
	{
		public void OnButtonStartCampain(Menu m)
		{
			SingleTemp<MenuManager>.instance.ShowMenu(m);

			// After the campaign menu is pushed, its "Panel" child's StateSelected is told to
			// select the current zone. If that child or component is missing, this throws.
			m.transform.FindChild("Panel").GetComponent<StateSelected>().OnCurrentZoneSelect();
		}

		public void OnButtonStoreHouse(string levelName)
		{
			SingleTemp<MenuManager>.instance.LoadScene(levelName);
		}

		public void OnButtonOptions(Menu m)
		{
			SingleTemp<MenuManager>.instance.ShowMenu(m);
		}

		public void OnButtonExit()
		{
			Application.Quit();
		}
	}
}
