/*
 * Checks the HUD controller and the scene, level and unlock flow: pausing, the scene buttons,
 * skipping the intro, health, medkits, ammo, zoom, jumping and level completion. Tests call
 * UIController methods directly, then run frames with Engine.Run or call Play.Wait before
 * asserting. A scene requested during a frame is loaded only at the end of that frame. Saved
 * progress is read back through the in-memory PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests
{
	static UIController Hud => Play.Get<UIController>("HUD");

	[Fact]
	public void Escape_pauses_and_resume_and_pause_buttons_follow()
	{
		Play.Game();
		// A held key lasts for one frame only, because Frame clears the held keys at its end.
		Engine.Hold(KeyCode.Escape);
		Engine.Frame();
		// With timeScale 0 a frame adds no game time, so while the game is paused only
		// WaitForSecondsRealtime coroutines move on.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Play.Shown("PausePanel"));

		Hud.ButtonClicked("Resume");
		Play.Wait();
		Assert.False(Play.Shown("PausePanel"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Play.Shown("Joystick"));

		Hud.ButtonClicked("Pause");
		Play.Wait();
		Assert.True(Play.Shown("PausePanel"));
		Assert.False(Play.Shown("Joystick"));
	}

	[Theory]
	[InlineData("Home", "Menu", 1)]
	[InlineData("Restart", "Game", 1)]
	[InlineData("Next", "Game", 2)]
	public void Scene_buttons_load_their_scene(string button, string scene, int level)
	{
		Play.Game();
		UIController before = Hud;
		before.ButtonClicked(button);
		Play.Wait();

		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(level, Game_Controller.Instance.selected_Level);
		// Exactly one Game_Controller must exist after the load, not two.
		Assert.Single(Engine.Objects, o => o.name == "Game_Controller");
		if (scene == "Game")
		{
			// The scene build must have made a new HUD object rather than kept the old one.
			Assert.NotSame(before, Hud);
			Assert.Equal(level == 2, Play.Shown("Level2"));
		}
	}

	[Fact]
	public void Skip_buttons_end_the_intro()
	{
		Play.Game();
		Hud.ButtonClicked("Skip");
		Hud.ButtonClicked("Skip_Intro");
		Play.Wait();
		Assert.False(Play.Shown("Skip"));
		Assert.False(Play.Shown("IntroCamera"));
		Engine.Run(0.1f);
		Assert.True(Play.Shown("Player"));
		Assert.True(Play.Shown("GameplayPanel"));
	}

	[Fact]
	public void Player_damage_colours_the_health_bar_and_an_empty_bar_fails_the_level()
	{
		Play.Game();
		FPSPlayer player = Play.Get<FPSPlayer>("Player");
		Image bar = Play.Get<Image>("HealthBar");
		Assert.Equal(Color.green, bar.color);

		// Damage is out of 100: 35 leaves the bar at 0.65 and yellow, 65 in all turns it red, and
		// 105 leaves -5 hit points while the Image stub clamps fillAmount to 0.
		player.ApplyDamage(35, null, false);
		Assert.Equal(0.65f, bar.fillAmount, 3);
		Assert.Equal(Color.yellow, bar.color);
		Assert.True(Play.Shown("Pain"));
		player.ApplyDamage(30, null, false);
		Assert.Equal(Color.red, bar.color);
		player.ApplyDamage(40, null, false);
		Assert.Equal(0f, bar.fillAmount);
		Assert.Equal(-5f, player.hitPoints);

		Engine.Run(0.3f);
		Assert.True(Play.Shown("FailPanel"));
		// A completion that comes after the failure must not bring up the complete panel, even 8 s
		// later.
		Hud.GameCompleted();
		Engine.Run(8);
		Assert.False(Play.Shown("CompletePanel"));
	}

	[Fact]
	public void Game_completed_shows_the_complete_panel_once_and_ignores_a_later_fail()
	{
		Play.Game();
		Hud.GameCompleted();
		// Called twice to check that it acts only once. The later GameFailed must show no fail
		// panel.
		Hud.GameCompleted();
		Engine.Run(2.1f);
		Assert.Equal("GameComplete", Game_Controller.Instance.ref_soundController.ref_AudioSourceFX.lastClip.name);
		Hud.GameFailed();
		Engine.Run(5);
		Assert.True(Play.Shown("CompletePanel"));
		Assert.False(Play.Shown("FailPanel"));
	}

	[Fact]
	public void Medkit_refills_the_health_bar_while_one_is_left()
	{
		Play.Game();
		Assert.Equal("1", Play.Get<Text>("MedkitsLeft").text);
		Image bar = Play.Get<Image>("HealthBar");
		// 70 damage leaves the bar at 0.3. The one medkit refills it, and once none are left a
		// second refill leaves 0.3 in place.
		Hud.damage_HealthBAR(70);

		Hud.consume_Health();
		Assert.Equal(1f, bar.fillAmount);
		Assert.Equal(Color.green, bar.color);
		Assert.Equal("0", Play.Get<Text>("MedkitsLeft").text);
		Engine.Run(1.1f);
		Assert.Equal(115f, Hud.oxygen_Value);

		Hud.damage_HealthBAR(70);
		Hud.consume_Health();
		Assert.Equal(0.3f, bar.fillAmount, 3);
	}

	[Fact]
	public void Ammo_text_and_zoom_show_on_the_hud()
	{
		Play.Game();
		Hud.set_Ammos_Status(12, 90);
		Assert.Equal("12/90", Play.Get<Text>("Ammo").text);
		Hud.zoom();
		Assert.False(Play.Get<Image>("CrossHair").enabled);
		Hud.zoom();
		Assert.True(Play.Get<Image>("CrossHair").enabled);
	}

	[Fact]
	public void Jump_pulses_once_a_second()
	{
		Play.Game();
		Hud.jump();
		Assert.True(Hud.can_Jump);
		// Ten frames after a jump, can_Jump is false and another jump is refused. After 1.2 s in
		// all, a jump is allowed again.
		Engine.Run(0.2f);
		Assert.False(Hud.can_Jump);
		Hud.jump();
		Assert.False(Hud.can_Jump);
		Engine.Run(1);
		Hud.jump();
		Assert.True(Hud.can_Jump);
	}

	[Fact]
	public void Mode_change_button_waits_two_seconds()
	{
		Play.Game();
		Hud.zoom();
		// Changing weapon while zoomed brings the crosshair back and locks the ChangeMode button
		// for about 2 s.
		Hud.weaponChange();
		Assert.True(Play.Get<Image>("CrossHair").enabled);
		Assert.False(Play.Get<Button>("ChangeMode").interactable);
		Engine.Run(2.1f);
		Assert.True(Play.Get<Button>("ChangeMode").interactable);
	}

	[Theory]
	[InlineData(1, "Soldier1", "Soldier2", 2, 1)]
	[InlineData(2, "Soldier3", "Soldier4", 1, 2)]
	public void Last_enemy_down_completes_the_level_and_opens_the_next_one(int level, string first, string last, int levelsOpen, int missionsOpen)
	{
		Play.Game(level);
		Assert.Equal(level == 1, Play.Shown("Level1"));
		Assert.Equal(level == 2, Play.Shown("Level2"));

		Play.Get<Enemy_AI_Human>(first).ApplyDamage(100);
		// Run(7.2f) is 360 frames. Killing only the first soldier must not complete the level.
		Engine.Run(7.2f);
		Assert.False(Play.Shown("CompletePanel"));
		Play.Get<Enemy_AI_Human1>(last).ApplyDamage(100);
		Engine.Run(7.2f);
		Assert.True(Play.Shown("CompletePanel"));
		// GetInt defaults to 1 here, so a value of 1 may only mean that the key was never saved.
		Assert.Equal(levelsOpen, PlayerPrefs.GetInt("Mission0Levels", 1));
		Assert.Equal(missionsOpen, PlayerPrefs.GetInt("UnlockedMissions", 1));
	}

	[Fact]
	public void Mission_1_win_opens_its_level_2_and_no_mission()
	{
		Play.Menu();
		PlayerPrefs.SetInt("UnlockedMissions", 2);
		Play.Screen(1);
		Play.Get<Mission_SelectionUI>("MissionSelect").ButtonClicked(1);
		Play.Wait();
		Play.Get<Store_ScreenUI>("Store").continueBtn();
		Play.Wait();
		Play.Get<Enemy_AI_Human>("Soldier1").ApplyDamage(100);
		Play.Get<Enemy_AI_Human1>("Soldier2").ApplyDamage(100);
		Engine.Run(7.2f);

		Assert.True(Play.Shown("CompletePanel"));
		Assert.Equal(2, PlayerPrefs.GetInt("Mission1Levels", 1));
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedMissions", 1));
	}
}
