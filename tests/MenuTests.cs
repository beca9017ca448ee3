using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	static T Find<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();

	static void Menu()
	{
		Engine.Reset();
		Scenes.Register();
		Engine.LoadScene("Menu");
		Engine.Frame();
	}

	[Fact]
	public void Setting_opens_the_settings_dialog_and_hides_the_backdrop()
	{
		Menu();

		Find<MainMenuUI>("MainMenu").ButtonClicked("Setting");
		Engine.Run(0.2f);

		Assert.True(GameObject.Find("SettingDialog") != null);
		Assert.Null(GameObject.Find("Backdrop"));
	}
}
