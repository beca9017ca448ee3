// Stand-in for the Unity engine (not Unity itself): objects, components and behaviours,
// just enough for the game's scripts to run as Unity runs them. Engine.cs drives them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool IsDestroyed => destroyed;

		static bool Alive(Object o) => !(o is null) && !o.IsDestroyed;

		/// <summary>A destroyed object compares equal to null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b)
		{
			if (b is null) return !Alive(a);
			if (a is null) return !Alive(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static implicit operator bool(Object o) => Alive(o);

		public override bool Equals(object other) => other is Object o ? this == o : other is null && !Alive(this);

		public override int GetHashCode() => base.GetHashCode();

		public override string ToString() => name;

		/// <summary>Destroys the object now, or after t seconds of game time.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			// Even with t of 0, Unity keeps the object until the end of the current frame. Here it
			// is destroyed at once.
			if (obj is null) return;
			if (t > 0f) Engine.DestroyLater(obj, t);
			else Engine.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T t) return t;
			return null;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.Register(this);
		}

		public GameObject gameObject => this;

		public bool activeSelf => active;

		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.ActivationChanged(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour mb && !Engine.loading && activeInHierarchy) Engine.Wake(mb);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return null;
		}

		public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.Subtree(this))
				if (go.activeInHierarchy) found.AddRange(go.components.OfType<T>());
			return found.ToArray();
		}

		/// <summary>Finds an active object by name.</summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal override bool IsDestroyed => destroyed || gameObject.destroyed;

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// This is a plain field, so moving a parent does not move its children. In Unity, position
		/// is a world position that follows the parent.
		/// </summary>
		public Vector3 position;
		public Vector3 forward = new Vector3(0, 0, 1);

		public Transform parent
		{
			get => _parent;
			set
			{
				bool was = gameObject.activeInHierarchy;
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
				if (was != gameObject.activeInHierarchy) Engine.ActivationChanged(gameObject);
			}
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			if (d.magnitude > 0f) forward = d.normalized;
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get => _enabled;
			set
			{
				_enabled = value;
				if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
				{
					if (value) Engine.Wake(mb); else Engine.Sleep(mb);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;

		public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time, -1f);

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Schedule(this, methodName, time, repeatRate);

		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);

		/// <summary>Runs the routine now up to its first yield, then on later frames.</summary>
		public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
		{
			// Unity refuses to start a coroutine on an inactive object; this stub starts it
			// anyway.
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.Step(c);
			return c;
		}

		public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);

		public static void print(object message) => Debug.Log(message);
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal System.Collections.IEnumerator routine;
		internal double resumeAt;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A wait in real time, which runs on while timeScale is 0.</summary>
	public class WaitForSecondsRealtime
	{
		internal readonly float seconds;

		public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
