/*
 * Drives one portrait button in the character-select bar, which shows either a character or the
 * "add character" slot. Awake caches the widgets and builds the tween settings, and OnInit then
 * sets the item up as Add, Select or UnSelect. A click on an unselected item passes its Index to
 * the finish callback. The owner then calls Toggle, which slides Info_Group to selectPosition or
 * back to zero over 0.2 seconds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Holoville.HOTween;
using Message.Server.Barrack.Protocol.Client;

/// <summary>
/// Select界面下方头像Item。主角和添加角色
/// </summary>
public class ListItem_CharSelectBtn : MonoBehaviour
{
    private Transform mInfoGroup;
    /// <summary>
    /// The local offset Info_Group slides to while selected. OnInit jumps there at once, while
    /// Toggle tweens to it.
    /// </summary>
    Vector3 selectPosition = new Vector3(-190, 0, 0);

    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    GameObject mSelect;
    UITexture mTexture;

	public enum State:int{
        /// <summary>
        /// 选中
        /// </summary>
        Select,
		/// <summary>
		/// 未选中
		/// </summary>
		UnSelect,
		/// <summary>
		/// 添加角色展位
		/// </summary>
		Add
	}

	/// <summary>
	/// 头像Item状态，如果不是添加角色位置，只会是选中和未选中两个状态
	/// </summary>
	public State StateInfo = State.UnSelect;
	
	/// <summary>
	/// 状态
	/// </summary>
	private Action<int> mFinishClick;

	/// <summary>
	/// 索引
	/// </summary>
	public int Index;
    public int UID;

    TweenPosition selectAnimation;
    bool m_isSelected = false;

    Holoville.HOTween.TweenParms onSelectTweenPosition;
    Holoville.HOTween.TweenParms unSelectTweenPosition;
    Holoville.HOTween.TweenParms onSelectTweenAlpha;
    Holoville.HOTween.TweenParms unSelectTweenAlpha;

    void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        // Built once here and reused by every Toggle call.
        onSelectTweenPosition = new Holoville.HOTween.TweenParms().Prop("localPosition", selectPosition);
        unSelectTweenPosition = new Holoville.HOTween.TweenParms().Prop("localPosition", Vector3.zero);
        onSelectTweenAlpha = new Holoville.HOTween.TweenParms().Prop("alpha", 1);
        unSelectTweenAlpha = new Holoville.HOTween.TweenParms().Prop("alpha", 0);
        mInfoGroup = transform.FindChild("Info_Group");
		mSelect = mInfoGroup.FindChild("OnSelect").gameObject;
        mTexture = mInfoGroup.FindChild("Texture_job").GetComponent<UITexture>();


        // The Add sprite and the UnSelect sprite both route to ItemClick. The UnSelect sprite is
        // hidden while the item is selected.
        UIEventListener.Get(mSprites["Add"].gameObject).onClick = ItemClick;
        UIEventListener.Get(mSprites["UnSelect"].gameObject).onClick = ItemClick;
	}

    /// <summary>
    /// 初始化界面
    /// </summary>
    /// <param name="info">按钮信息，为null表示添加角色</param>
    /// <param name="isSelect">是否是当前选中的Button，如果为true，则直接以选中状态生成Button</param>
    public void OnInit(PKS_BC_CHARACTER_INFO info, bool isSelect, int index, Action<int> finish, int exp)
    {
        Index = index;
        mFinishClick = finish;
        if (info == null)
		{
            //如果为null则初始化为新建角色的样子
			mSprites["Add"].gameObject.SetActive(true);
			mInfoGroup.gameObject.SetActive(false);
			StateInfo = State.Add;
		}
		else
		{
            //如果info有内容则初始化为角色信息
			mSprites["Add"].gameObject.SetActive(false);
			mLabels["Name"].text = info.charName;
            int exp1, exp2, result_exp;
            // The level shown is worked out from info.exp with the "type1" level curve; the out
            // values are not used here.
            int levelNum = Calc.GetLevelByExp("type1", info.exp, out exp1, out exp2, out result_exp);
            mLabels["LV"].text = "Lv" + levelNum;            
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Job", info.jobID);
			if (data != null)
			{
				mLabels["Job"].text = data.GetString("JobName");
			}
            // The job portrait material is loaded from a path built from the Job table's "type"
            // string.
            mTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/hud_face_" + data.GetString("type"), typeof(Material)) as Material;
            mInfoGroup.gameObject.SetActive(true);
            if (isSelect)
            {
                StateInfo = State.Select;
                mSelect.gameObject.SetActive(true);
                mSprites["UnSelect"].gameObject.SetActive(false);
                // A selected item is placed at the selected position at once, with no tween.
                mInfoGroup.transform.localPosition = selectPosition;
            }
            else
            {
                StateInfo = State.UnSelect;
                mSelect.gameObject.SetActive(false);
                mSprites["UnSelect"].gameObject.SetActive(true);
            }
		}
	}

    /// <summary>
    /// Button的单击事件
    /// </summary>
    /// <param name="obj"></param>
    public void ItemClick(GameObject obj){
		//如果是添加角色的Button则直接转场到创建角色界面
		if(StateInfo == State.Add){
			// The Add slot leaves the select scene and loads the CreateCharacter scene.
			Singleton<GameManager>.inst.ChangeScene("CreateCharacter");
		}
        //如果是未选中的Button则回调选中
        else if (StateInfo == State.UnSelect)
        {
            SOUND.PlaySound("Sound/system/skill_window_close");
            // The callback receives this item's Index. Clicking an item that is already selected
            // does nothing, because neither branch handles Select.
            if (mFinishClick != null)
            {
                mFinishClick(Index);
            }
        }
    }


    /// <summary>
    /// 当Button被选中的时候
    /// </summary>
    /// <param name="select">If set to <c>true</c> select.</param>
    public void Toggle(bool select)
    {
        // The Add slot has no selected look, so Toggle ignores it and StateInfo stays Add.
        if (StateInfo == State.Add)
        {
            return;
        }
        m_isSelected = select;
        if (m_isSelected)
        {
            mSelect.gameObject.SetActive(true);
            mSprites["UnSelect"].gameObject.SetActive(false);
            HOTween.To(mInfoGroup, 0.2f, onSelectTweenPosition);
            StateInfo = State.Select;
        }
        else if (!m_isSelected)
        {
            mSelect.gameObject.SetActive(false);
            mSprites["UnSelect"].gameObject.SetActive(true);
            HOTween.To(mInfoGroup, 0.2f, unSelectTweenPosition);
            StateInfo = State.UnSelect;
        }
    }
}
