/*
 * Represents a top-level rank category that can expand into child entries. Init creates one hidden
 * ListItem_RankChild per child node, keyed by the child's Name. A click on the category reveals
 * its children, or lights its own highlight when it has none, and reports the click upward. Child
 * clicks deselect the other children and forward the category, child and grid names to the same
 * callback. Select and Deselect let the owner set this state directly.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ListItem_RankTop : MonoBehaviour
{
    private UILabel mName;
    private UISprite mLight;
    private UISprite mBG;
    private UIGrid mGrid;
    private RankTop mInfo;
    private Dictionary<string, ListItem_RankChild> mChild = new Dictionary<string, ListItem_RankChild>();
    private Action<string, string, string> mOnClickEvent;
    public RankTop Info { get { return mInfo; } }

    private void Awake()
    {
        InitWidgets();
    }
    

    private void InitWidgets()
    {
        mName = transform.FindChild("Label_Name").GetComponent<UILabel>();
        mLight = transform.FindChild("Sprite_Highlight").GetComponent<UISprite>();
        mBG = transform.FindChild("Sprite_Item").GetComponent<UISprite>();
        mGrid = transform.FindChild("Grid").GetComponent<UIGrid>();
        UIEventListener.Get(mBG.gameObject).onClick = OnTopClick;
        mLight.alpha = 0;
    }

    private void OnTopClick(GameObject obj)
    {
        // A category with children only expands; the highlight is lit only for a category without
        // children. The callback gets an empty child name.
        if (mChild.Count > 0)
        {
            foreach (ListItem_RankChild child in mChild.Values)
            {
                child.gameObject.SetActive(true);
            }
            mGrid.Reposition();
        }
        else
        {
            mLight.alpha = 1;
        }
        if (null != mOnClickEvent)
            mOnClickEvent(mInfo.Name, string.Empty, mInfo.GridName);
    }

    public void Deselect()
    {
        mLight.alpha = 0;
        if (mChild.Count > 0)
        {
            foreach (ListItem_RankChild child in mChild.Values)
            {
                child.Deselect();
                child.gameObject.SetActive(false);
            }
            mGrid.Reposition();
        }
    }

    public void Init(RankTop info, System.Action<string, string, string> clickEvent)
    {
        mInfo = info;
        mName.text = mInfo.CNName;
        mOnClickEvent = clickEvent;
        foreach(RankNode node in mInfo.Children.Values)
        {
            ListItem_RankChild c = UI.CreateListItem<ListItem_RankChild>(mGrid.transform, Vector3.zero, null, "UI/ListItem/Rank/");
            c.Init(node, OnChildClick);
            // Dictionary.Add throws if two child nodes share a Name, so child names must be unique
            // within a category.
            mChild.Add(c.Info.Name, c);
            c.gameObject.SetActive(false);
        }
        mGrid.Reposition();
    }

    private void OnChildClick(string childName, string targetGrid)
    {
        foreach (ListItem_RankChild child in mChild.Values)
        {
            // The clicked child lights itself in its own handler, so only the other children are
            // cleared here.
            if (child.Info.Name != childName)
            {
                child.Deselect();
            }
        }
        mGrid.Reposition();
        if (null != mOnClickEvent)
            mOnClickEvent(mInfo.Name, childName, targetGrid);
    }

    /// <summary>
    /// Expands every child and highlights the one whose Name matches childName. An unknown name
    /// leaves all children unlit.
    /// </summary>
    public void Select(string childName)
    {
        if (mChild.Count > 0)
        {
            foreach (ListItem_RankChild child in mChild.Values)
            {
                child.gameObject.SetActive(true);
                if (child.Info.Name == childName)
                {
                    child.Select();
                }
                else
                {
                    child.Deselect();
                }
            }
            mGrid.Reposition();
        }
        else
        {
            mLight.alpha = 1;
        }
    }
}
