/*
 * Drifts a cloud leftward at a random 10 to 60 units per second and destroys it once it passes
 * maxX.
 */
using UnityEngine;

public class CloudAni : MonoBehaviour
{
	float speed;
	float totalTime;
	float curPosX;
	float moveSpeedMin = 10;
	float moveSpeedMax = 60;
	public float maxX = -1270;
	
	void Start()
	{
		speed = Random.Range(moveSpeedMin, moveSpeedMax);
		Vector3 pos = transform.localPosition;
		// The limit scales with size: a scale of 0.5 at x ≤ 1 gives -635, and a scale of 2 further
		// right gives -1270 * 1.25 = -1587.5.
		if (pos.x <= 1)
		{
			maxX = maxX * transform.localScale.x;
		}
		else
		{
			maxX = maxX * (1 + transform.localScale.x / 8);
		}
		curPosX = transform.localPosition.x;
		
	}
	
	void Update()
	{
		Vector3 pos = transform.localPosition;
		if (pos.x < maxX)
		{
			GameObject.Destroy(gameObject);
		}
		else
		{
			totalTime += Time.deltaTime;
			transform.localPosition =  new Vector3(curPosX - (totalTime * speed), transform.localPosition.y, 0);
		}
	}
}
