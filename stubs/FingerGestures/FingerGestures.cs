// Stand-in for FingerGestures: drag recognizers and finger-down detectors whose events the host raises (FingerGestures.RaiseDrag, RaiseFingerDown).
using System.Collections.Generic;
using UnityEngine;

public enum ContinuousGesturePhase { None, Started, Updated, Ended }

public delegate void GestureEventHandler<T>(T gesture);
public delegate void FingerEventHandler<T>(T eventData);

public class DragGesture
{
	public ContinuousGesturePhase Phase { get; internal set; }
	public Vector2 StartPosition { get; internal set; }
	public Vector2 Position { get; internal set; }
}

public class FingerDownEvent
{
	public FingerGestures.Finger Finger { get; internal set; }
	public Vector2 Position { get; internal set; }
	public GameObject Selection { get; internal set; }
}

/// <summary>
/// Only Raise moves this recognizer; FingerGestures' own DragRecognizer reads touch and mouse input
/// itself each frame, and its gesture also carries more than these three values.
/// </summary>
public class DragRecognizer : MonoBehaviour
{
	internal static readonly List<DragRecognizer> enabled = new List<DragRecognizer>();
	readonly DragGesture gesture = new DragGesture();

	public event GestureEventHandler<DragGesture> OnGesture;

	void OnEnable() { enabled.Add(this); }
	void OnDisable() { enabled.Remove(this); }

	// Started takes the start position; Updated and Ended keep it and move Position.
	public void Raise(ContinuousGesturePhase phase, Vector2 position)
	{
		if (phase == ContinuousGesturePhase.Started) gesture.StartPosition = position;
		gesture.Phase = phase;
		gesture.Position = position;
		if (OnGesture != null) OnGesture(gesture);
	}
}

/// <summary>
/// Fires only when Raise is called; the FingerGestures detector watches finger input itself.
/// </summary>
public class FingerDownDetector : MonoBehaviour
{
	internal static readonly List<FingerDownDetector> enabled = new List<FingerDownDetector>();

	public event FingerEventHandler<FingerDownEvent> OnFingerDown;

	void OnEnable() { enabled.Add(this); }
	void OnDisable() { enabled.Remove(this); }

	public void Raise(int finger, Vector2 position, GameObject selection)
	{
		if (OnFingerDown != null) OnFingerDown(new FingerDownEvent { Finger = new FingerGestures.Finger(finger), Position = position, Selection = selection });
	}
}

public static class FingerGestures
{
	public class Finger
	{
		public Finger(int index) { Index = index; }
		public int Index { get; private set; }
		public override string ToString() { return "Finger" + Index; }
	}

	// One step of a drag (Started, then Updated moves, then Ended) on every enabled DragRecognizer.
	public static void RaiseDrag(ContinuousGesturePhase phase, Vector2 position)
	{
		foreach (DragRecognizer r in DragRecognizer.enabled.ToArray()) r.Raise(phase, position);
	}

	public static void RaiseFingerDown(int finger, Vector2 position, GameObject selection)
	{
		foreach (FingerDownDetector d in FingerDownDetector.enabled.ToArray()) d.Raise(finger, position, selection);
	}
}
