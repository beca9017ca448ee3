using UnityEngine;

/// <summary>
/// Gives a behaviour one live instance: the one in the scene, or one made on first use.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<T> ();
				if (_instance == null)
				{
					_instance = new GameObject (typeof(T).Name).AddComponent<T> ();
				}
			}
			return _instance;
		}
	}
}
