/*
 * Shows one way of getting a material as a list row. Init copies the access entry's drop text,
 * open state and button look into the labels and button sprite that Awake found, and keeps the
 * owning panel. When the button is clicked, the entry's Check runs. If it passes, the owning panel
 * hides and any previous panel chain is closed, along with any resource, shop and package panels
 * left open. The entry's Go then opens its target, and the target is wired to show the owning
 * panel again when it closes.
 */
using UnityEngine;

public class ListItem_GetMaterial : MonoBehaviour
{
    private IAccessNew accessInfo;
    private UILabel desc;
    private UILabel btnName;
    private UISprite goBtn;
    private Panel_GetMaterialNew myPanel;

    public void Init(IAccessNew accessInfo, Panel_GetMaterialNew panel)
    {
        // Init must run after Awake, which finds desc, goBtn and btnName. The open flag picks the
        // default tip color or the red one.
        this.accessInfo = accessInfo;
        desc.text = accessInfo.DropText;
        desc.color = accessInfo.IsOpen ? COLOR.Tip_Default : COLOR.Tip_Red;
        goBtn.spriteName = accessInfo.SpriteName;
        // The button text outline follows the sprite: only the "redbtn" sprite gets the red
        // outline, and any other sprite name gets orange.
        if (goBtn.spriteName == "redbtn")
        {
            btnName.effectColor = COLOR.EffColor_Red;
        }
        else
        {
            btnName.effectColor = COLOR.EffColor_Orange;
        }
        btnName.text = accessInfo.ButtonName;
        myPanel = panel;
    }


    private void Awake()
    {
        desc = transform.Find("Label_Text").GetComponent<UILabel>();
        goBtn = transform.Find("Sprite_Button").GetComponent<UISprite>();
        btnName = goBtn.GetComponentInChildren<UILabel>();
        UIEventListener.Get(goBtn.gameObject).onClick = GoClick;
    }

    private void GoClick(GameObject go)
    {
        if (accessInfo.Check())
        {
            myPanel.SetVisible(false, false);

            if (myPanel.prevPanel)
            {
                if (UI.GetPanel<Panel_Resources>().IsVisible())
                {
                    UI.SetVisiblePanel<Panel_Resources>(false, false);
                }
                Panel_ShopSystem shopPanel = UI.GetPanelExist<Panel_ShopSystem>();
                if (shopPanel && shopPanel.IsVisible())
                {
                    UI.SetVisiblePanel<Panel_ShopSystem>(false, false);
                }
                if (UI.GetPanel<Panel_PackageNew>().IsVisible())
                {
                    UI.GetPanel<Panel_PackageNew>().OnButtonClose();
                }

                // The close handler is cleared before CloseAll, so closing the previous chain has
                // no close callback left to run.
                myPanel.prevPanel.OnCloseEvent = null;
                myPanel.prevPanel.CloseAll();
            }

            accessInfo.Go(null);

            if (accessInfo.TargetPanel)
            {
                if (myPanel.prevPanel != accessInfo.TargetPanel)
                {
                    Panel_ShopSystem shopPanel = UI.GetPanelExist<Panel_ShopSystem>();
                    Panel_QuestDetail questPanel = UI.GetPanelExist<Panel_QuestDetail>();
                    if (shopPanel != null && myPanel.prevPanel == shopPanel && accessInfo.TargetPanel == questPanel)
                    {
                        PLAYER.isActivityCamp = false;
                    }
                    // Reopens this material panel when the target closes. This is skipped when the
                    // target is the previous panel, which CloseAll was just called on above.
                    accessInfo.TargetPanel.OnCloseEvent = myPanel.Show;
                }

                // The mount level handling below only applies when there is a previous panel.
                if (myPanel.prevPanel != null && typeof(Panel_MountLevel) == myPanel.prevPanel.GetType())
                {
                    if (typeof(Panel_ShopSystem) == accessInfo.TargetPanel.GetType()
                        || typeof(Panel_ActivityEntry) == accessInfo.TargetPanel.GetType()
                        || typeof(Panel_DungeonStage) == accessInfo.TargetPanel.GetType())
                    {
                        // For shop, activity entry or dungeon stage targets, the target is raised
                        // to depth 15 and the mount model is hidden.
                        accessInfo.TargetPanel.SetDepth(15);
                        Panel_MountNew panel_mount = UI.GetPanel<Panel_MountNew>();
                        panel_mount.ShowModel(false);
                    }
                }

            }
        }
    }
}
