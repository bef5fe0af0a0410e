using UnityEngine;

/// <summary>
/// One sound on its AudioSource. Type 1 sounds are music and follow the music switch, the others
/// the sound switch. repeatType 1 plays once and any other loops; a sound with a time releases
/// itself after it, and ReSoleTime starts that time again. Release gives the object back to the
/// audio pool, or destroys it when the sound has no pool.
/// </summary>
public class SoundNode : MonoBehaviour
{
	private const int TYPE_MUSIC = 1;
	private const int REPEAT_ONCE = 1;
	private const int REPEAT_SOLE = 3;

	public bool isRelease;
	private SoundInfoPO _info;
	private int _soleId;
	private AudioSource _source;
	private float _timeCount;
	private float _fadeFrom;
	private float _fadeTo;
	private float _fadeTime;
	private float _fadeCount;

	public SoundInfoPO Info
	{
		get { return _info; }
	}

	void Awake()
	{
		_source = BXMonoUtil.GetOrAddComponent<AudioSource>(gameObject);
		NotificationCenter.DefaultCenter().AddObserver(this, NotifUpdateOff, NotifName.AUDIO_UPDATE_OFF);
	}

	void OnDestroy()
	{
		NotificationCenter.DefaultCenter().RemoveObserver(this);
	}

	public void SetSoundInf(SoundInfoPO po, int soleId)
	{
		_info = po;
		_soleId = soleId;
		_timeCount = 0;
		isRelease = false;
	}

	/// <summary>
	/// Starts the sound, rising from silence to its volume over fadeTime.
	/// </summary>
	public void Play(float fadeTime)
	{
		_source.loop = _info.repeatType != REPEAT_ONCE;
		_source.volume = 0;
		Fade(_info.volume, fadeTime);
		UpdateMute();
		_source.Play();
	}

	public void ReSoleTime()
	{
		_timeCount = 0;
	}

	/// <summary>
	/// Fades the sound out over time; it keeps playing silently until released.
	/// </summary>
	public void VolumeSmall(float time)
	{
		Fade(0, time);
	}

	public void Release()
	{
		if (isRelease)
		{
			return;
		}
		isRelease = true;
		_source.Stop();
		if (_info.repeatType == REPEAT_SOLE)
		{
			AudioManager.GetInstance().RemoveSoleSound((SoundId)_info.id, _soleId);
		}
		if (_info.poolsize > 0)
		{
			AudioManager.GetInstance().Despawn(transform);
		}
		else
		{
			SingletonManagerBase<ResPrefabManager>.GetInstance().Dispose(gameObject);
		}
	}

	private void Fade(float to, float time)
	{
		_fadeFrom = _source.volume;
		_fadeTo = to;
		_fadeTime = time;
		_fadeCount = 0;
		if (time <= 0)
		{
			_source.volume = to;
		}
	}

	private void NotifUpdateOff(Notification notif)
	{
		if (_info != null)
		{
			UpdateMute();
		}
	}

	private void UpdateMute()
	{
		_source.mute = !(_info.type == TYPE_MUSIC ? Constant.IsBGMOn : Constant.IsSoundOn);
	}

	void Update()
	{
		if (isRelease || _info == null)
		{
			return;
		}
		float dt = Time.unscaledDeltaTime;
		if (_fadeCount < _fadeTime)
		{
			_fadeCount += dt;
			_source.volume = Mathf.Lerp(_fadeFrom, _fadeTo, _fadeCount / _fadeTime);
		}
		if (_info.time > 0)
		{
			_timeCount += dt;
			if (_timeCount >= _info.time)
			{
				Release();
			}
		}
		else if (!_source.loop && !_source.isPlaying)
		{
			Release();
		}
	}
}
