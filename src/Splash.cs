/*
 * Waits three seconds, then loads scene build index 1 asynchronously.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(3);
		AsyncOperation async = Application.LoadLevelAsync(1);
		yield return async;
	}
}
