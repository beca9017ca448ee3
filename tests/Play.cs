using System.Linq;
using UnityEngine;

/// <summary>Starts the example's scenes and looks up their objects, shown or hidden.</summary>
static class Play
{
	public static void Menu()
	{
		Engine.Reset();
		Scenes.Register();
		Engine.LoadScene("Menu");
		Engine.Frame();
	}

	/// <summary>From the menu, through mission and level select, into the game scene at the given level.</summary>
	public static void Game(int level = 1)
	{
		Menu();
		Screen(1);
		Screen(2);
		Game_Controller.Instance.selected_Level = level;
		Engine.LoadScene("Game");
		Engine.Frame();
		Engine.Frame();
	}

	public static void Screen(int index)
	{
		ActionHandler.setUIScreen(index);
		Engine.Frame();
	}

	public static GameObject Obj(string name) => Engine.Objects.First(o => o.name == name);

	public static T Get<T>(string name) where T : class => Obj(name).GetComponent<T>();

	public static bool Shown(string name) => GameObject.Find(name) != null;

	/// <summary>Clicks with the 0.1 s wait of the screens' buttons run out.</summary>
	public static void Wait() => Engine.Run(0.2f);
}
