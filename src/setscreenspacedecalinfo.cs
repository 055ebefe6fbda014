/*
 * Each frame passes 1/scale.x and 1/scale.z to the material as objsize. When t is set, the object
 * is moved the fraction n of the way from its starting local spot toward t's X/Z position at its
 * own height; that move needs a parent transform.
 */
using UnityEngine;

public class setscreenspacedecalinfo : MonoBehaviour
{

	public Transform t;
	Vector3 initpos;
	public float n = 0.5f;
	void Start()
	{
		initpos = transform.localPosition;
	}
	void LateUpdate()
	{
		Vector3 size = transform.localScale;
		gameObject.renderer.material.SetVector("objsize", new Vector3(1 / size.x, 1, 1 / size.z));
		if (t != null)
			transform.position = Vector3.Lerp(transform.parent.TransformPoint(initpos), new Vector3(t.position.x, transform.position.y, t.position.z), n);
	}
}
