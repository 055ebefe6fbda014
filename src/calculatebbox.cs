/*
 * Runs in edit mode as well as play mode. On every Update it measures the world-space X/Z extent
 * of all meshes under this object, draws red rays at two opposite corners of that extent, and
 * writes the result into sp as Left/Right/Top/Bottom attribute text. CalculateBbox returns (min X,
 * max Z, max X, min Z); Y is ignored.
 */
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

	public Vector4 CalculateBbox(GameObject go)
	{
		MeshFilter[] meshInChildren = go.GetComponentsInChildren<MeshFilter>();
		Vector2 leftTop = new Vector2();
		Vector2 bottomRight = new Vector2();

		// With no usable meshes, these sentinels come back unchanged: (10000, -10000, -10000,
		// 10000).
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

			// Every corner of the bounds is taken to world space with the child's own transform
			// (scale, rotation and position), and the extent of those corners is kept.
			Vector3 minpw = Vector3.one * float.MaxValue;
			Vector3 maxpw = Vector3.one * float.MinValue;
			for (int c = 0; c < 8; c++)
			{
				// The three low bits of c choose min or max per axis. For example, c = 5 (binary
				// 101) gives (max.x, min.y, max.z).
				Vector3 corner = new Vector3((c & 1) == 0 ? bounds.min.x : bounds.max.x, (c & 2) == 0 ? bounds.min.y : bounds.max.y, (c & 4) == 0 ? bounds.min.z : bounds.max.z);
				Vector3 p = meshInChildren[i].transform.TransformPoint(corner);
				minpw = Vector3.Min(minpw, p);
				maxpw = Vector3.Max(maxpw, p);
			}

			if (leftTop.x > minpw.x)
			{
				leftTop.x = minpw.x;
			}

			// leftTop.y keeps the largest world Z and bottomRight.y the smallest, so Top is above
			// Bottom numerically.
			if (leftTop.y < maxpw.z)
			{
				leftTop.y = maxpw.z;
			}

			if (bottomRight.x < maxpw.x)
			{
				bottomRight.x = maxpw.x;
			}
			if (bottomRight.y > minpw.z)
			{
				bottomRight.y = minpw.z;
			}
		}

		Debug.DrawRay(new Vector3(leftTop.x, 0, leftTop.y), Vector3.forward, Color.red);
		Debug.DrawRay(new Vector3(bottomRight.x, 0, bottomRight.y), Vector3.forward, Color.red);
		return new Vector4(leftTop.x, leftTop.y, bottomRight.x, bottomRight.y);

	}

	void Update()
	{
		Vector4 targetVector = CalculateBbox(gameObject);
		// float.ToString uses the current culture, so the decimal separator in sp can differ
		// between machines.
		sp = "Left=\"" + targetVector.x.ToString() + "\" Right=\"" + targetVector.z.ToString() + "\" Top=\"" + targetVector.y.ToString() + "\" Bottom=\"" + targetVector.w.ToString() + "\"";
		return;
	}
}
