/*
 * Exercises the game's enemy, animal, target, weapon-button, texture, marker and effect scripts
 * inside the stub engine. Each test begins with Play.Game(), moves time with Engine.Frame,
 * Engine.Run or the local Until helper, and checks the scripts' public fields, the Animator and
 * Animation names, and what Play reports. Time passes only when a test runs frames, at FrameTime
 * (0.02 s) each, so Run(0.5f) is 25 frames. All Engine state is static.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests
{
	/// <summary>
	/// Evaluated on every use rather than cached, so each read gets the Player object that exists
	/// at that moment.
	/// </summary>
	static Transform Player => Play.Obj("Player").transform;

	/// <summary>Runs frames until the condition holds, at most the given seconds.</summary>
	static void Until(Func<bool> condition, float seconds)
	{
		// The condition is checked before each frame, so one that already holds runs no frame at
		// all. Frames step by FrameTime, so a 5 s limit allows about 250 frames, and the final
		// Assert fails the test if the time runs out.
		for (float t = 0; t < seconds && !condition(); t += Engine.FrameTime) Engine.Frame();
		Assert.True(condition());
	}

	[Fact]
	public void Soldier_patrols_then_a_wound_turns_it_on_the_player_and_it_fires_retreats_and_dies()
	{
		Play.Game();
		Enemy_AI_Human soldier = Play.Get<Enemy_AI_Human>("Soldier1");
		Animator anim = soldier.GetComponent<Animator>();
		Vector3 start = soldier.transform.position;
		Engine.Run(0.5f);
		Assert.Equal(Enemy_AI_Human.enemyStatus.petroling, soldier.ref_enemyStatus);
		Assert.Equal("WalkCarryRifle1", anim.state);
		Assert.NotEqual(start, soldier.transform.position);

		// The test expects a 10-point wound to leave the soldier happy, and 20 more to make it
		// aggressive and set the scene controller's EnemyAggresiveMode flag.
		soldier.ApplyDamage(10);
		Assert.Equal(Enemy_AI_Human.enemyMode.happy, soldier.ref_enemyMode);
		soldier.ApplyDamage(20);
		Assert.Equal(Enemy_AI_Human.enemyMode.aggressive, soldier.ref_enemyMode);
		Assert.True(Game_Controller.Instance.ref_Scene_Controller.EnemyAggresiveMode);
		Engine.Frame();
		Assert.Equal(Enemy_AI_Human.enemyStatus.chasing, soldier.ref_enemyStatus);
		Assert.Equal("RunCarryRifle", anim.state);

		Until(() => soldier.ref_enemyStatus == Enemy_AI_Human.enemyStatus.attacking, 5);
		Assert.True(Vector3.Distance(soldier.transform.position, Player.position) < soldier.firing_dist + 1);
		Assert.True(Play.Shown("Soldier1Muzzle"));
		Until(() => soldier.ref_enemyStatus == Enemy_AI_Human.enemyStatus.fake_chasing, 4.1f);
		// This is measured from the 100 hit points the player is expected to start with. The test
		// wants some damage, in a total divisible by 2.
		float hurt = 100 - Play.Get<FPSPlayer>("Player").hitPoints;
		Assert.True(hurt > 0 && hurt % 2 == 0);
		Until(() => soldier.ref_enemyStatus == Enemy_AI_Human.enemyStatus.fake_attacking, 5);
		Assert.Equal("CrouchShot 0", anim.state);
		Until(() => soldier.ref_enemyStatus == Enemy_AI_Human.enemyStatus.chasing, 8);

		AI ai = soldier.GetComponent<AI>();
		soldier.ApplyDamage(100);
		Assert.Equal(Enemy_AI_Human.enemyStatus.death, soldier.ref_enemyStatus);
		Assert.StartsWith("Death", anim.state);
		Assert.DoesNotContain(ai, Play.Get<NPCRegistry>("NPCRegistry").Npcs);
		Assert.Equal("Untagged", soldier.gameObject.tag);
		// Run(3.1f) is 155 frames. A destroyed object compares equal to null through Object's ==
		// operator, so this checks that the delayed destroy has run.
		Engine.Run(3.1f);
		Assert.True(soldier == null);
	}

	[Fact]
	public void Soldier_turns_on_a_player_on_a_roof_and_the_frame_ends()
	{
		Play.Game();
		Enemy_AI_Human soldier = Play.Get<Enemy_AI_Human>("Soldier1");
		// A player 10 units up is off the stub nav-mesh, whose SamplePosition fails when the
		// height exceeds maxDistance. Running the frame on a task lets the test fail after 5 s
		// instead of hanging if that frame never returns.
		Player.position = new Vector3(0, 10, 0);
		soldier.alert_Enemy();
		Assert.True(Task.Run(Engine.Frame).Wait(5000));
		Assert.Equal(Enemy_AI_Human.enemyStatus.chasing, soldier.ref_enemyStatus);
	}

	[Fact]
	public void Soldier_fire_hurts_more_from_level_twelve()
	{
		Play.Game();
		Game_Controller.Instance.selected_Level = 12;
		Enemy_AI_Human soldier = Play.Get<Enemy_AI_Human>("Soldier1");
		soldier.alert_Enemy();
		Until(() => Play.Get<FPSPlayer>("Player").hitPoints < 100, 6);
		// At level 12, the first frame in which the player is hurt must leave exactly 91 of the
		// 100 points.
		Assert.Equal(91f, Play.Get<FPSPlayer>("Player").hitPoints);
	}

	[Fact]
	public void Soldier1_turns_on_a_near_player_attacks_fakes_a_chase_and_ignores_hits_once_dead()
	{
		Play.Game();
		Enemy_AI_Human1 soldier = Play.Get<Enemy_AI_Human1>("Soldier2");
		Animator anim = soldier.GetComponent<Animator>();
		Engine.Frame();
		Assert.Equal(Enemy_AI_Human1.enemyMode.happy, soldier.ref_enemyMode);

		Player.position = soldier.transform.position + new Vector3(12, 0, 0);
		Engine.Frame();
		Assert.Equal(Enemy_AI_Human1.enemyMode.aggressive, soldier.ref_enemyMode);
		Assert.Equal(Enemy_AI_Human1.enemyStatus.chasing, soldier.ref_enemyStatus);
		Until(() => soldier.ref_enemyStatus == Enemy_AI_Human1.enemyStatus.attacking, 2);
		Assert.Equal("ShotRifle1", anim.state);
		// lastClip holds whichever clip the FX source last played, by Play or PlayOneShot.
		Assert.Equal("CageHit", Game_Controller.Instance.ref_soundController.ref_AudioSourceFX.lastClip.name);
		Engine.Run(4.1f);
		Assert.NotEqual(Enemy_AI_Human1.enemyStatus.attacking, soldier.ref_enemyStatus);
		Until(() => soldier.ref_enemyStatus == Enemy_AI_Human1.enemyStatus.fake_attacking, 3);
		Until(() => soldier.ref_enemyStatus == Enemy_AI_Human1.enemyStatus.chasing, 4.1f);

		soldier.ApplyDamage(100);
		Assert.Equal("death", anim.state);
		soldier.ApplyDamage(50);
		Assert.Equal(0f, soldier.health);
	}

	[Fact]
	public void Animal_follows_its_target()
	{
		Play.Game();
		GameObject wolf = Play.Obj("Wolf");
		float before = Vector3.Distance(wolf.transform.position, Player.position);
		wolf.GetComponent<Animal_Enemy_Handler>().isEnemy_Near_to_Player = true;
		Engine.Run(1);
		Assert.True(Vector3.Distance(wolf.transform.position, Player.position) < before - 1);
		// destination returns the target flattened to height 0, so this equality also needs the
		// player to be at height 0.
		Assert.Equal(Player.position, wolf.GetComponent<NavMeshAgent>().destination);
	}

	[Fact]
	public void Shot_dummy_and_hostage_fall()
	{
		Play.Game();
		Play.Get<EnemyScript>("Dummy").isShot = true;
		Play.Get<HostageScript>("Hostage").isShot = true;
		Engine.Frame();
		Assert.Equal("DummyDown", Play.Get<Animation>("Dummy").playing);
		Assert.Equal("DummyDown", Play.Get<Animation>("Hostage").playing);
	}

	[Fact]
	public void Weapon_buttons_cycle_with_wrap_around()
	{
		Play.Game();
		Change_Weapons_Button buttons = Play.Get<Change_Weapons_Button>("WeaponButtons");
		Assert.True(Play.Shown("WeaponButton1"));
		buttons.Next_button();
		Assert.True(Play.Shown("WeaponButton2"));
		Assert.False(Play.Shown("WeaponButton1"));
		// Three buttons are expected: going back from 2 gives 1, and going back again wraps round
		// to 3.
		buttons.Back_button();
		buttons.Back_button();
		Assert.True(Play.Shown("WeaponButton3"));
		Assert.False(Play.Shown("WeaponButton1"));
	}

	[Fact]
	public void Body_gets_its_two_textures()
	{
		Play.Game();
		Material[] materials = Play.Get<SkinnedMeshRenderer>("Body").materials;
		Assert.Equal("CamoTexture", materials[2].mainTexture.name);
		Assert.Equal("SkinTexture", materials[3].mainTexture.name);
	}

	[Fact]
	public void Marker_leaves_its_parent_and_shows_on_the_map_later()
	{
		Play.Game();
		GameObject marker = Play.Obj("Marker");
		Engine.Run(0.1f);
		Assert.Null(marker.transform.parent);
		Assert.False(marker.GetComponent<MapMarker>().enabled);
		Engine.Run(3);
		Assert.True(marker.GetComponent<MapMarker>().enabled);
	}

	[Fact]
	public void Muzzle_flash_and_impact_go_after_their_times()
	{
		Play.Game();
		GameObject impact = Play.Obj("Impact");
		Assert.DoesNotContain(Engine.Objects, o => o.name == "MuzzleFlash");
		// 1490 frames reach 29.8 s of game time with the impact still alive. Fifteen more frames
		// reach 30.1 s, so its delayed destroy falls between the two.
		Engine.Run(29.8f);
		Assert.True(impact != null);
		Engine.Run(0.3f);
		Assert.True(impact == null);
	}
}
