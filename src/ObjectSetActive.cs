using UnityEngine;

/// <summary>
/// On Awake, applies bActive either to the whole GameObject or only to its UISprite's enabled flag,
/// depending on the chosen ObjType. Setting it false in the first case deactivates this same
/// object.
/// </summary>
public class ObjectSetActive : MonoBehaviour
{
    public enum ObjType
    {
        GameOBJ,
        SpriteOBJ,
    }

    public bool bActive = false;
    public ObjType obj;

	// Use this for initialization
	void Awake()
	{
        switch (obj)
        {
            case ObjType.GameOBJ :
                gameObject.SetActive(bActive);
                break;
            case ObjType.SpriteOBJ :
                GetComponent<UISprite>().enabled = bActive;
                break;
        }		
	}
	
	// Update is called once per frame
	void Update () 
    {
}
}
