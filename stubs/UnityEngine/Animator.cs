// Stand-in for UnityEngine.Animator: holds the played state and parameters; no state machine runs. A prefab description
// may give it its clips' events, "state seconds method string": once that state has played so long (time goes on
// while the animator is enabled in an active object, each frame after Update), the method is called with the string
// on the enabled MonoBehaviours of its object, as Unity calls a clip's event; and "parameter state" transitions: a bool
// set true plays that state, where the code sets only the parameter that its controller turns into the state.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		static readonly List<Animator> played = new List<Animator>();
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		string state = "";
		float stateTime;
		List<string> events = new List<string>(), transitions = new List<string>();

		public float speed = 1f;

		public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
		public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
		public void Play(string stateName, int layer, float normalizedTime)
		{
			if (stateName != state || normalizedTime >= 0f) stateTime = 0f;
			state = stateName;
			if (events.Count > 0 && !played.Contains(this)) played.Add(this);
		}

		internal static void Advance()
		{
			played.RemoveAll(a => a.destroyed);
			foreach (Animator a in played.ToArray())
			{
				if (!a.isActiveAndEnabled) continue;
				float from = a.stateTime;
				a.stateTime += Time.deltaTime * a.speed;
				foreach (string[] e in a.events.ConvertAll(e => e.Split(' ')))
				{
					float at = float.Parse(e[1], CultureInfo.InvariantCulture);
					if (e[0] == a.state && from <= at && at < a.stateTime)
						foreach (MonoBehaviour b in a.GetComponents<MonoBehaviour>())
							if (b.isActiveAndEnabled) b.Send(e[2], e[3]);
				}
			}
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }

		public void SetTrigger(string name) { parameters[name] = true; }
		public void ResetTrigger(string name) { parameters[name] = false; }
		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
			foreach (string t in transitions)
				if (value && t.Split(' ')[0] == name) Play(t.Split(' ')[1]);
		}
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool && (bool)v; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) && v is int ? (int)v : 0; }
	}
}
