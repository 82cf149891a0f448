/*
 * Drives a level's pause screen frame by frame: Escape pauses and Continue resumes, a locked pause
 * request is dropped, exit and restart load only once the exit_end state plays, and fast restart
 * reloads after the Fade_wait state.
 */
namespace Calretro.Tests
{
	using Game.Inputs.VControl;
	using UnityEngine;
	using UnityEngine.EventSystems;
	using Xunit;

	public class PauseTests
	{
		[Fact]
		public void EscapePausesAndContinueResumes()
		{
			var pause = Scenes.Level("Level1");
			Host.Press(KeyCode.Escape);
			// Extra frames let the state machine, one step per Update, reach the paused state.
			Host.Step(3);
			Assert.Equal(0, Time.timeScale);
			Assert.True(AudioListener.pause);
			Assert.False(VControl.instance.gameObject.activeSelf);
			Assert.Equal("C", EventSystem.current.currentSelectedGameObject.name);

			pause.OnButtonContinue();
			Host.Step(3);
			Assert.Equal(1, Time.timeScale);
			Assert.False(AudioListener.pause);
			Assert.True(VControl.instance.gameObject.activeSelf);
		}

		[Fact]
		public void ARefusedPauseIsNotReplayed()
		{
			var pause = Scenes.Level("Level1");
			pause.lockPause = true;
			pause.OnButtonPause();
			Host.Step();
			// Unlocking afterwards must not bring back the refused request.
			pause.lockPause = false;
			Host.Step(3);
			Assert.Equal(1, Time.timeScale);
		}

		[Theory]
		[InlineData(false, "MainMenu")]
		[InlineData(true, "Level1")]
		public void ExitAndRestartLoadOnceTheExitAnimationEnds(bool restart, string scene)
		{
			var pause = Scenes.Level("Level1");
			pause.OnButtonPause();
			Host.Step(3);
			if (restart)
				pause.OnButtonRestart();
			else
				pause.OnButtonMenu();
			Host.Step(3);
			// Nothing may load while the exit animation is still running.
			Assert.Null(Host.loadedScene);
			pause.GetComponent<Animator>().Play("exit_end");
			Host.Step();
			Assert.Equal(scene, Host.loadedScene);
			// Time must be running again after the load.
			Assert.Equal(1, Time.timeScale);
		}

		[Fact]
		public void FastRestartReloadsTheLevel()
		{
			var pause = Scenes.Level("Level1");
			var fade = Scenes.Get<Animator>("FadeDie");
			pause.OnFastButtonRestart(fade);
			Host.Step(3);
			Assert.True(fade.GetBool("Guy_Die"));
			Assert.Null(Host.loadedScene);
			fade.Play("Fade_wait");
			Host.Step();
			Assert.Equal("Level1", Host.loadedScene);
		}
	}
}
