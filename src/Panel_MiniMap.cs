/*
 * Draws a scrolling, zoomable minimap and places actor icons over it. OnInit loads the zone's map
 * texture and world bounds, and CalculateBaseUV turns the zoom level into the size of the texture
 * window the minimap mesh shows. While the map is shown, OnUpdate triggers OnInvalidate about
 * every 0.12 seconds. OnInvalidate shifts that window to center on the current player and places
 * each icon inside a 286-unit square. Icons live in m_icons keyed by actor id; CreateIcon and
 * DeleteIcon add and remove them, OnInit clears them on each zone load, and OnInit must run before
 * CreateIcon.
 */
using System.Collections.Generic;
using DataProperty;
using Util;
using UnityEngine;

/// <summary>
/// 小地图面板
/// </summary>
public class Panel_MiniMap : IPanel
{
	/// <summary>
	/// Shared by every instance; OnWorldMapClick invokes its Done callback after the world map
	/// opens, if one is set.
	/// </summary>
	public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();
    UILabel label_mapName;
    UIToggle m_toggle_btn;
    UISprite m_toggle_back;

    UISprite m_mask_btn;
    UISprite m_mask_btnoff;

    GameObject m_WorldMap;

    /// <summary>
    /// Divides the texture window size, so larger values show a smaller part of the map. ZoomIn and
    /// ZoomOut keep it between 2 and 12.
    /// </summary>
    float zoom = 10; //缩放比例

    /// <summary>
    /// Starts false; Minimap_Toggle flips it, and OnUpdate refreshes only while it is true.
    /// </summary>
    bool showMap = false;

    Transform m_MiniMapIconParent;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_MiniMap>(this);

        m_WorldMap = transform.FindChild("Sprite_WorldMap").gameObject;

        UIEventListener.Get(m_WorldMap).onClick = OnWorldMapClick;

        label_mapName = transform.FindChild("Label_MapName").GetComponent<UILabel>();
		m_toggle_btn = transform.FindChild("Sprite_Minimap").GetComponent<UIToggle>();
        m_toggle_back = m_toggle_btn.transform.FindChild("Sprite_on").GetComponent<UISprite>();

        m_MiniMapIconParent = ZALVEROUtil.GetChild("MiniMap", this.transform);

        m_mask_btn = transform.FindChild("Sprite_Eye").GetComponent<UISprite>();
        m_mask_btnoff = transform.FindChild("Sprite_Eyeoff").GetComponent<UISprite>();

        Transform temp = ZALVEROUtil.GetChild("MiniMapMesh", this.transform);

        MeshFilter meshFilter = temp.GetComponentInChildren<MeshFilter>();

        if (meshFilter != null)
        {
            // Reading MeshFilter.mesh gives this filter its own mesh instance, so the UV rewrites
            // in OnInvalidate do not alter the shared mesh asset.
            m_mesh = meshFilter.mesh;

            m_mesh.uv = uv;

            m_mesh.uv1 = new Vector2[]{
                new Vector2(-0.5f,0.5f),
                new Vector2(1.5f,0.5f),
                new Vector2(0.5f,- 0.5f),
                new Vector2(0.5f,1.5f)
            };
        }

        MeshRenderer meshRenderer = temp.GetComponentInChildren<MeshRenderer>();

        if (meshRenderer != null)
        {
            // Renderer.material likewise returns a per-renderer material, which OnInit later gives
            // the zone's map texture.
            m_mat = meshRenderer.material;
        }

        SetShowPosition_TopRigth();
    }

    public void ZoomIn()
    {
        // Example: from 10, one ZoomIn gives 12.5, clamped to 12. The new window only reaches the
        // mesh at the next Invalidate.
        zoom += 2.5f;

        if (zoom > 12)
        {
            zoom = 12;
        }

        CalculateBaseUV();
    }

    public void ZoomOut()
    {
        // From the default 10, four ZoomOut calls give 7.5, 5, 2.5, then 0, which is clamped to 2.
        zoom -= 2.5f;

        if (zoom < 2)
        {
            zoom = 2;
        }

        CalculateBaseUV();
    }

    public void OnMask()
    {
        // The flag is global; OnInit reads it back so the off sprite still matches it after a zone
        // load.
        CFG.isEnableMaskPC = !CFG.isEnableMaskPC;
        PLAYER.CheckMaskALL(CFG.isEnableMaskPC);
        m_mask_btnoff.enabled = CFG.isEnableMaskPC;
    }

    public void Minimap_Toggle()
    {
        // Both branches touch the same widgets, and the toggle background simply mirrors showMap.
        showMap = !showMap;
        if (!showMap)
        {
            m_MiniMapIconParent.gameObject.SetActive(false);
            label_mapName.enabled = false;
            m_mask_btn.enabled = false;
            m_toggle_back.enabled = showMap;

            m_WorldMap.gameObject.SetActive(false);
        }
        else
        {
            m_MiniMapIconParent.gameObject.SetActive(true);
            label_mapName.enabled = true;
            m_mask_btn.enabled = true;
            m_toggle_back.enabled = showMap;
            m_WorldMap.gameObject.SetActive(true);

            // Refreshes at once so the map does not show a stale position until the next OnUpdate
            // tick.
            Invalidate();
        }
    }

    Mesh m_mesh;
    /// <summary>
    /// Base corner UVs in the mesh's vertex order; OnInvalidate adds the player offset to these.
    /// Until CalculateBaseUV runs they cover the whole texture.
    /// </summary>
    private Vector2[] uv = { new Vector2(0, 0), new Vector2(1, 1), new Vector2(1, 0), new Vector2(0, 1) };
    Material m_mat;
    Dictionary<int, GameObject> m_icons;


    Vector3 m_CurrPcPos;

    /// <summary>
    /// World bounds from SetTopCamera. x is horizontal and y holds world z, with leftTop.y the
    /// larger z, as CalculateUVPosition assumes.
    /// </summary>
    Vector2 leftTop;
    Vector2 bottomRight;

    /// <summary>
    /// Width and height of the visible texture window in UV units, set by CalculateBaseUV and used
    /// by OnInvalidate to center and scale.
    /// </summary>
    Vector2 miniMaipSize;

    /// <summary>
    /// Needs leftTop, bottomRight and mapTex from OnInit. Example: a 512 by 512 texture over a map
    /// 100 units tall at zoom 10 gives iconSize 1000 and a 0.512 by 0.512 UV window; at zoom 12 the
    /// window shrinks to about 0.427.
    /// </summary>
    void CalculateBaseUV()
    {
        float iconSize = (leftTop.y - bottomRight.y) * zoom;
        if (mapTex != null)
        {
            miniMaipSize = new Vector2(mapTex.height / iconSize, mapTex.width / iconSize);
        }
        else
        {
            // Without a texture the window is the full 0 to 1 range.
            miniMaipSize = new Vector2(1, 1);
        }

        uv = new Vector2[]{
        new Vector2(0,0),
        new Vector2(miniMaipSize.x,miniMaipSize.y),
        new Vector2(miniMaipSize.x,0),
        new Vector2(0,miniMaipSize.y)
        };
    }
    public void OnInit()
    {
        // Bounds and texture must be set before CalculateBaseUV below, which reads both.
        leftTop = SetTopCamera.inst.mapstart;
        bottomRight = SetTopCamera.inst.mapend;

        // The zone row for the current zoneID supplies both the texture name and the displayed map
        // name.
        Data zone = DataListManager.inst.GetData("Zone", MapManager.inst.zoneID);

        string miniMap = zone.GetString("miniMap");

        mapTex = ResManager.inst.ResLoad("UI/Minimap/" + miniMap, typeof(Texture)) as Texture;

        label_mapName.text = zone.GetString("mapName");

        m_mat.SetTexture("_MainTex", mapTex);


        CalculateBaseUV();

        // On a zone reload the old icon objects are destroyed and the same dictionary is reused;
        // on the first call the dictionary is created.
        if (m_icons != null && m_icons.Count > 0)
        {
            ZALVEROUtil.ForEach(m_icons, (icon) =>
            {
                GameObject.Destroy(icon.Value);
            });

            m_icons.Clear();
        }
        else
        {
            m_icons = new Dictionary<int, GameObject>();
        }

        m_mask_btnoff.enabled = CFG.isEnableMaskPC;
    }

    private float updateTime = 0;
    private Texture mapTex;

    protected override void OnUpdate()
    {
        // Time keeps adding up while the map is hidden, so the first tick after showing it fires
        // at once.
        updateTime += Time.deltaTime;

        // At most about eight refreshes per second, rather than one per frame.
        if (updateTime > 0.12f && showMap == true)
        {
            Invalidate();
            updateTime = 0;
        }
    }

    protected override void OnInvalidate()
    {
        // Nothing moves while there is no current player.
        Actor mainPc = PLAYER.CurrentActor;
        if (mainPc != null)
        {
            m_CurrPcPos = mainPc.View_Pos;
            Vector2 mainPc_uvPos = CalculateUVPosition(m_CurrPcPos);

            // Subtracting half the window centers the player. Example: a player at UV (0.5, 0.5)
            // with a 0.512 window gives offset (0.244, 0.244), so the mesh shows 0.244 to 0.756.
            Vector2 uv_offset = mainPc_uvPos - miniMaipSize * 0.5f;

            Vector2[] new_uv = { uv[0] + uv_offset, uv[1] + uv_offset, uv[2] + uv_offset, uv[3] + uv_offset };

            m_mesh.uv = new_uv;

            if (m_icons != null && m_icons.Count > 0)
            {
                ZALVEROUtil.ForEach(m_icons, (icon) =>
                {
                    if (icon.Value != null)
                    {
                        Vector2 iconPosition = CalculateUVPosition(icon.Key);
                        // Maps the icon's UV into the window as 0 to 1, then to local units from
                        // -143 to 143. The player lands at (0.5 - 0.244) / 0.512 = 0.5, which
                        // gives 0.
                        float x = ((iconPosition.x - uv_offset.x) / miniMaipSize.x) * 286 - 143;
                        float y = ((iconPosition.y - uv_offset.y) / miniMaipSize.y) * 286 - 143;
                        icon.Value.transform.localPosition = new Vector2(x, y);
                        // Only the current player's icon turns with its facing. The yaw is negated
                        // because the icon rotates about screen z.
                        if (icon.Key == mainPc.Info.id)
                        {
                            icon.Value.transform.localRotation = Quaternion.Euler(0, 0, -mainPc.transform.eulerAngles.y);
                        }
                        else
                        {
                            icon.Value.transform.localRotation = Quaternion.Euler(0, 0, -135);
                        }
                    }
                });
            }
        }
    }

    /// <summary>
    /// An actor CharacterManager no longer finds maps to UV (0, 0), so its icon is still placed
    /// rather than skipped.
    /// </summary>
    private Vector2 CalculateUVPosition(int instanceID)
    {
        Vector2 uvPoint = Vector2.zero;

        Actor actor = Singleton<CharacterManager>.inst.GetActor(instanceID);

        if (actor != null)
        {
            uvPoint = CalculateUVPosition(actor.View_Pos);
        }

        return uvPoint;
    }

    private Vector2 CalculateUVPosition(Vector3 position)
    {
        Vector2 uvPoint = Vector2.zero;


        // Normalizes world x and z to 0..1 across the map bounds. Example: with bounds x 0..100
        // and z 0..100, position (25, y, 75) gives (0.25, 0.75).
        uvPoint.x = (position.x - leftTop.x) / (bottomRight.x - leftTop.x);
        uvPoint.y = (position.z - bottomRight.y) / (leftTop.y - bottomRight.y);

        return uvPoint;
    }

    /// <summary>
    /// Unknown ids and a dictionary not yet created by OnInit are ignored.
    /// </summary>
    public void DeleteIcon(int instanceID)
    {
        GameObject iconToRemove = null;

        if (m_icons != null)
        {
            m_icons.TryGetValue(instanceID, out iconToRemove);

            if (iconToRemove != null)
            {
                GameObject.Destroy(iconToRemove);
                m_icons.Remove(instanceID);
            }
        }
    }

    /// <summary>
    /// Reuses the icon already keyed by the actor's id, so a repeat call only refreshes the sprite.
    /// m_icons must already exist, which OnInit ensures.
    /// </summary>
    internal void CreateIcon(Actor actor)
    {
        GameObject icon = null;
        if (m_icons.ContainsKey(actor.Info.id))
        {
            icon = m_icons[actor.Info.id];
        }
        else
        {
            icon = OBJ.CreateObject("UI/Minimap/Icon", m_MiniMapIconParent, true);
            m_icons.Add(actor.Info.id, icon);
        }

        UISprite spriteIcon = icon.GetComponentInChildren<UISprite>();

        if (spriteIcon != null)
        {
            #region  选择小地图图标
            // The current player is tested first because it would also match isPc below. Higher
            // depth draws above: player 10, other players and pets 9, monsters 7, triggers and
            // goods 6.
            if (actor.Info.uid == PLAYER.current_character_uid)
            {
                spriteIcon.depth = 10;
                spriteIcon.spriteName = "minimap_img_user";
            }
            else if (actor.Info.isPc)
            {
                spriteIcon.depth = 9;
                // Other players get the enemy sprite only on PVSPecial maps, and only when their
                // camp differs from the current player's.
                if (MapManager.inst.PVPType == PVPType.PVSPecial && PLAYER.CurrentActorInfo.Camp != actor.Info.Camp)
                {
                    spriteIcon.spriteName = "minimap_img_enemy";
                }
                else
                {
                    spriteIcon.spriteName = "minimap_img_pc";
                }
            }
            else if (actor.Info.IsMonster)
            {
                spriteIcon.depth = 7;
                // Monster, trigger and goods sprites come from the MinimapIcon column of each
                // actor's own data row.
                spriteIcon.spriteName = actor.monsterData.GetString("MinimapIcon");
            }
            else if (actor.Info.IsTrigger)
            {
                spriteIcon.depth = 6;
                spriteIcon.spriteName = actor.npcData.GetString("MinimapIcon");
            }
            else if (actor.Info.IsGoods)
            {
                spriteIcon.depth = 6;
                spriteIcon.spriteName = actor.GoodsData.GetString("MinimapIcon");
            }
            else if (actor.Info.isPet)
            {
                spriteIcon.depth = 9;
                spriteIcon.spriteName = "minimap_img_pet";
            }
            else
            {
                // This fallback leaves depth as the prefab set it.
                spriteIcon.spriteName = "minimap_img_mon_1";
            }
            #endregion
            spriteIcon.MakePixelPerfect();

            // Places the icon right away instead of waiting for the next tick.
            Invalidate();
        }
    }

    private void OnWorldMapClick(GameObject go)
    {
        // Clicks are ignored in dungeon mode or when the check for the current player fails.
        // PVSPecial maps refuse with a floating message.
        if (!PLAYER.IsInDungeonMode() && Verification.Verify(91, PLAYER.CurrentActor))
        {
            if (MapManager.inst.PVPType == PVPType.PVSPecial)
            {
                UI.FloatingBox(TEXT.MESSAGE("DnotUseMap"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
                return;
            }

            Panel_WorldMap mapPanel = UI.GetPanel<Panel_WorldMap>();
            // Alpha is zeroed before SetVisible, so the world map panel starts out transparent.
            mapPanel.GetComponent<UIPanel>().alpha = 0;
            SOUND.PlaySound(SOUND_PATH.BtnClick6, false, null, 1);
            mapPanel.SetVisible(true, false);

            // The guide callback runs only after the world map has been shown.
            if (GuideDoneList.Done != null)
            {
                GuideDoneList.Done();
            }
        }
    }
}
