using UnityEngine;

/// <summary>
/// Inspector holder for a level id and a test flag.
/// </summary>
public class ExportLevelId : MonoBehaviour {

    public bool isRunTest = false;
    public int levelId = 1;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
