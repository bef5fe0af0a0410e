/*
 * Holds one element's TerrainElementData and, when debugGizmos is set, draws editor gizmos by type
 * and source; the previous gizmo color is restored afterwards.
 */
using UnityEngine;

public class TerrainElementV2 : MonoBehaviour {


    public TerrainElementData data;

    // Start is called before the first frame update
    void Start() {
    }

    // Update is called once per frame
    void Update() {

    }

    private void OnDrawGizmos() {
        if (!data.debugGizmos) return;

        // 记录原有颜色
        Color color_1 = Gizmos.color;
        if (data.type == BITypeV2.Dynamic) {
            Gizmos.color = Color.green;
            // For a dynamic element this draws a green sphere 3 units above the object and a line
            // running activityDistance toward negative z. For a distance of 20 the line goes from
            // (0,3,50) to (0,3,30).
            var srcPos = new Vector3(transform.position.x, transform.position.y + 3f, transform.position.z);
            Gizmos.DrawSphere(srcPos, 0.5f);
            var endPos = new Vector3(srcPos.x, srcPos.y, srcPos.z - data.activityDistance);
            Gizmos.DrawLine(srcPos, endPos);
            Gizmos.DrawSphere(endPos, 0.5f);
        } else if (data.type == BITypeV2.Static) {
            if (data.souceType == BISourceType.AIRoot) {
                Gizmos.color = Color.green;
                //绘制 ai 路线
                var childCount = transform.childCount;
                // An AI root joins its children in sibling order, and with fewer than two children
                // nothing is drawn.
                if (childCount > 1) {
                    for (int i = 0; i < childCount - 1; i++) {
                        var srcTf = transform.GetChild(i);
                        var endTf = transform.GetChild(i + 1);
                        Gizmos.DrawLine(srcTf.position, endTf.position);
                    }
                }

            } else if (data.souceType == BISourceType.AIPoint) {
                Gizmos.color = Color.blue;
                Gizmos.DrawSphere(transform.position, 0.5f);
            }
        }

        // 设置颜色
        Gizmos.color = color_1;
    }
}
