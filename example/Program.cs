// The start: plays the engine's part. It lays out the scenes, steps frames, plays the animator
// states that the scripts wait on and acts as the player.
using System;
using System.IO;
using Calretro.Game.Gui;
using Calretro.Game.Gui.MobileGUI.Level.Pause;
using Calretro.Game.Gui.MobileGUI.MainMenu.CentralOptions;
using Calretro.Game.Gui.MobileGUI.MainMenu.StateSelected;
using Calretro.Game.Inputs;
using Calretro.Game.Inputs.VControl;
using Calretro.Game.Music;
using Calretro.Game.SaveDatas;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// A save point, as an earlier game would have left it.
File.WriteAllText(Scenes.NewData(SaveDatasManager.FILE), "<SavePoint level=\"Level2\" zone=\"1\" />");

// Must come after the save file is written: SaveDatasManager and InputControl read their files in
// Awake, which runs as each component is added.
Scenes.MainMenu();
var main = Scenes.Get<Menu>("Main");
// The tests expect a menu to turn interactable only once its animator reaches the Open state and a
// frame runs.
main.GetComponent<Animator>().Play("Open");
Host.Step();
Console.WriteLine($"menu panel: open {main.IsOpen}, interactable {main.GetComponent<CanvasGroup>().interactable}");

var options = Scenes.Get<CentralOptions>("Main");
options.OnButtonOptions(Scenes.Get<Menu>("Options"));
// Back is expected to close the options menu, reopen main and restore its first selected button,
// Play.
MenuManager.instance.Back();
Console.WriteLine($"navigation: back from options, main open {main.IsOpen}, {Selected()} selected");

var jump = Scenes.Get<UIInputBase>("Options/Controls/Input_JUMP");
jump.StringTxt = "A";
// OnEndEdit passes the edit to the field's InputCanvas, which the tests expect to bind jump to A
// and write controls.xml.
jump.OnEndEdit();
Console.WriteLine($"controls: jump edited to {InputControl.instance.controlHandling.KeyJump}, saved {File.Exists(Path.Combine(Application.persistentDataPath, InputControl.FILE))}");

var resume = Scenes.Get<UIContinueSavePoint>("Main/Continue");
// The save point written above names Level2, so that is the scene asked for; the tests expect the
// button enabled only when a save point exists.
resume.OnContinue();
Console.WriteLine($"continue: interactable {resume.GetComponent<Button>().interactable}, loads {Host.loadedScene}");

options.OnButtonStartCampain(Scenes.Get<Menu>("Campaign"));
Console.WriteLine($"campaign: {Selected()} selected");

options.OnButtonStoreHouse("StoreHouse");
// The load waits for the fade animator to reach this state; without it, ten frames stop the music
// but load nothing.
Scenes.Get<Animator>("FADE_IN_menu").Play("fade_in_menu_on");
Host.Step(10);
Console.WriteLine($"load scene: music stopped {!MusicManager.instance.GetComponent<AudioSource>().isPlaying}, loads {Host.loadedScene}");

options.OnButtonExit();
Console.WriteLine($"quit: requested {Host.quit}");

var pause = Scenes.Level("Level2");
// Press runs a single frame with Escape down; the pause state machine advances one step per
// Update, so the next frames carry it into the paused state.
Host.Press(KeyCode.Escape);
Host.Step(3);
Console.WriteLine($"pause: time scale {Time.timeScale}, on-screen controls {VControl.instance.gameObject.activeSelf}, {Selected()} selected");
pause.OnButtonContinue();
Host.Step(3);
Console.WriteLine($"continue: time scale {Time.timeScale}, on-screen controls {VControl.instance.gameObject.activeSelf}");

// Each button gets a fresh level, since the scene it asked for would otherwise stay in
// loadedScene.
foreach (var (job, press) in new (string, Action<PauseUI>)[] { ("exit to the menu", level => level.OnButtonMenu()), ("restart", level => level.OnButtonRestart()) })
{
	pause = Scenes.Level("Level2");
	pause.OnButtonPause();
	Host.Step(3);
	press(pause);
	// Reaching exit_end ends the wait for the exit animation; the tests expect MainMenu for exit
	// and the current level for restart.
	pause.GetComponent<Animator>().Play("exit_end");
	Host.Step(3);
	Console.WriteLine($"{job}: loads {Host.loadedScene}");
}

pause = Scenes.Level("Level2");
var fade = Scenes.Get<Animator>("FadeDie");
pause.OnFastButtonRestart(fade);
// Fast restart is expected to wait for the fade to reach Fade_wait, then reload the current level.
fade.Play("Fade_wait");
Host.Step(1);
Console.WriteLine($"fast restart: loads {Host.loadedScene}");

static string Selected()
{
	return EventSystem.current.currentSelectedGameObject.name;
}

// The scenes, laid out as their scene files would.
public static class Scenes
{
	public static Transform root;

	/// <summary>
	/// Follows one child name per slash from the current root, so Options/Controls/Input_JUMP takes
	/// three lookups; a missing name yields null and the next call throws.
	/// </summary>
	public static T Get<T>(string path) where T : class
	{
		var node = root;
		foreach (var name in path.Split('/'))
			node = node.FindChild(name);
		return node.GetComponent<T>();
	}

	// Points the persistent data folder at a new one and gives the file's path there.
	public static string NewData(string file)
	{
		// A fresh temp folder on each call keeps files written by an earlier run or test from
		// being read.
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		return Path.Combine(Application.persistentDataPath, file);
	}

	public static void MainMenu()
	{
		Host.Open("MainMenu");
		// Awake runs as each component is added, so these singletons take over their instances and
		// read their files here.
		root = new GameObject("Canvas", typeof(SaveDatasManager), typeof(InputControl), typeof(AudioSource), typeof(MusicManager)).transform;
		root.GetComponent<AudioSource>().isPlaying = true;
		Add(root, "FADE_IN_menu", typeof(Animator));
		// currentMenu and firstSelected are set after MenuManager's Awake but before the Step
		// below runs its Start.
		var manager = (MenuManager)root.gameObject.AddComponent(typeof(MenuManager));
		var main = Add(root, "Main", typeof(Animator), typeof(CanvasGroup), typeof(Menu), typeof(CentralOptions));
		manager.currentMenu = main.GetComponent<Menu>();
		manager.firstSelected = Add(main, "Play").gameObject;
		Add(main, "Continue", typeof(Button), typeof(UIContinueSavePoint)).GetComponent<Button>().interactable = false;
		var controls = Add(Add(root, "Options", typeof(Animator), typeof(CanvasGroup), typeof(Menu)), "Controls", typeof(InputPanel));
		foreach (var name in new[] { "UP", "DOWN", "LEFT", "RIGHT", "SHOOT", "JUMP", "THROW" })
			Add(controls, "Input_" + name, typeof(InputField), typeof(UIInputBase));
		var zones = Add(Add(root, "Campaign", typeof(Animator), typeof(CanvasGroup), typeof(Menu)), "Panel", typeof(StateSelected));
		zones.GetComponent<StateSelected>().zones = new[] { Add(zones, "Zone1").gameObject, Add(zones, "Zone2").gameObject };
		Host.Step();
	}

	public static PauseUI Level(string name)
	{
		Host.Open(name);
		root = new GameObject("Canvas", typeof(InputControl)).transform;
		Add(root, "VControl", typeof(VControl));
		var pause = Add(root, "Pause", typeof(Animator), typeof(PauseUI));
		Add(Add(pause, "stripe"), "C");
		Add(root, "FadeDie", typeof(Animator));
		Host.Step();
		return pause.GetComponent<PauseUI>();
	}

	private static Transform Add(Transform parent, string name, params Type[] components)
	{
		var child = new GameObject(name, components).transform;
		child.SetParent(parent);
		return child;
	}
}
