using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.SetActive(active);
		return go.AddComponent<T>();
	}

	[Fact]
	public void Setting_opens_the_settings_dialog_and_hides_the_backdrop()
	{
		Engine.Reset();
		Engine.AddScene("Menu", () =>
		{
			GameObject gc = new GameObject("Game_Controller");
			gc.AddComponent<Game_Controller>();
			gc.AddComponent<Constants>();
			SoundController sound = gc.AddComponent<SoundController>();
			sound.ref_AudioSourceBG = gc.AddComponent<AudioSource>();
			sound.ref_AudioSourceFX = gc.AddComponent<AudioSource>();
			Handle_fakeWorld world = Add<Handle_fakeWorld>("Fake_World");
			world.ref_world = new GameObject("Backdrop");
			MainMenuUI menu = Add<MainMenuUI>("MainMenu");
			menu.ref_soldier = new GameObject("Soldier");
			Setting_Screen settings = Add<Setting_Screen>("SettingDialog", menu.gameObject, false);
			menu.SettingDialouge = settings.gameObject;
			settings.ref_soldier = menu.ref_soldier;
			settings.Sound_btn = Add<Image>("Sound").gameObject;
			settings.Music_btn = Add<Image>("Music").gameObject;
			settings.sensitivity_Slider = Add<Slider>("Sensitivity");
			menu.ExitDialouge = new GameObject("ExitDialog");
			menu.Video_Dialouge = new GameObject("VideoDialog");
			menu.Language_Pannel = new GameObject("LanguagePanel");
		});
		Engine.LoadScene("Menu");
		Engine.Frame();

		GameObject.Find("MainMenu").GetComponent<MainMenuUI>().ButtonClicked("Setting");
		Engine.Run(0.2f);

		Assert.True(GameObject.Find("SettingDialog") != null);
		Assert.Null(GameObject.Find("Backdrop"));
	}
}
