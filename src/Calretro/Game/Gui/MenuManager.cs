/*
 * Keeps a stack of BackPoints wrapping the menus shown. ShowMenu hides the current top and pushes
 * the new menu, and Back hides and pops the top, then shows the one below. LoadScene fades out,
 * ends the level music if a MusicManager exists, and loads the scene through FxLoaderView.
 */
namespace Calretro.Game.Gui
{
	using System.Collections;
	using System.Collections.Generic;
	using Fx;
	using Music;
	using Singleton;
	using UnityEngine;

	public class MenuManager : SingleTemp<MenuManager>
	{
		private LinkedList<BackPoint> backPath = new LinkedList<BackPoint>();

		public bool lockBack { get; set; }

		public Menu currentMenu;
		public GameObject firstSelected;

		public override void Awake()
		{
			base.Awake();

			// Requires a child named "FADE_IN_menu". If it is missing, Awake throws.
			fadeOut=transform.FindChild("FADE_IN_menu").gameObject;
			lockLoadScene = false;
		}

		public void Start()
		{
			ShowMenu(currentMenu);

			SelectedButton(firstSelected);
		}
		
		public void Back()
		{
			if (lockBack)
				return;

			// The first menu shown can never be popped, so with one entry Back does nothing.
			if (backPath.Count <= 1)
				return;

			var last = backPath.Last;
			if (last != null) last.Value.Hide();

			backPath.RemoveLast();

			last = backPath.Last;

			if (last != null) last.Value.Show();
		}

		public void Exit()
		{
			Application.Quit();
		}

		public void LoadScene(string sceneName)
		{
			// While a fade is running, further load requests are dropped.
			if (!lockLoadScene)
			{
				StartCoroutine(GotoSelectedLevel(sceneName));
			}
		}
		
		private IEnumerator GotoSelectedLevel(string sceneName)
		{
			lockLoadScene = true;
			var anim = fadeOut.GetComponent<Animator>();
			anim.SetBool("start", true);

			if (SingleDontDestroy<MusicManager>.instance != null)
				SingleDontDestroy<MusicManager>.instance.OnLevelMusicEnd();

			// The fade state is polled every 0.5 s, so the load can start up to half a second
			// after the fade reaches "fade_in_menu_on".
			while (true)
			{
				yield return new WaitForSeconds(0.5f);
				if (anim.GetCurrentAnimatorStateInfo(0).IsName("fade_in_menu_on")) break;
			}

			lockLoadScene = false;
			FxLoaderView.LoadScene(sceneName);
			yield break;
		}

		public void ShowMenu(Menu menu)
		{
			if (backPath.Last != null)
				backPath.Last.Value.Hide();

			backPath.AddLast(new BackPoint(menu));
		}

		public void SelectedButton(GameObject gObject)
		{
			if (backPath.Last != null)
				backPath.Last.Value.SelectButton(gObject);
		}
		
		private GameObject fadeOut;
		private bool lockLoadScene = false;
	}

}
