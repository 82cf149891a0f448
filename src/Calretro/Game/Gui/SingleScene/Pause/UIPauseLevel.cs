/*
 * Base for a level's pause screen: a StateMachine, stepped once per Update, runs iterator states,
 * with the idle and paused states left to subclasses. Showing freezes time and audio, hides the
 * on-screen controls and sets isPause; continuing restores time and audio and returns to idle;
 * exit waits frame by frame for the animator's exit_end state, then restores time and audio and
 * loads menuSceneName. Start must run before Update, as it fetches the Animator and sets the first
 * state.
 */
namespace Calretro.Game.Gui.SingleScene.Pause
{
	using System.Collections.Generic;
	using Fx;
	using Inputs.VControl;
	using Singleton;
	using State;
	using UnityEngine;

	public abstract class UIPauseLevel : MonoBehaviour
	{
		public bool lockPause;
		public bool isPlayersLive = true;
		public bool isFideStartEnd = true;
		public string menuSceneName = "MainMenu";

		protected StateMachine state = new StateMachine();
		protected Animator anim;

		/// <summary>
		/// The exit animation has ended.
		/// </summary>
		protected bool isExit
		{
			get { return anim.GetCurrentAnimatorStateInfo(0).IsName("exit_end"); }
		}

		public void Start()
		{
			anim = GetComponent<Animator>();
			state.SetState(StIdle);
		}

		public void Update()
		{
			state.Step();
		}

		protected abstract IEnumerator<bool> StIdle();

		protected abstract IEnumerator<bool> StPause();

		protected IEnumerator<bool> StShow()
		{
			Time.timeScale = 0;
			AudioListener.pause = true;
			if (SingleTemp<VControl>.instance != null)
				SingleTemp<VControl>.instance.OnHideOn();
			anim.SetBool("isPause", true);
			state.SetState(StPause);
			yield break;
		}

		protected IEnumerator<bool> StPressContinue()
		{
			anim.SetBool("isPause", false);
			Time.timeScale = 1;
			PauseSoundOff();
			state.SetState(StIdle);
			yield break;
		}

		protected IEnumerator<bool> StPressExit()
		{
			anim.SetBool("isExit", true);
			while (!isExit)
				yield return true;

			Time.timeScale = 1;
			PauseSoundOff();
			FxLoaderView.LoadScene(menuSceneName);
		}

		protected void PauseSoundOff()
		{
			AudioListener.pause = false;
		}
	}
}
