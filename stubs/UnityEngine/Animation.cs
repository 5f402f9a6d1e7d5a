// Stand-in for the Unity engine: an animator plays named states and runs their behaviours.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
	}

	public class StateMachineBehaviour : Object
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class Animator : MonoBehaviour
	{
		// Set by the scene: the states and the behaviours on each
		public Dictionary<string, StateMachineBehaviour[]> states = new Dictionary<string, StateMachineBehaviour[]>();
		string current;
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public float speed { get; set; } = 1;

		public void Play(string stateName)
		{
			if (current != null)
			{
				foreach (StateMachineBehaviour b in states[current])
				{
					b.OnStateExit(this, new AnimatorStateInfo(), 0);
				}
			}
			current = stateName;
			foreach (StateMachineBehaviour b in states[current])
			{
				b.OnStateEnter(this, new AnimatorStateInfo(), 0);
			}
		}

		// Layers and the time within a state are the renderer's part
		public void Play(string stateName, int layer, float normalizedTime)
		{
			Play(stateName);
		}

		public void SetBool(string name, bool value) => bools[name] = value;

		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

		private void Update()
		{
			if (current == null)
			{
				return;
			}
			foreach (StateMachineBehaviour b in states[current])
			{
				b.OnStateUpdate(this, new AnimatorStateInfo(), 0);
				b.OnStateMove(this, new AnimatorStateInfo(), 0);
			}
		}
	}
}
