// Stand-in for UnityEngine.AnimationCurve: keys joined by cubic Hermite segments, held flat before the first and after the last.
using System;

namespace UnityEngine
{
	public class AnimationCurve
	{
		Keyframe[] sorted;

		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		public Keyframe[] keys
		{
			get { return (Keyframe[])sorted.Clone(); }
			set
			{
				sorted = (Keyframe[])(value ?? new Keyframe[0]).Clone();
				Array.Sort(sorted, (a, b) => a.time.CompareTo(b.time));
			}
		}
		public int length { get { return sorted.Length; } }

		public float Evaluate(float time)
		{
			if (sorted.Length == 0) return 0f;
			if (time <= sorted[0].time) return sorted[0].value;
			int i = 1;
			while (i < sorted.Length && sorted[i].time < time) i++;
			if (i == sorted.Length) return sorted[i - 1].value;
			Keyframe k0 = sorted[i - 1], k1 = sorted[i];
			float dt = k1.time - k0.time, s = (time - k0.time) / dt, s2 = s * s, s3 = s2 * s;
			// Tangents are used as given: Unity holds a segment at its first key's value when a
			// tangent is infinite, but this formula makes no such step.
			return (2f * s3 - 3f * s2 + 1f) * k0.value + (s3 - 2f * s2 + s) * k0.outTangent * dt
				+ (3f * s2 - 2f * s3) * k1.value + (s3 - s2) * k1.inTangent * dt;
		}
	}
}
