/*
 * Adds a view-dependent pose offset to this transform. Each LateUpdate it measures the horizontal
 * angle of rootnode relative to the main game camera, picks the two neighbouring keys from eight
 * rotation and position offsets, and blends them onto the transform's current rotation and local
 * position. Start fills both key arrays with defaults when either is missing or not exactly eight
 * long, and chooses rootnode, which LateUpdate needs to be non-null. Nothing is applied in scenes
 * whose name contains "Character".
 */
using System;
using UnityEngine;

public class photogenicAngle : MonoBehaviour
{
	public class headangle
	{
	}

	/// <summary>
	/// Euler offsets in degrees. Key 0 is used at r = 0, keys 1 to 3 toward r = 1, keys 5 to 7
	/// toward r = -1, and key 4 at both ends. LateUpdate indexes all of 0 through 7.
	/// </summary>
	public Vector3[] rotate;
	/// <summary>
	/// Local position offsets, matched index for index with rotate.
	/// </summary>
	public Vector3[] position;
	public Transform rootnode;
	public float dir;
	public bool debugMode;

	/// <summary>
	/// Hold the rotation and local position the transform had this frame before the offset was
	/// added.
	/// </summary>
	public Quaternion initialoffsetrotation;
	public Vector3 initialoffsetposition;

	// Use this for initialization
	private void Start()
	{
		if (rotate == null || rotate.Length != 8)
		{
			rotate = new Vector3[8];
			rotate[0] = new Vector3(-7.3f, -1.47f, 13.1f);
			rotate[1] = new Vector3(-2.6f, -0.12f, 8.9f);
			rotate[2] = new Vector3(-17.98f, 1.97f, 6.16f);
			rotate[3] = new Vector3(13.2f, -1.61f, 15f);
			rotate[4] = new Vector3(-1.5f, 0, 3.5f);
			rotate[5] = new Vector3(-3.1f, -0.66f, 9.2f);
			rotate[6] = new Vector3(0.6f, -9.29f, 4.12f);
			rotate[7] = new Vector3(6f, -12.7f, 2.83f);
		}

		if (position == null || position.Length != 8)
		{
			position = new Vector3[8];
			position[0] = new Vector3(0, 0, 0);
			position[1] = new Vector3(-0.05f, 0, 0);
			position[2] = new Vector3(-0.035f, 0, 0);
			position[3] = new Vector3(-0.02f, 0, 0);
			position[4] = new Vector3(-0.04f, 0, 0);
			position[5] = new Vector3(-0.015f, 0, 0);
			position[6] = new Vector3(0, 0, 0);
			position[7] = new Vector3(-0.017f, 0, 0);
		}

		// In character scenes the reference is the child named MainModel under the root; elsewhere
		// it is the hierarchy root itself.
		if (Application.loadedLevelName.Contains("Character"))
		{
			rootnode = ZALVEROUtil.GetChildContanisName("MainModel", transform.root);
		}
		else
		{
			rootnode = transform.root;
		}
	}

	private void LateUpdate()
	{
		if (rootnode == null)
		{
			return;
		}
		if (Application.loadedLevelName.Contains("Character"))
		{
			return;
		}

		Matrix4x4 cameraview = Singleton<ZooGameCamera>.inst.mainCamera.transform.localToWorldMatrix;
		Matrix4x4 headview = rootnode.localToWorldMatrix;

		// Expresses rootnode's frame relative to the camera's frame, so the angle below depends
		// only on how the two are turned against each other.
		Matrix4x4 Matr = headview * cameraview.inverse;

		float x = Matr.m02;
		float y = -Matr.m00;

		// Atan2 of two entries from the first row of the product, divided by π, maps the
		// horizontal angle into [-1, 1], so each 0.25 step is a 45° sector.
		float r = Mathf.Atan2(x, y) / Mathf.PI;
		Quaternion q1 = new Quaternion();
		Quaternion q2 = new Quaternion();
		Vector3 v1 = new Vector3();
		Vector3 v2 = new Vector3();

		// If r is exactly 0, no branch matches: perc stays 0 and q1, q2, v1 and v2 keep their
		// default-constructed values.
		float perc = 0;
		// perc is the position inside the sector, scaled to 0..1. For example, r = 0.3 falls in
		// the second sector, blending keys 1 and 2 with perc = (0.3 - 0.25) * 4 = 0.2.
		if (r > 0 && r <= 0.25f)
		{
			q1 = Quaternion.Euler(rotate[0]);
			q2 = Quaternion.Euler(rotate[1]);
			v1 = position[0];
			v2 = position[1];
			perc = r * 4f;
		}
		else if (r > 0.25f && r <= 0.5f)
		{
			q1 = Quaternion.Euler(rotate[1]);
			q2 = Quaternion.Euler(rotate[2]);
			v1 = position[1];
			v2 = position[2];
			perc = (r - 0.25f) * 4f;
		}
		else if (r > 0.5f && r <= 0.75f)
		{
			q1 = Quaternion.Euler(rotate[2]);
			q2 = Quaternion.Euler(rotate[3]);
			v1 = position[2];
			v2 = position[3];
			perc = (r - 0.5f) * 4f;
		}
		else if (r > 0.75f && r <= 1.0f)
		{
			q1 = Quaternion.Euler(rotate[3]);
			q2 = Quaternion.Euler(rotate[4]);
			v1 = position[3];
			v2 = position[4];
			perc = (r - 0.75f) * 4f;
		}
		else if (r < 0 && r >= -0.25f)
		{
			// Negative r walks the keys in the other order, 0, 5, 6, 7 and then 4, so both
			// directions meet at key 4 when |r| reaches 1.
			q1 = Quaternion.Euler(rotate[0]);
			q2 = Quaternion.Euler(rotate[5]);
			v1 = position[0];
			v2 = position[5];
			perc = Mathf.Abs(r) * 4f;
		}
		else if (r < -0.25f && r >= -0.5f)
		{
			q1 = Quaternion.Euler(rotate[5]);
			q2 = Quaternion.Euler(rotate[6]);
			v1 = position[5];
			v2 = position[6];
			perc = (Mathf.Abs(r) - 0.25f) * 4.0f;
		}
		else if (r < -0.5f && r >= -0.75f)
		{
			q1 = Quaternion.Euler(rotate[6]);
			q2 = Quaternion.Euler(rotate[7]);
			v1 = position[6];
			v2 = position[7];
			perc = (Mathf.Abs(r) - 0.5f) * 4.0f;
		}
		else if (r < -0.75f && r >= -1.0f)
		{
			q1 = Quaternion.Euler(rotate[7]);
			q2 = Quaternion.Euler(rotate[4]);
			v1 = position[7];
			v2 = position[4];
			perc = (Mathf.Abs(r) - 0.75f) * 4.0f;
		}

		// Debug rays are drawn at half brightness before the offset and at full brightness after
		// it, so the two poses can be compared.
		if (debugMode)
		{
			Debug.DrawRay(transform.position, transform.up * 0.1f, Color.red * 0.5f);
			Debug.DrawRay(transform.position, transform.forward * 0.1f, Color.yellow * 0.5f);
			Debug.DrawRay(transform.position, -Vector3.Cross(transform.up, transform.forward) * 0.1f, Color.green * 0.5f);
		}

		// The offset is multiplied on the right, so it turns the transform about its own local
		// axes after its current rotation.
		initialoffsetrotation = transform.rotation;
		transform.rotation = initialoffsetrotation * Quaternion.Slerp(q1, q2, perc);

		initialoffsetposition = transform.localPosition;
		// Vector3.Slerp blends both direction and length. The default keys all lie along -X, so
		// this mostly shifts the transform sideways by up to 0.05 units.
		transform.localPosition = initialoffsetposition + Vector3.Slerp(v1, v2, perc);

		if (debugMode)
		{
			Debug.DrawRay(transform.position, transform.up * 0.1f, Color.red);
			Debug.DrawRay(transform.position, transform.forward * 0.1f, Color.yellow);
			Debug.DrawRay(transform.position, -Vector3.Cross(transform.up, transform.forward) * 0.1f, Color.green);
		}
	}

}
