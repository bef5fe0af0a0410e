using UnityEngine;

public class MB_ExampleMover : MonoBehaviour {
	public int axis;
    // Update is called once per frame
    void Update()
    {
        Vector3 v = new Vector3(5f, 5f, 5f);
        // axis must be 0, 1 or 2; that coordinate swings between -5 and 5.
        v[axis] *= Mathf.Sin(Time.time);
        transform.position = v;
    }
}
