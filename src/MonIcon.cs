using UnityEngine;

/// <summary>
/// Switches a monster icon between three looks. Lock shows the question mark and darkens the icon
/// to a deep blue tint. Find shows the mark at full colour. UnLock shows the plain full-colour icon
/// with neither overlay.
/// </summary>
public class MonIcon : MonoBehaviour {

    public UISprite sprite_icon;

    public UISprite sprite_question;

    public UISprite sprite_mark;

    public void Lock()
    {      
        sprite_mark.enabled = false;
        sprite_question.enabled = true;      
        sprite_icon.color = new Color(0.047f, 0.117f, 0.262f);
    }

    public void Find()
    {
        sprite_mark.enabled = true;
        sprite_question.enabled = false;  
        sprite_icon.color = Color.white;
    }
	
	public void UnLock()
    {
        sprite_mark.enabled = false;
        sprite_question.enabled = false;
        sprite_icon.color = Color.white;
    }
    
}
