/*
 * Pause menu for a level. Button handlers only raise flags, and the state coroutines check them
 * once per frame through yield return true, clear them and switch state with state.SetState.
 * FastRestart is a separate Unity coroutine that plays a death fade and then reloads the current
 * level.
 */
namespace Calretro.Game.Gui.MobileGUI.Level.Pause
{
	using System.Collections;
	using System.Collections.Generic;
	using Fx;

	using Inputs;
	using Inputs.VControl;
	using Singleton;
	using State;
	using UnityEngine;
	using UnityEngine.EventSystems;

	public class PauseUI : SingleScene.Pause.UIPauseLevel
	{
		private bool msgExit = false;
		private bool msgContinues = false;
		private bool msgRestarts = false;
		private bool msgIsPause = false;

		public void OnButtonMenu()
		{
			msgExit=true;
		}

		public void OnButtonContinue()
		{
			msgContinues = true;
		}

		public void OnButtonRestart()
		{
			msgRestarts = true;
		}

		public void OnButtonPause()
		{
			msgIsPause = true;
		}

		public void OnFastButtonRestart(Animator fadeDie)
		{
			StartCoroutine(FastRestart(fadeDie));
		}

		protected override IEnumerator<bool> StIdle()
		{
			if (SingleTemp<VControl>.instance != null)
				SingleTemp<VControl>.instance.OnHideOff();

			var controller=InputControl.instance.controlHandling;

			while (true)
			{
				// Because && binds tighter than ||, the controller check is one term. The flag is
				// cleared even when pausing is blocked, so a blocked press is dropped, not queued.
				if (msgIsPause || controller!=null && controller.JoyStartPress || Input.GetKeyDown(KeyCode.Escape))
				{
					msgIsPause = false;

					if (!lockPause && isPlayersLive && isFideStartEnd)
					{
						state.SetState(StShow);
						break;
					}
				}
				
				yield return true;
			}
		}

		protected override IEnumerator<bool> StPause()
		{
			GameObject button = transform.FindChild("stripe").FindChild("C").gameObject;
			EventSystem evt = EventSystem.current;

			bool isFirst = false;

			// Clears the selection and waits at least one frame, until the EventSystem reports
			// that nothing is selected.
			do
			{
				evt.SetSelectedGameObject(null);
				yield return true;
			} while (evt.currentSelectedGameObject != null);

			// If several flags are set in the same frame, continue wins over exit and exit wins
			// over restart. The losing flags stay set.
			while (true)
			{
				if (msgContinues)
				{
					msgContinues = false;
					state.SetState(StPressContinue);
					break;
				}
				if (msgExit)
				{
					msgExit = false;
					state.SetState(StPressExit);
					break;
				}
				if (msgRestarts)
				{
					msgRestarts = false;
					state.SetState(StPressRestart);
					break;
				}
				
				// Keeps forcing selection onto stripe/C until it is seen selected once. After that
				// isFirst is true and the player may move the selection freely.
				if (!isFirst && evt.currentSelectedGameObject != button)
				{
					evt.SetSelectedGameObject(button);
				}
				else if (evt.currentSelectedGameObject == button)
				{
					isFirst = true;
				}

				yield return true;
			}
		}

		protected IEnumerator<bool> StPressRestart()
		{
			anim.SetBool("isExit",true);
			do
			{
				yield return true;
			} while (!isExit);

			if (SingleTemp<VControl>.instance != null)
				SingleTemp<VControl>.instance.OnHideOff();
			
			// Time scale goes back to 1 before the current level is reloaded.
			Time.timeScale = 1;
			PauseSoundOff();
			FxLoaderView.LoadScene(FxLoaderView.currentLevelName);
			
			// Yields forever so this state stays current while the scene loads.
			while (true)
			{
				yield return true;
			}
		}

		protected IEnumerator FastRestart(Animator fadeDie)
		{
			fadeDie.SetBool("Guy_Die", true);

			// Checks every 0.05 s until the fade animator reaches "Fade_wait".
			do
			{
				yield return new WaitForSeconds(0.05f);

			} while (!fadeDie.GetCurrentAnimatorStateInfo(0).IsName("Fade_wait"));
			
			if (SingleTemp<VControl>.instance != null)
				SingleTemp<VControl>.instance.OnHideOff();

			FxLoaderView.LoadScene(FxLoaderView.currentLevelName);

			while (true)
				yield return true;
		}
	}
}
