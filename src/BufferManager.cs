using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Timed power-ups of a run. Each buffer counts up while the game runs and is removed when its
/// time is over; adding one that is active restarts its time. GameManager applies the effects.
/// </summary>
public class BufferManager : SingletonManagerBase<BufferManager>
{
	private const float DOUBLE_SCORE_TIME = 10f;
	private const float DIZZINESS_TIME = 3f;

	private List<BufferState> _buffers = new List<BufferState>();

	public void StartGame()
	{
		_buffers.Clear();
	}

	/// <summary>
	/// Removes every active buffer, so its effect is taken back as when it expires.
	/// </summary>
	public void ReleaseGame()
	{
		for (int i = _buffers.Count - 1; i >= 0; i--)
		{
			RemoveAt(i);
		}
	}

	public void AddBuffer(BufferType type)
	{
		BufferState state = GetBuffer(type);
		if (state != null)
		{
			state.timeCount = 0;
			return;
		}
		// A new plane waits until the last flight has landed: its fall still holds the old plane.
		if (type == BufferType.Prop_Plane && GameManager.IsFly())
		{
			return;
		}
		state = new BufferState();
		state.type = type;
		state.durationTime = GetDuration(type);
		state.timeCount = 0;
		_buffers.Add(state);
		SingletonManagerBase<GameManager>.GetInstance().PostAddBuffer(state);
	}

	public void RemoveBuffer(BufferType type)
	{
		for (int i = 0; i < _buffers.Count; i++)
		{
			if (_buffers[i].type == type)
			{
				RemoveAt(i);
				return;
			}
		}
	}

	private BufferState GetBuffer(BufferType type)
	{
		for (int i = 0; i < _buffers.Count; i++)
		{
			if (_buffers[i].type == type)
			{
				return _buffers[i];
			}
		}
		return null;
	}

	private void RemoveAt(int index)
	{
		BufferState state = _buffers[index];
		_buffers.RemoveAt(index);
		SingletonManagerBase<GameManager>.GetInstance().PostRemoveBuffer(state);
	}

	/// <summary>
	/// The four props last as long as PropValueInfoPO gives for the hero's level of that prop.
	/// </summary>
	private float GetDuration(BufferType type)
	{
		int propId = 0;
		switch (type)
		{
			case BufferType.Prop_Double: propId = 1; break;
			case BufferType.Prop_Helmet: propId = 2; break;
			case BufferType.Prop_Magnet: propId = 3; break;
			case BufferType.Prop_Plane: propId = 4; break;
			case BufferType.Prop_DoubleScore: return DOUBLE_SCORE_TIME;
			case BufferType.Dizziness: return DIZZINESS_TIME;
		}
		PropValueInfoPO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PropValueInfoPO>(propId);
		int level = SingletonManagerBase<PlayerManager>.GetInstance().GetBufferPropLevel(type);
		return po.duration[Mathf.Clamp(level, 0, po.duration.Count - 1)];
	}

	protected override void Update()
	{
		if (!GameManager.IsRun())
		{
			return;
		}
		for (int i = _buffers.Count - 1; i >= 0; i--)
		{
			BufferState state = _buffers[i];
			state.timeCount += Time.deltaTime;
			if (state.timeCount >= state.durationTime)
			{
				RemoveAt(i);
			}
		}
	}
}
