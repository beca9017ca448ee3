/*
 * Drives the menu scene's screens through their button handlers and checks which objects end up
 * active, which sprites and texts they show, and how saved PlayerPrefs values set locks and
 * selections. Each test starts with Play.Menu, which resets the engine and loads the menu scene,
 * then clicks and calls Play.Wait so the buttons' delayed actions run before the asserts.
 * Play.Shown sees only active objects, while Play.Get and Play.Obj also reach hidden ones. The
 * tests share static state (the engine, PlayerPrefs, Game_Controller.Instance and the console), so
 * the assembly attribute runs them one at a time.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	/// <summary>
	/// Each row gives the button name passed to ButtonClicked, the object that must be active
	/// afterwards and one that must be inactive, e.g. "Exit" shows ExitDialog and hides Backdrop.
	/// </summary>
	[Theory]
	[InlineData("Play", "MissionSelect", "MainMenu")]
	[InlineData("Setting", "SettingDialog", "Backdrop")]
	[InlineData("FreeCoins", "VideoDialog", "SettingDialog")]
	[InlineData("Exit", "ExitDialog", "Backdrop")]
	[InlineData("Daily_Reward", "DailyPanel", "Soldier")]
	[InlineData("Language", "LanguageScreen", "MainMenu")]
	public void Main_menu_buttons_open_their_screens(string button, string shown, string hidden)
	{
		Play.Menu();
		// Before the click, music is playing and neither dialog is open, so the later check of the
		// shown screen proves the click opened it.
		Assert.True(Play.Get<AudioSource>("Game_Controller").isPlaying);
		Assert.False(Play.Shown("VideoDialog") || Play.Shown("ExitDialog"));

		Play.Get<MainMenuUI>("MainMenu").ButtonClicked(button);
		// Wait runs 0.2 s, past the buttons' 0.1 s delay; asserting without it would find the
		// target screen still hidden.
		Play.Wait();

		Assert.True(Play.Shown(shown));
		Assert.False(Play.Shown(hidden));
	}

	[Fact]
	public void Featured_game_opens_its_address()
	{
		Play.Menu();
		// Console output goes into a StringWriter so the logged OpenURL line can be searched
		// afterwards.
		StringWriter log = new StringWriter();
		System.Console.SetOut(log);
		Play.Get<MainMenuUI>("MainMenu").ButtonClicked("Game_Featured");
		Play.Wait();
		// Standard output is restored with AutoFlush so later tests do not keep writing into this
		// test's log.
		System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });

		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.featuredgame", log.ToString());
	}

	[Fact]
	public void Top_bar_button_hides_on_leaving_the_main_menu_and_shows_on_return()
	{
		Play.Menu();
		// Index 1 is mission select and index 0 the main menu, so the top bar button follows
		// leaving and returning.
		Play.Screen(1);
		Assert.False(Play.Shown("TopBarButton"));
		Play.Screen(0);
		Assert.True(Play.Shown("TopBarButton"));
	}

	[Fact]
	public void Settings_toggle_sound_and_music_and_keep_the_sensitivity()
	{
		Play.Menu();
		// The dialog is activated directly, and the frame lets it start up before its handlers are
		// called.
		Play.Obj("SettingDialog").SetActive(true);
		Setting_Screen settings = Play.Get<Setting_Screen>("SettingDialog");
		AudioSource music = Play.Get<AudioSource>("Game_Controller");
		Engine.Frame();

		settings.ButtonClicked("Sound");
		settings.ButtonClicked("Music");
		Play.Wait();
		Assert.Equal("Off", Play.Get<Image>("SoundButton").sprite.name);
		Assert.Equal("Off", Play.Get<Image>("MusicButton").sprite.name);
		Assert.False(music.isPlaying);
		SoundController sound = Game_Controller.Instance.ref_soundController;
		// Clearing lastClip means a null after _BtnSound proves that sound off suppressed the
		// click; once sound is back on the clip is "Click".
		sound.ref_AudioSourceFX.lastClip = null;
		sound._BtnSound();
		Assert.Null(sound.ref_AudioSourceFX.lastClip);

		settings.ButtonClicked("Sound");
		settings.ButtonClicked("Music");
		Play.Wait();
		Assert.Equal("On", Play.Get<Image>("SoundButton").sprite.name);
		Assert.True(music.isPlaying);
		sound._BtnSound();
		Assert.Equal("Click", sound.ref_AudioSourceFX.lastClip.name);

		Play.Get<Slider>("Sensitivity").value = 0.8f;
		settings.Set_Sensitivity();
		settings.ButtonClicked("OK");
		Play.Wait();
		Assert.False(Play.Shown("SettingDialog"));
		Assert.True(Play.Shown("Soldier"));
		// After the slider is set to 0, reopening the dialog reads 0.8 again, so the value saved
		// by Set_Sensitivity is restored on enable.
		Play.Get<Slider>("Sensitivity").value = 0;
		Play.Obj("SettingDialog").SetActive(true);
		Assert.Equal(0.8f, Play.Get<Slider>("Sensitivity").value);
	}

	/// <summary>
	/// "Klingon" is a name the language screen has no entry for, so it expects the English title
	/// and "Stag".
	/// </summary>
	[Theory]
	[InlineData("French", "Title_French", "Cerf")]
	[InlineData("Klingon", "Title_English", "Stag")]
	public void Saved_language_sets_the_title_and_the_animal_names(string language, string title, string stag)
	{
		Play.Menu();
		// Screen 6 is the language screen and screen 8 animal select.
		Play.Screen(6);
		Play.Get<Language_Screen>("LanguageScreen").ButtonClicked(language);
		Play.Wait();

		Assert.True(Play.Shown("MainMenu"));
		Assert.Equal(title, Play.Get<Image>("Title").sprite.name);
		Play.Screen(8);
		Play.Get<Animal_Selection_Handler>("AnimalSelect").Click_Animal(0);
		Assert.Equal(stag, Play.Get<Text>("AnimalName").text);
	}

	[Fact]
	public void Mission_select_opens_the_saved_missions_and_goes_on_to_the_store()
	{
		Play.Menu();
		// A saved count of 2 leaves missions 1 and 2 open and the lock on mission 3 shown;
		// clicking 2 only shows a popup, while clicking 1 selects it and opens the store.
		PlayerPrefs.SetInt("UnlockedMissions", 2);
		Play.Screen(1);
		Assert.False(Play.Shown("MissionLock2"));
		Assert.True(Play.Shown("MissionLock3"));
		Assert.Equal(3, Game_Controller.Instance.totalMissions);

		Play.Get<Mission_SelectionUI>("MissionSelect").ButtonClicked(2);
		Play.Wait();
		Assert.True(Play.Shown("MissionPopup"));
		Assert.False(Play.Shown("Store"));

		Play.Get<Mission_SelectionUI>("MissionSelect").ButtonClicked(1);
		Play.Wait();
		Assert.Equal(1, Game_Controller.Instance.selected_Mission);
		Assert.True(Play.Shown("Store"));
		Assert.True(Game_Controller.Instance.ref_MainMenuUI.isplaypressed);
	}

	[Fact]
	public void Mission_count_above_the_missions_unlocks_them_all()
	{
		Play.Menu();
		// A count of 9 exceeds the 3 missions, so no lock stays shown.
		PlayerPrefs.SetInt("UnlockedMissions", 9);
		Play.Screen(1);
		Assert.False(Play.Shown("MissionLock3"));
		Play.Get<Mission_SelectionUI>("MissionSelect").Disable_POPUP();
		Assert.False(Play.Shown("MissionPopup"));
	}

	[Fact]
	public void Mission_sprites_cycle_with_wrap_around()
	{
		Play.Menu();
		Play.Screen(1);
		change_Mission_Sprites sprites = Play.Get<change_Mission_Sprites>("MissionSelect");
		// Back from the first sprite wraps to the third, Next from the third wraps to the first,
		// then moves on to the second.
		sprites.Back_button();
		Assert.True(Play.Shown("MissionSprite3"));
		Assert.False(Play.Shown("MissionSprite1"));
		sprites.Next_button();
		Assert.True(Play.Shown("MissionSprite1"));
		Assert.False(Play.Shown("MissionSprite3"));
		sprites.Next_button();
		Assert.True(Play.Shown("MissionSprite2"));
		Assert.False(Play.Shown("MissionSprite1"));
	}

	[Fact]
	public void Level_select_opens_the_mission_s_levels_and_picks_one()
	{
		Play.Menu();
		// The key carries the mission number: with mission 0 selected, 2 levels are open on level
		// select (screen 2).
		PlayerPrefs.SetInt("Mission0Levels", 2);
		Play.Screen(2);
		Assert.False(Play.Shown("LevelLock2"));
		Level_SelectionUI levels = Play.Get<Level_SelectionUI>("LevelSelect");
		levels.ButtonClicked(2);
		Play.Wait();
		Assert.Equal(2, Game_Controller.Instance.selected_Level);
		Assert.Equal("LevelClicked", Play.Get<Image>("Level2").sprite.name);
		Assert.Equal("LevelNormal", Play.Get<Image>("Level1").sprite.name);

		levels.BasicButtonClick("Next");
		Play.Wait();
		Assert.True(Play.Shown("Store"));

		// Mission 1 has no saved count, so level 2 is locked again and its button disabled.
		Game_Controller.Instance.selected_Mission = 1;
		Play.Screen(2);
		Assert.True(Play.Shown("LevelLock2"));
		Assert.False(Play.Get<Button>("Level2").enabled);
	}

	[Fact]
	public void Animal_select_follows_the_selected_mission()
	{
		Play.Menu();
		// With mission 2 selected and its count at 2, animal images come out gray, white and
		// black, and only the white one's click shows Next.
		PlayerPrefs.SetInt("Mission2Levels", 2);
		Game_Controller.Instance.selected_Mission = 2;
		Play.Screen(8);
		Animal_Selection_Handler animals = Play.Get<Animal_Selection_Handler>("AnimalSelect");

		Assert.Equal(Color.gray, Play.Get<Image>("Animal1").color);
		Assert.Equal(Color.white, Play.Get<Image>("Animal2").color);
		Assert.Equal(Color.black, Play.Get<Image>("Animal3").color);
		animals.Click_Animal(1);
		Assert.True(Play.Shown("AnimalNext"));
		Assert.Equal("Lion", Play.Get<Text>("AnimalName").text);
		Assert.Equal("Lion", Play.Get<Image>("AnimalImage").sprite.name);
		animals.Click_Animal(2);
		Assert.False(Play.Shown("AnimalNext"));
	}
}
