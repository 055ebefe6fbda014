/*
 * Drives a character entry in a select list. Awake finds its labels and sprites by exact child
 * names under Info_Group, and OnInit fills them from the server's character info. Toggle slides
 * the group to (-40,0,0) and fades in the highlight when the entry becomes selected, and undoes
 * both when it is deselected.
 */
using UnityEngine;
using Holoville.HOTween;
using Message.Server.Barrack.Protocol.Client;

public class ListItem_CharacterSelectBtn : MonoBehaviour
{
	private Transform m_Info_Group;
	Vector3 selectPosition = new Vector3(-40,0,0);

    UILabel label_lv;
    UILabel label_name;
    UILabel label_job;
    UILabel label_zone;
    UISprite sprite_Face;
    UISprite sprite_OnSelect;
    TweenPosition selectAnimation;
    bool m_isSelected = false;

	Holoville.HOTween.TweenParms onSelectTweenPosition;
	Holoville.HOTween.TweenParms unSelectTweenPosition;
	
	Holoville.HOTween.TweenParms onSelectTweenAlpha;
	Holoville.HOTween.TweenParms unSelectTweenAlpha;


	void Awake()
	{
		m_Info_Group = transform.FindChild("Info_Group");
		// If Info_Group is missing, every widget field stays null, and OnInit will then fail when
		// it writes to them.
		if(m_Info_Group != null)
		{
			UILabel[] labelArray = m_Info_Group.GetComponentsInChildren<UILabel>();
			foreach(UILabel label in labelArray)
			{
				if(label.name == "Label_lv")
				{
					label_lv = label;
				}
				else if(label.name == "Label_name")
				{
					label_name = label;
				}
				else if(label.name == "Label_job")
				{
					label_job = label;
				}
			}

			UISprite[] spriteArray = m_Info_Group.GetComponentsInChildren<UISprite>();
			foreach(UISprite sprite in spriteArray)
			{
				if(sprite.name == "Sprite_OnSelect")
				{
					sprite_OnSelect = sprite;
				}
                else if(sprite.name == "Sprite_Face")
                {
                    sprite_Face = sprite;
                }

			}
		}
		onSelectTweenPosition = new Holoville.HOTween.TweenParms().Prop("localPosition", selectPosition);
		unSelectTweenPosition = new Holoville.HOTween.TweenParms().Prop("localPosition", Vector3.zero);
		onSelectTweenAlpha = new Holoville.HOTween.TweenParms().Prop("alpha", 1);
		unSelectTweenAlpha = new Holoville.HOTween.TweenParms().Prop("alpha", 0);
	}

	public void OnInit(PKS_BC_CHARACTER_INFO info)
	{
		label_lv.text = info.level.ToString();
		
		label_name.text = info.charName;
		
		DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Job", info.jobID);
		if(data != null)
		{
			label_job.text = data.GetString("JobName");
		}
        // The GameObject is renamed to the character's uid, so the entry can be found by uid.
        name = info.uid.ToString();
		// The face sprite name follows the pattern "face_<Icon>_<Gender>", using those two columns
		// of the job's row.
		sprite_Face.spriteName = "face_" + DataProperty.DataListManager.inst.GetData("Job", info.jobID).GetString("Icon") + "_" + DataProperty.DataListManager.inst.GetData("Job", info.jobID).GetString("Gender");
	    // The highlight starts invisible; only Toggle(true) fades it in.
	    sprite_OnSelect.alpha = 0;
    }

    public bool Toggle(bool select)
    {
        bool preState = m_isSelected;
        m_isSelected = select;

        // Tweens start only on a real change, so calling Toggle again with the same value restarts
        // no animation. The method returns the new state.
        if (preState != m_isSelected)
        {
            if (m_isSelected)
            {
                HOTween.To(m_Info_Group, 0.2f, onSelectTweenPosition);
                HOTween.To(sprite_OnSelect, 0.2f, onSelectTweenAlpha);
            }
            else if (!m_isSelected)
            {
                HOTween.To(m_Info_Group, 0.2f, unSelectTweenPosition);
                HOTween.To(sprite_OnSelect, 0.2f, unSelectTweenAlpha);
            }
        }
        return m_isSelected;
    }
}
