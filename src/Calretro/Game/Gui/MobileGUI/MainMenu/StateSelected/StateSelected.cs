namespace Calretro.Game.Gui.MobileGUI.MainMenu.StateSelected
{
	using SaveDatas;
	using Singleton;
	using UnityEngine;
	using UnityEngine.EventSystems;

	public class StateSelected : MonoBehaviour
	{
		/// <summary>
		/// The campaign's zone buttons, in the order of the zones.
		/// </summary>
		public GameObject[] zones;

		public void OnCurrentZoneSelect()
		{
			var save = SingleDontDestroy<SaveDatasManager>.instance;
			int zone = save != null && save.isSavePoint ? save.savePoint.zone : 0;
			EventSystem.current.SetSelectedGameObject(zones[zone]);
		}
	}
}
