/*
 * Lists announcements in a grid on the left and shows the selected one's text in a scroll view on
 * the right. Init reuses existing rows, creates more as needed, hides any extras, fills the right
 * side from the first row, and then repositions the grid. Each row receives this panel, and
 * ChangeContent is public so the shown text can be swapped.
 */
using System.Collections.Generic;

using UnityEngine;


public class Panel_Announcement : IPanel
{
	#region Member
	Dictionary<string, UILabel> mLabels;
	Dictionary<string, UISprite> mSprites;
	
	Transform grid;
	UIScrollView mScroll;
	#endregion


    public void Init(List<AnnounceInfo> list)
    {
        // count is the number of rows that existed before this call. With 5 rows and 3
        // announcements, rows 0–2 are reused and rows 3–4 are hidden; with 2 rows and 4
        // announcements, 2 rows are reused and 2 are created.
        int count = grid.childCount;
        int i = 0;

        foreach (AnnounceInfo info in list)
        {
            // Each row's display data comes from the "Announcement" table, looked up by the
            // announcement's id.
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Announcement", info.id);
            ListItem_Announcement noticElement = null;
            if (i < count)
            {
                noticElement = grid.GetChild(i).GetComponent<ListItem_Announcement>();
            }
            else
            {
                noticElement = UI.CreateListItem<ListItem_Announcement>(grid, Vector3.zero);
            }
            noticElement.Init(data, this, info);
            noticElement.gameObject.SetActive(true);
            i++;
        }

        #region Init Right
        if (grid.childCount > 0)
        {
            ListItem_Announcement noticElement = grid.GetChild(0).GetComponent<ListItem_Announcement>();
            ChangeContent(noticElement.mInfo.content);
        }
        #endregion


        for (; i < count; i++)
        {
            grid.GetChild(i).gameObject.SetActive(false);
        }

        grid.GetComponent<UIGrid>().Reposition();
        // Ends the UI wait once the list is built.
        UI.ReleaseWait();
    }
	
	protected override void OnAwake()
    {
        UI.AddPanel<Panel_Announcement>(this);

        // Fades in and out over 0.25 seconds each way.
        EnableFade(0.25f, 0.25f);

        mLabels = UI.GetUIElement<UILabel>(this.transform);
        mSprites = UI.GetUIElement<UISprite>(this.transform);

        // The grid and the right scroll view are found by fixed child paths, so renaming them in
        // the prefab breaks this.
        grid = this.transform.Find("LeftScrollView/Grid");

        UIEventListener.Get(mSprites["Ok"].gameObject).onClick = OnCloseClick;

        mScroll = this.transform.Find("RightScrollView").GetComponent<UIScrollView>();
        
    }
    protected override void OnOpen()
    {
        #region Init Right
        // Reopening shows the first row's content again, so the selection resets to the top item.
        if (grid.childCount > 0)
        {
            ListItem_Announcement noticElement = grid.GetChild(0).GetComponent<ListItem_Announcement>();
            ChangeContent(noticElement.mInfo.content);
        }

        ResetRightScroll();
        #endregion

        grid.GetComponent<UIGrid>().Reposition();
	}
    void OnCloseClick(GameObject go)
    {
        SetVisible(false);
    }
    protected override void OnClose()
    {
    }

	/// <summary>
	/// Puts the right scroll view back at Y 23 with a clip offset of (0, -13), so it always starts
	/// from the same spot. ChangeContent calls this before replacing the text, so switching rows
	/// also resets the scroll.
	/// </summary>
	void ResetRightScroll()
	{
		Vector3 pos = mScroll.transform.localPosition;
		mScroll.transform.localPosition = new Vector3(pos.x, 23, pos.z);
		mScroll.GetComponent<UIPanel>().clipOffset = new Vector2(0, -13);
	}

    public void ChangeContent(string text)
    {
        ResetRightScroll();
        mLabels["Content"].text = text;
    }
}
