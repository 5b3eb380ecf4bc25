// Stand-in for the Unity engine: the host that runs the frames, keeps the scenes and assets, and takes the player's input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 60f;
		const float Gravity = 9.81f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<Invocation> invocations = new List<Invocation>();
		static List<Object> doomed = new List<Object>();
		static HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();
		static List<string> sceneNames = new List<string>();
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static string nextScene;

		class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due, rate;
		}

		// Scenes are registered in build order, each with the code that builds it.
		public static void AddScene(string name, Action build)
		{
			sceneNames.Add(name);
			builders[name] = build;
		}

		// Takes a built object out of the scene and keeps it as the asset that Resources.Load finds by name.
		public static void AddAsset(string name, Object asset)
		{
			GameObject go = asset as GameObject;
			if (go != null)
				MarkAsset(go);
			assets[name] = asset;
		}

		static void MarkAsset(GameObject go)
		{
			go.asset = true;
			objects.Remove(go);
			behaviours.RemoveAll(b => b.gameObject == go);
			foreach (Transform child in go.transform.children)
				MarkAsset(child.gameObject);
		}

		// A tap is a touch that begins at the point and mouse button 0 going down there, for the next frame.
		public static void Tap(Vector2 point)
		{
			Input.tapped = true;
			Input.mousePosition = point;
		}

		// Presses a key for the next frame and holds it down for that many frames.
		public static void Press(KeyCode key, int frames)
		{
			Input.down.Add(key);
			Input.held[key] = Math.Max(1, frames);
		}

		public static void Frame()
		{
			Time.time += FrameTime * Time.timeScale;
			for (int i = 0; i < behaviours.Count; i++)
			{
				MonoBehaviour b = behaviours[i];
				if (!b.started && Running(b))
				{
					b.started = true;
					b.Call("Start");
				}
			}
			Each("Update");
			RunInvocations();
			Physics();
			foreach (Animation animation in Live<Animation>())
				animation.Advance();
			Each("LateUpdate");
			// The engine calls OnGUI for each GUI event, each after a layout of its own: the tap's, each key pressed,
			// then the repaint.
			if (Input.tapped)
				GUIEvent(EventType.MouseDown);
			foreach (KeyCode key in Input.down)
				GUIEvent(EventType.KeyDown);
			GUIEvent(EventType.Repaint);
			Input.EndFrame();
			foreach (Object obj in doomed.ToArray())
				DestroyNow(obj);
			doomed.Clear();
			if (nextScene != null)
				LoadNow();
		}

		static void GUIEvent(EventType type)
		{
			Event.current = new Event { type = EventType.Layout };
			Each("OnGUI");
			Event.current.type = type;
			Each("OnGUI");
		}

		// Clears everything, kept objects, scenes and assets too, for a new start.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null)
					DestroyNow(go);
			objects.Clear();
			behaviours.Clear();
			invocations.Clear();
			doomed.Clear();
			contacts.Clear();
			sceneNames.Clear();
			builders.Clear();
			assets.Clear();
			nextScene = null;
			Time.time = 0f;
			Time.timeScale = 1f;
			Input.held.Clear();
			Input.EndFrame();
		}

		static bool Running(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && Running(b))
					b.Call(method);
		}

		static List<T> Live<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T && !c.destroyed)
							list.Add((T)c);
			return list;
		}

		internal static GameObject Find(Func<GameObject, bool> match)
		{
			foreach (GameObject go in objects)
				if (!go.destroyed && go.activeInHierarchy && match(go))
					return go;
			return null;
		}

		internal static void Added(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (ReferenceEquals(b, null))
				return;
			behaviours.Add(b);
			b.Call("Awake");
		}

		internal static void Schedule(MonoBehaviour target, string method, float delay, float rate)
		{
			invocations.Add(new Invocation { target = target, method = method, due = Time.time + delay, rate = rate });
		}

		internal static void Cancel(MonoBehaviour target, string method)
		{
			invocations.RemoveAll(i => i.target == target && i.method == method);
		}

		// Invoke runs on scaled time and is dropped with its behaviour.
		static void RunInvocations()
		{
			invocations.RemoveAll(i => i.target.destroyed);
			foreach (Invocation invocation in invocations.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
			{
				if (invocation.target.destroyed)
					continue;
				if (invocation.rate > 0f)
					invocation.due += invocation.rate;
				else
					invocations.Remove(invocation);
				invocation.target.Call(invocation.method);
			}
		}

		// A contact counts only where one side has a Rigidbody. A trigger gets OnTriggerEnter once; other
		// contacts get OnCollisionEnter once, then OnCollisionStay each frame while they touch.
		static void Physics()
		{
			float dt = Time.deltaTime;
			foreach (NavMeshAgent agent in Live<NavMeshAgent>())
				if (agent.enabled)
					agent.Move(dt);
			List<BoxCollider> colliders = Live<BoxCollider>().Where(c => c.enabled).ToList();
			foreach (Rigidbody body in Live<Rigidbody>())
				if (!body.isKinematic)
				{
					// A body rests on a solid box that its own box overlaps and whose centre is lower.
					BoxCollider box = body.GetComponent<BoxCollider>();
					bool rests = box && box.enabled && colliders.Any(c => c.gameObject != body.gameObject && !c.isTrigger
						&& c.transform.position.y < body.transform.position.y && box.Overlaps(c));
					if (!rests)
						body.velocity.y -= Gravity * dt;
					else if (body.velocity.y < 0f)
						body.velocity.y = 0f;
					body.transform.position = body.transform.position + body.velocity * dt;
				}
			HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					BoxCollider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !a.enabled || !b.enabled || !a.GetComponent<Rigidbody>() && !b.GetComponent<Rigidbody>() || !a.Overlaps(b))
						continue;
					Tuple<Collider, Collider> pair = Tuple.Create<Collider, Collider>(a, b);
					touching.Add(pair);
					bool isNew = !contacts.Contains(pair);
					if (a.isTrigger || b.isTrigger)
					{
						if (isNew)
						{
							Send(a.gameObject, "OnTriggerEnter", b);
							Send(b.gameObject, "OnTriggerEnter", a);
						}
					}
					else
					{
						string method = isNew ? "OnCollisionEnter" : "OnCollisionStay";
						Send(a.gameObject, method, new Collision(b));
						Send(b.gameObject, method, new Collision(a));
					}
				}
			}
			contacts = touching;
		}

		static void Send(GameObject go, string method, object arg)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					((MonoBehaviour)c).Call(method, arg);
		}

		// Destroy takes effect at the end of the frame.
		internal static void Destroy(Object obj)
		{
			if (obj)
				doomed.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (ReferenceEquals(go, null))
			{
				Component c = (Component)obj;
				Remove(c);
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray())
				DestroyNow(child.gameObject);
			foreach (Component c in go.components)
				Remove(c);
			go.transform.SetParent(null);
			go.destroyed = true;
			objects.Remove(go);
		}

		static void Remove(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (!ReferenceEquals(b, null))
			{
				if (Running(b))
					b.Call("OnDisable");
				behaviours.Remove(b);
			}
			c.destroyed = true;
		}

		internal static void Load(string name)
		{
			nextScene = name;
		}

		internal static void Load(int index)
		{
			nextScene = sceneNames[index];
		}

		// Every object that is not kept goes, then the scene's builder runs.
		static void LoadNow()
		{
			string name = nextScene;
			nextScene = null;
			if (!builders.ContainsKey(name))
			{
				Debug.Log("Scene '" + name + "' couldn't be loaded: it is not registered");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.kept)
					DestroyNow(go);
			contacts.Clear();
			Application.loadedLevelName = name;
			Application.loadedLevel = sceneNames.IndexOf(name);
			builders[name]();
		}

		// A copy brings its children and components; references inside it point at the copy's own parts.
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, null, copies);
			foreach (Object c in copies.Values)
				if (c is Component && !(c is Transform))
					Fields(c.GetType(), f =>
					{
						Object value = f.GetValue(c) as Object, mapped;
						if (!ReferenceEquals(value, null) && copies.TryGetValue(value, out mapped))
							f.SetValue(c, mapped);
					});
			foreach (Object c in copies.Values.ToList())
				if (c is MonoBehaviour)
					Added((Component)c);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject go = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
			go.tag = original.tag;
			go.active = original.active;
			go.transform.SetParent(parent);
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localRotation = original.transform.localRotation;
			copies[original] = go;
			copies[original.transform] = go.transform;
			foreach (Component c in original.components)
			{
				if (c is Transform)
					continue;
				Component k = (Component)Activator.CreateInstance(c.GetType());
				Fields(c.GetType(), f => f.SetValue(k, f.GetValue(c)));
				k.gameObject = go;
				go.components.Add(k);
				copies[c] = k;
			}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, go.transform, copies);
			return go;
		}

		static void Fields(Type type, Action<FieldInfo> action)
		{
			for (Type t = type; t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					action(f);
		}
	}
}
