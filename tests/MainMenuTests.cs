// The engine's stand-in is static: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Calretro.Tests
{
	using System.IO;
	using Game.Gui;
	using Game.Gui.MobileGUI.MainMenu.CentralOptions;
	using Game.Inputs;
	using Game.Music;
	using Game.SaveDatas;
	using UnityEngine;
	using UnityEngine.EventSystems;
	using UnityEngine.UI;
	using Xunit;

	/// <summary>
	/// Each test lays out a fresh main menu, which resets the host and lets the menu's singletons
	/// take over again.
	/// </summary>
	public class MainMenuTests
	{
		[Fact]
		public void AMenuIsUsableOnlyWhileOpen()
		{
			Scenes.MainMenu();
			var menu = Scenes.Get<Menu>("Options");
			// Opening alone must not make the panel interactable; that is expected to wait for the
			// animator's Open state.
			menu.IsOpen = true;
			Host.Step();
			Assert.False(menu.GetComponent<CanvasGroup>().interactable);
			menu.GetComponent<Animator>().Play("Open");
			Host.Step();
			// After Open plays and a frame runs, the panel must block raycasts.
			Assert.True(menu.GetComponent<CanvasGroup>().blocksRaycasts);
		}

		[Fact]
		public void BackReopensThePreviousMenuWithItsButton()
		{
			Scenes.MainMenu();
			var main = Scenes.Get<Menu>("Main");
			var options = Scenes.Get<Menu>("Options");
			// With no earlier menu, Back must leave main open.
			MenuManager.instance.Back();
			Assert.True(main.IsOpen);

			Scenes.Get<CentralOptions>("Main").OnButtonOptions(options);
			// This selection belongs to options; Back to main must still restore Play, its first
			// selected button.
			MenuManager.instance.SelectedButton(options.gameObject);
			// While lockBack is set, Back must leave options open.
			MenuManager.instance.lockBack = true;
			MenuManager.instance.Back();
			Assert.True(options.IsOpen && !main.IsOpen);

			MenuManager.instance.lockBack = false;
			MenuManager.instance.Back();
			Assert.True(main.IsOpen && !options.IsOpen);
			Assert.Equal("Play", EventSystem.current.currentSelectedGameObject.name);
		}

		[Fact]
		public void LoadSceneWaitsForTheFadeAndLoadsOnce()
		{
			Scenes.MainMenu();
			var fade = Scenes.Get<Animator>("FADE_IN_menu");
			Scenes.Get<CentralOptions>("Main").OnButtonStoreHouse("StoreHouse");
			// A second load while the first waits must be ignored: only StoreHouse is loaded
			// later.
			MenuManager.instance.LoadScene("Other");
			Host.Step(10);
			Assert.True(fade.GetBool("start"));
			Assert.False(MusicManager.instance.GetComponent<AudioSource>().isPlaying);
			// Ten frames without the fade state: fade started and music stopped, but no scene
			// loaded.
			Assert.Null(Host.loadedScene);

			fade.Play("fade_in_menu_on");
			Host.Step(10);
			Assert.Equal("StoreHouse", Host.loadedScene);
		}

		[Fact]
		public void ExitAsksTheEngineToQuit()
		{
			Scenes.MainMenu();
			MenuManager.instance.Exit();
			Assert.True(Host.quit);
		}

		/// <summary>
		/// A save with zone 1 enables Continue and selects Zone2; without a save, Continue stays
		/// disabled and zone 0, Zone1, is selected.
		/// </summary>
		[Theory]
		[InlineData("<SavePoint level=\"Level2\" zone=\"1\" />", true, "Zone2")]
		[InlineData(null, false, "Zone1")]
		public void ContinueAndTheCampaignFollowTheSavePoint(string save, bool enabled, string zone)
		{
			// A new folder per case, so the no-save case finds no file.
			var path = Scenes.NewData(SaveDatasManager.FILE);
			if (save != null)
				File.WriteAllText(path, save);
			Scenes.MainMenu();
			var resume = Scenes.Get<UIContinueSavePoint>("Main/Continue");
			Assert.Equal(enabled, resume.GetComponent<Button>().interactable);
			Scenes.Get<CentralOptions>("Main").OnButtonStartCampain(Scenes.Get<Menu>("Campaign"));
			Assert.Equal(zone, EventSystem.current.currentSelectedGameObject.name);
			if (enabled)
			{
				resume.OnContinue();
				Assert.Equal("Level2", Host.loadedScene);
			}
		}

		[Fact]
		public void AKeyboardEditIsBoundAndSaved()
		{
			Scenes.NewData(InputControl.FILE);
			Scenes.MainMenu();
			var jump = Scenes.Get<UIInputBase>("Options/Controls/Input_JUMP");
			Assert.Equal("X", jump.StringTxt);
			jump.StringTxt = "A";
			jump.OnEndEdit();
			// Editing twice must still leave exactly one jump entry.
			jump.OnEndEdit();
			Assert.Single(InputControl.instance.controlHandling.keys, k => k.type == PropertyKey.KeyType.jump && k.key == "A");

			// Laying the menu out again rereads controls.xml in InputControl.Awake.
			Scenes.MainMenu();
			Assert.Equal(KeyCode.A, InputControl.instance.controlHandling.KeyJump);
		}

		[Fact]
		public void AJoystickControlShowsAndSavesItsButtons()
		{
			// Only the type is given; every other setting keeps its default.
			File.WriteAllText(Scenes.NewData(InputControl.FILE), "<PropertyControl><Type>joy</Type></PropertyControl>");
			Scenes.MainMenu();
			// Up has no joystick binding, so its field shows nothing.
			Assert.Null(Scenes.Get<UIInputBase>("Options/Controls/Input_UP").StringTxt);
			var jump = Scenes.Get<UIInputBase>("Options/Controls/Input_JUMP");
			Assert.Equal("joystick button 1", jump.StringTxt);
			jump.StringTxt = "joystick button 5";
			jump.OnEndEdit();

			Scenes.MainMenu();
			Assert.Equal("joystick button 5", InputControl.instance.controlHandling.JoyJump);
		}

		[Fact]
		public void SavingBeforeAnyControlWasReadWritesNothing()
		{
			var path = Scenes.NewData(InputControl.FILE);
			Scenes.MainMenu();
			// A canvas that never read any control must not create controls.xml.
			new InputCanvas(Scenes.Get<Transform>("Options/Controls")).SaveToProperty();
			Assert.False(File.Exists(path));
		}
	}
}
