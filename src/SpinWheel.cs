/*
 * Sets this object's Z rotation from animation curves sampled by elapsed fraction, or directly
 * through Stop.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpinWheel : MonoBehaviour {

  public List<AnimationCurve> animationCurves;
  
  public int Fast = 0;
  public void RunFast(float passed, float total, float maxAngle) {
    // Samples at passed/total; at 1 of 2 the curve reads at 0.5, and a returned 0.5 with maxAngle
    // 720 gives 360 degrees.
    var angle = maxAngle * animationCurves[Fast].Evaluate(passed / (float)total);
    transform.eulerAngles = new Vector3(0, 0, -angle);
  }

  public int Slow = 1;
  public void RunSlowDown(float passed, float total, float startAngle, float maxAngle) {
    var angle = maxAngle * animationCurves[Slow].Evaluate(passed / (float)total);
    transform.eulerAngles = new Vector3(0, 0, -(angle+startAngle));
  }

	public void Stop(float angle) {
		transform.eulerAngles = new Vector3(0, 0, -angle);
	}
}
