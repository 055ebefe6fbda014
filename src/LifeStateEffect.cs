using UnityEngine;

/// <summary>
/// Tints the screen from the current actor's HP ratio: the pulse tween's target alpha moves each
/// frame toward 1 minus twice that ratio, which only goes above zero below half HP.
/// </summary>
public class LifeStateEffect : MonoBehaviour 
{
	
	public UITexture texture;
	TweenAlpha ta;
	float hpAmout;
	void Start () {
        texture = GetComponent<UITexture>();
        ta = GetComponent<TweenAlpha>();
	}

	
	void Update () 
	{	        
        Actor actor = PLAYER.CurrentActor;
		if (actor != null && ta != null)
		{
			hpAmout = actor.Info.hp / (float)(actor.Info.nature[NatureType.PRO_MAX_HP]);
			// For example, 300 of 1000 HP gives a ratio of 0.3 and a target alpha of 0.4.
			ta.to = Mathf.Lerp(ta.to, 1 - (hpAmout*2), Time.deltaTime);
			if (hpAmout < 0.5f)
			{
				ta.enabled = true;
			}
			else
			{
				// At half HP or more, the pulse stops and the texture fades out toward alpha 0.
				ta.enabled = false;
				texture.alpha = Mathf.Lerp(texture.alpha, 0, Time.deltaTime);
			}
		}
	}
	
}
