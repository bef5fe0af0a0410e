// Stand-in for UnityEngine.ParticleSystem: holds whether it plays and emits; draws nothing.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		bool emitting = true;

		public bool loop = true;
		public bool isPlaying { get; private set; }
		public EmissionModule emission { get { return new EmissionModule(this); } }

		// Like Unity, Play and Stop act on the child systems too unless told otherwise.
		public void Play() { Play(true); }
		public void Play(bool withChildren) { foreach (var p in Tree(withChildren)) p.isPlaying = true; }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { foreach (var p in Tree(withChildren)) p.isPlaying = false; }
		ParticleSystem[] Tree(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }

		public struct EmissionModule
		{
			readonly ParticleSystem system;
			internal EmissionModule(ParticleSystem system) { this.system = system; }
			public bool enabled { get { return system.emitting; } set { system.emitting = value; } }
		}
	}
}
