using UnityEngine;

/// <summary>
/// 获取bbox标记.
/// </summary>
[ExecuteInEditMode]
public class calculatebbox : MonoBehaviour
{
	public string sp;

	public Vector3 VectorMultiply(Vector3 a, Vector3 b)
	{
		return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
	}

	/// <summary>
	/// Returns the ground footprint as (minX, maxZ, maxX, minZ) in world space, so y and w hold Z
	/// values, not screen Y values. With no meshes it returns the sentinels (10000, -10000, -10000,
	/// 10000).
	/// </summary>
	public Vector4 CalculateBbox(GameObject go)
	{
		MeshFilter[] meshInChildren = go.GetComponentsInChildren<MeshFilter>();
		Vector2 leftTop = new Vector2();
		Vector2 bottomRight = new Vector2();

		// The sentinels start inverted so the first mesh always replaces them; any footprint
		// beyond ±10000 would be clipped.
		leftTop.x = 10000f;
		bottomRight.x = -10000f;
		leftTop.y = -10000f;
		bottomRight.y = 10000f;
		for (int i = 0; i < meshInChildren.Length; i++)
		{
			if (null == meshInChildren[i].sharedMesh)
			{
				continue;
			}

			Bounds bounds = meshInChildren[i].sharedMesh.bounds;

			// This uses the scale of the root object, not the scale of each child, and then
			// rotates only by the child's rotation. Bounds min/max are scaled per axis, e.g. min
			// (-1,0,-2) with scale (2,1,3) gives (-2,0,-6).
			Vector3 minp = VectorMultiply(bounds.min, go.transform.localScale);
			Vector3 maxp = VectorMultiply(bounds.max, go.transform.localScale);
			Vector3 minpw = meshInChildren[i].transform.position + meshInChildren[i].transform.TransformDirection(minp);
			Vector3 maxpw = meshInChildren[i].transform.position + meshInChildren[i].transform.TransformDirection(maxp);

			if (leftTop.x > minpw.x)
			{
				leftTop.x = minpw.x;
			}

			// Top keeps the largest Z, so the "top" edge lies toward +Z.
			if (leftTop.y < minpw.z)
			{
				leftTop.y = minpw.z;
			}

			if (bottomRight.x < maxpw.x)
			{
				bottomRight.x = maxpw.x;
			}
			if (bottomRight.y > maxpw.z)
			{
				bottomRight.y = maxpw.z;
			}
		}

		Debug.DrawRay(new Vector3(leftTop.x, 0, leftTop.y), Vector3.forward, Color.red);
		Debug.DrawRay(new Vector3(bottomRight.x, 0, bottomRight.y), Vector3.forward, Color.red);
		return new Vector4(leftTop.x, leftTop.y, bottomRight.x, bottomRight.y);

	}

	void Update()
	{
		Vector4 targetVector = CalculateBbox(gameObject);
		// This rebuilds the attribute string every frame, including in edit mode, because the
		// class has ExecuteInEditMode. Top and Bottom come from y and w, which are both Z values.
		sp = "Left=\"" + targetVector.x.ToString() + "\" Right=\"" + targetVector.z.ToString() + "\" Top=\"" + targetVector.y.ToString() + "\" Bottom=\"" + targetVector.w.ToString() + "\"";
		return;
	}
}
