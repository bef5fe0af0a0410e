using UnityEngine;

/// <summary>
/// Script of the first scene: starts the SDK, places the scene's camera and touch input (the
/// prefab StartScene) and loads the first interface.
/// </summary>
public class GameStart : MonoBehaviour
{
	void Awake()
	{
		new GameObject("JALSAVIOManager").AddComponent<JALSAVIOManager>();
		Object.Instantiate(Resources.Load<GameObject>("StartScene"));
	}

	void Start()
	{
		SingletonManagerBase<LoaderManager>.GetInstance().Load(FUIInterfaceId.Cover);
	}
}
