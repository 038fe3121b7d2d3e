// Stand-in for the game engine's animation (UnityEngine): legacy clips that play for their length, and an Animator with states and bools.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum QueueMode { CompleteOthers }

	public sealed class AnimationClip : Object
	{
		/// <summary>Seconds the clip plays.</summary>
		public float length;
	}

	public sealed class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		readonly Queue<string> queued = new Queue<string>();
		string playing;
		float time;

		public void AddClip(AnimationClip clip, string newName) => clips[newName] = clip;
		public AnimationClip GetClip(string name) => clips.TryGetValue(name, out AnimationClip clip) ? clip : null;

		public bool Play(string animation)
		{
			if (!clips.ContainsKey(animation)) return false;
			playing = animation;
			time = 0;
			queued.Clear();
			return true;
		}

		/// <summary>Goes on with the clip when it is playing already.</summary>
		public void CrossFade(string animation)
		{
			if (!IsPlaying(animation)) Play(animation);
		}

		public void PlayQueued(string animation, QueueMode queue)
		{
			if (playing == null) Play(animation);
			else queued.Enqueue(animation);
		}

		public bool IsPlaying(string name) => playing == name && playing != null;

		internal void Advance(float deltaTime)
		{
			if (playing == null || !enabled) return;
			time += deltaTime;
			if (time < clips[playing].length) return;
			playing = null;
			if (queued.Count > 0) { string next = queued.Dequeue(); playing = next; time = 0; }
		}
	}

	/// <summary>Play switches the state; the behaviours that the host attached to a state hear when it is entered and left.</summary>
	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<string, List<StateMachineBehaviour>> behaviours = new Dictionary<string, List<StateMachineBehaviour>>();
		string state;

		public void AddBehaviour(string stateName, StateMachineBehaviour behaviour)
		{
			if (!behaviours.ContainsKey(stateName)) behaviours[stateName] = new List<StateMachineBehaviour>();
			behaviours[stateName].Add(behaviour);
		}

		public void Play(string stateName)
		{
			if (state == stateName) return;
			string old = state;
			state = stateName;
			if (old != null && behaviours.TryGetValue(old, out var leaving))
				foreach (StateMachineBehaviour b in leaving) b.OnStateExit(this, default, 0);
			if (behaviours.TryGetValue(stateName, out var entering))
				foreach (StateMachineBehaviour b in entering) b.OnStateEnter(this, default, 0);
		}

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
	}
}
