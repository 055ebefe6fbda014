/*
 * Represents one stage entry in the dungeon stage list and is selected through a UIToggle. Init
 * stores the DungeonMap and either shows the open view, with title, passed/total stars and an
 * event marker for the given mode, or shows the lock view; it records which one in IsLock. When
 * the toggle turns on, the item shows its selection sprite and reports itself to the parent
 * Panel_DungeonStage.
 */
using System.Collections.Generic;
using UnityEngine;

public class ListItem_DungeonStages : MonoBehaviour
{
    public bool IsLock { get; set; }

    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    private Transform mOpen;
    private Transform mLock;

    private DungeonMap mMap;
    private UIToggle mTog;

    public DungeonMap Info
    {
        get
        {
            return mMap;
        }
    }

    public int UnLockLevel
    {
        get
        {
            return mMap.UnlockLevel;
        }
    }

    private void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        mOpen = transform.FindChild("Open");
        // The lock view is the Lock sprite's own transform, so toggling it toggles that sprite's
        // GameObject.
        mLock = mSprites["Lock"].transform;

        mTog = GetComponent<UIToggle>();
    }

    public void Init(DungeonMap map, bool isOpen, int mode)
    {
        mMap = map;

        if (isOpen)
        {
            mOpen.gameObject.SetActive(true);
            mLock.gameObject.SetActive(false);

            mSprites["Event"].enabled = false;

            mLabels["Title"].text = mMap.Title;
            // For example, 5 stars earned out of 9 available in this mode displays as 5/9.
            mLabels["Star"].text = string.Format("{0}/{1}", mMap.GetPassedStar(mode), mMap.GetTotalStar(mode));

            if (mMap.IsHaveEvent(mode) == true)
            {
                mSprites["Event"].enabled = true;
            }
            else
            {
                mSprites["Event"].enabled = false;
            }

            IsLock = false;
        }
        else
        {
            mOpen.gameObject.SetActive(false);
            mLock.gameObject.SetActive(true);

            IsLock = true;
        }
    }

    private void UpdateEvent()
    {
    }

    public void OnTogChanged()
    {
        // UIToggle.current is the toggle whose change is being handled; this check ignores
        // notifications raised by other toggles.
        if (UIToggle.current == mTog)
        {
            if (mTog.value == true)
            {
                mSprites["Select"].enabled = true;

                // The stage panel is found by walking up the hierarchy, so the item must sit under
                // a Panel_DungeonStage.
                Panel_DungeonStage panel = NGUITools.FindInParents<Panel_DungeonStage>(gameObject);

                panel.OnStageChanged(this);
            }
            else
            {
                mSprites["Select"].enabled = false;
            }
        }
    }
}
