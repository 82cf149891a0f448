/*
 * Main-menu Continue button that resumes from a save point through the SaveDatasManager singleton.
 */
using UnityEngine;
using UnityEngine.UI;
using Calretro.Game.Singleton;
using Calretro.Game.SaveDatas;

public class UIContinueSavePoint : MonoBehaviour
{

	public void Start () 
	{
		// This only ever enables the button. Without a manager or a save point, the button keeps
		// whatever interactable state it already had.
		if(SingleDontDestroy<SaveDatasManager>.instance != null && SingleDontDestroy<SaveDatasManager>.instance.isSavePoint)
		{
			GetComponent<Button>().interactable = true;
		}
	}

	public void OnContinue()
	{
		if(SingleDontDestroy<SaveDatasManager>.instance != null)
		{
			SingleDontDestroy<SaveDatasManager>.instance.OnLoadContinue ();
		}
	}
}
