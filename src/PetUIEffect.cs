/*
 * On Start, finds child "Xyz" and its children "Glo01" and "Rin01", adding an EffCtrl to those
 * two.
 */
using UnityEngine;

public class PetUIEffect : MonoBehaviour
{
	private Transform mTrans;
	private Transform mEffect;
	private Transform mGlo;
	private Transform mRin;

	private void Start()
	{
		mTrans = transform;
		mEffect = mTrans.FindChild("Xyz");
		mGlo = mEffect.FindChild("Glo01");
		mRin = mEffect.FindChild("Rin01");
		mGlo.gameObject.AddComponent<EffCtrl>();
		mRin.gameObject.AddComponent<EffCtrl>();
	}
}
