using UnityEngine;

public class PathNavigation : MonoBehaviour
{
    [SerializeField]
    public int NavigationIndex = 0;

    /// <summary>
    /// floor 하위 MeshCollider의 정점 중 pathPos에 가장 가까운 실제 좌표를 반환합니다.
    /// </summary>
    /// <param name="floor">하위에 MeshCollider를 가진 Floor 오브젝트</param>
    /// <param name="pathPos">맵 이동 길찾기 수식으로 구해진 좌표값</param>
    public static Vector3 SnapPathPos(GameObject floor, Vector3 pathPos)
    {
        // A vertex farther than this from pathPos is never chosen.
        float minDistance = 999999f;
        Vector3 closestPoint = pathPos;
        Vector3 originPos = pathPos;
        // A null floor, or one without a usable MeshCollider child, returns pathPos unchanged.
        if (floor == null)
        {
            return closestPoint;
        }

        Transform tr_data = floor.transform;
		// Only direct children are searched. Deeper descendants are ignored.
		for (int i = 0; i < tr_data.childCount; ++i)
		{
			var tr = tr_data.GetChild(i);
			Vector3 scale = tr.lossyScale;
			Quaternion rot = tr.rotation;
			MeshCollider col = tr.GetComponent<MeshCollider>();
			if (col == null || col.sharedMesh == null)
				continue;
			
			foreach (var vec in col.sharedMesh.vertices)
			{
				// Scale, then rotate, then add the world position, which brings the local vertex
				// into world space.
				Vector3 scaled = Vector3.Scale(vec, scale);
				
				Vector3 value = rot * scaled;
				value.Set(value.x + tr.position.x, value.y + tr.position.y, value.z + tr.position.z);
				float distance = Vector3.Distance(value, originPos);
				// The comparison is strict, so on equal distances the first vertex found wins.
				if (minDistance > distance)
				{
					closestPoint = value;
					minDistance = distance;
				}
			}
		}
        return closestPoint;
    }
}
