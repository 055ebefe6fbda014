/*
 * Static helper that runs the NGUI interface under the scene object named "UI Root". It finds or
 * builds three group nodes under that root and keeps one registered instance per panel type in
 * m_panelList. GetPanel creates a panel lazily: it searches a fixed list of prefab folders, parks
 * the new object at HidePosition and registers it hidden, while message boxes, toasts and wait
 * windows are built fresh on every call and never registered. CloseAllPanel and RecoverAll share
 * panelVisibleDic to hide panels and later restore them, and OnEndScene clears per-scene panels
 * but keeps fade, loading and chat. Deferred HUD refreshes are queued as DelayReflushUIMsg and
 * drained by Process; a handler that is not ready re-enqueues into the backup queue, which Process
 * moves back for its next call.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using DataProperty;
using Message.Server.Game.Protocol.ZC;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Text;

/// <summary>
/// 이 클래스는 UI 구성에 도움을 뭅니다.
/// 특히 MonoBehaviour의 상속을 받지않는 IPanel을 위해 존재합니다.
/// </summary>
public static class UI
{
    /// <summary>
    /// A deferred refresh request. Type selects the handler in Process, and Param carries the
    /// payload that handler casts, or null when it needs none.
    /// </summary>
    public class DelayReflushUIMsg
    {
        public DelayType Type;
        /// <summary>
        /// Process casts this by type: PKS_ZC_QUEST for UPDATE_QUEST, PKS_ZC_POWER for
        /// UPDATE_POWER, PKS_ZC_CREATE_TEAM for UPDATE_CREATETEAM, and a colon-separated string for
        /// OFFLINE_EXP. A payload of any other type makes the cast throw.
        /// </summary>
        public object Param;

        public DelayReflushUIMsg(DelayType type, object param = null)
        {
            Type = type;
            Param = param;
        }
    }

    /// <summary>
    /// Every value here has its own case in Process. Because that switch has no default, a value
    /// added without a case would have its messages dequeued and silently dropped.
    /// </summary>
    public enum DelayType
    {
        EMAIL,              /// 메일 갱신
        QUICKEQUIP,         /// 퀵슬롯 갱신
        UPDATE_SKILLLOCK,   /// 스킬 등록
        UPDATE_QUEST,       /// 퀘스트 갱신
        UPDATE_EXP,         /// 경험치 갱신
        UPDATE_TARGETHUD,   /// TargetHud 갱신
        UPDATE_POWER,       /// 전투력 변경
        UPDATE_CHATTER,     /// 채팅대상
        NOTIFY_SIGN,        /// 경줄단 보상 갱신
        OFFLINE_EXP,        /// 오프라인 경험치
        CHECK_PET_DIE,      /// Pet Die 검사
        CHECK_TEAMINFO,     /// 팀 충원-공격대 구인 검사
        CHECK_FAMILY,       /// 길드 던전 검사
        CHECK_VIP,          /// VIP 검사
        NOTIFY_SDK_NAME,    /// SDK Game Enter 
        NOTIFY_SDK_CREATE,  /// SDK Create Character
        UPDATE_CREATETEAM,  /// 파티 정보 갱신
        CHECK_STRONGEREQUIP,/// 강화와 장비에 관련된 것들 알림 갱신
        CHECK_DISCOUNT,     /// 할인 체크
        UPDATE_TEAM_CHANNEL,/// 팀 채널 갱신
        UPDATE_FAMILY_CHANNEL,/// 가족 채널 갱신
        UPDATE_CAMP_CHANNEL,/// 캠프 채널 갱신
    }

    // 개행
    private const string _newline = "\n";

    /// <summary>
    /// 숨김창 위치 설정
    /// </summary>
    public static Vector3 HidePosition = new Vector3(0f, 10000f, 0f);

    /// <summary>
    /// 생성된 패널 모음
    /// </summary>
    private static Dictionary<System.Type, IPanel> m_panelList = new Dictionary<System.Type, IPanel>();

    /// <summary>
    /// Panel 최상위 폴더
    /// </summary>
    private static UIPanel m_root_panel = null;

    /// <summary>
    /// Panel 최상위 폴더
    /// </summary>
    private static Transform m_root = null;

    /// <summary>
    /// Popup 상위 폴더
    /// </summary>
    private static Transform m_group_title = null;

    /// <summary>
    /// Popup 상위 폴더
    /// </summary>
    private static Transform m_group_comment = null;

    /// <summary>
    /// Popup 상위 폴더
    /// </summary>
    private static Transform m_group_uimsg = null;

    /// <summary>
    /// Icon atlases keyed by the atlas object's name. LoadItemIconAtlas fills this map and
    /// UpdateItemIconSprite reads it.
    /// </summary>
    private static Dictionary<string, UIAtlas> m_atlasList = new Dictionary<string, UIAtlas>();

    /// <summary>
    /// Holds the visibility each registered panel had when CloseAllPanel hid it. RecoverAll
    /// restores from this map, RemoveVisiblePanel drops single entries, and both OnEndScene and
    /// CloseAllPanel clear it.
    /// </summary>
    private static Dictionary<IPanel, bool> panelVisibleDic = new Dictionary<IPanel, bool>();

    /// <summary>
    /// 현재 던전 결과창
    /// </summary>
    public static IPanel curDungeonResPanel = null;

    /// <summary>
    /// 결재 완료후 실행되는 메서드 바인딩
    /// </summary>
    public delegate void PayBoxFinish();
    /// <summary>
    /// One-shot callback. PayBoxCallBack invokes it only on a "no" answer and resets it to null
    /// after either answer.
    /// </summary>
    public static PayBoxFinish OnPayFinish = null;

    /// <summary>
    /// 지연 갱신 메시지 큐
    /// </summary>
    public static Queue<DelayReflushUIMsg> DelayReflushQue = new Queue<DelayReflushUIMsg>();

    /// <summary>
    /// 다음 처리로 미뤄진 지연 갱신 메시지 큐
    /// </summary>
    public static Queue<DelayReflushUIMsg> DelayReflushQueBck = new Queue<DelayReflushUIMsg>();

    /// <summary>
    /// 화면 가로비율
    /// </summary>
    /// <value>The width ratio.</value>
    public static float ScreenWidthRatio
    {
        get
        {
            // Ratio against an 800-pixel reference width. For example, a 1600-wide screen gives
            // 2.0 and a 400-wide screen gives 0.5.
            return (float)Screen.width / 800f;
        }
    }

    /// <summary>
    /// 화면 세로비율
    /// </summary>
    /// <value>The height ratio.</value>
    public static float ScreenHeightRatio
    {
        get
        {
            // Ratio against a 480-pixel reference height. For example, a 960-high screen gives
            // 2.0.
            return (float)Screen.height / 480f;
        }
    }

    public static Dictionary<string, UIAtlas> AtlasList
    {
        get { return m_atlasList; }
    }

    /// <summary>
    /// 씬 진입시
    /// </summary>
    public static void InitScene()
    {
        // Does nothing when no object named "UI Root" exists, so the cached transforms keep
        // whatever they held before. Every group lookup below depends on m_root being set here. At
        // the end the root is marked DontDestroyOnLoad, which is why OnEndScene has to remove
        // per-scene children by hand.
        if (GameObject.Find("UI Root") != null)
        {
            // 최상위 폴더
            m_root = GameObject.Find("UI Root").transform;

            //// 상위 폴더
            m_group_title = m_root.FindChild("Title");
            // A missing Title group is built with its own UIPanel at depth -2, one below the
            // Comment and UIMSG groups. It gets an identity local transform so it lines up with
            // the root.
            if (m_group_title == null)
            {
                GameObject parent = new GameObject("Title");
                UIPanel panel = parent.AddComponent<UIPanel>();
                panel.depth = -2;
                parent.transform.parent = m_root;
                parent.transform.localPosition = Vector3.zero;
                parent.transform.localRotation = Quaternion.identity;
                parent.transform.localScale = Vector3.one;
                m_group_title = parent.transform;
            }

            // Built the same way as Title, but at depth -1. OnEndScene destroys this group's
            // children when a scene ends.
            m_group_comment = m_root.FindChild("Comment");
            if (m_group_comment == null)
            {
                GameObject parent = new GameObject("Comment");
                UIPanel panel = parent.AddComponent<UIPanel>();
                panel.depth = -1;
                parent.transform.parent = m_root;
                parent.transform.localPosition = Vector3.zero;
                parent.transform.localRotation = Quaternion.identity;
                parent.transform.localScale = Vector3.one;
                m_group_comment = parent.transform;
            }

            // Built the same way as Comment, also at depth -1, and also emptied by OnEndScene.
            m_group_uimsg = m_root.FindChild("UIMSG");
            if (m_group_uimsg == null)
            {
                GameObject parent = new GameObject("UIMSG");
                UIPanel panel = parent.AddComponent<UIPanel>();
                panel.depth = -1;
                parent.transform.parent = m_root;
                parent.transform.localPosition = Vector3.zero;
                parent.transform.localRotation = Quaternion.identity;
                parent.transform.localScale = Vector3.one;
                m_group_uimsg = parent.transform;
            }

            //// DontDestroyOnLoad
            UnityEngine.Object.DontDestroyOnLoad(m_root);
        }
    }

    /// <summary>
    /// 씬 떠날때
    /// </summary>
    public static void OnEndScene()
    {
        // 삭제목록
        List<GameObject> del_list = new List<GameObject>();

        // Every child of the Comment and UIMSG groups is collected for destruction. Children of
        // the Title group are left in place.
        if (m_group_comment != null)
        {
            for (int i = 0; i < m_group_comment.childCount; i++)
            {
                del_list.Add(m_group_comment.GetChild(i).gameObject);
            }
        }
        if (m_group_uimsg != null)
        {
            for (int i = 0; i < m_group_uimsg.childCount; i++)
            {
                del_list.Add(m_group_uimsg.GetChild(i).gameObject);
            }
        }

        // The fade and loading panels are fetched through GetPanel, which creates and registers
        // them if they are missing. That guarantees both exist to be re-registered after
        // m_panelList is cleared below. Chat panels are kept only if they were already registered.
        Panel_Fade panel_fade = GetPanel<Panel_Fade>();
        Panel_Loading panel_loading = GetPanel<Panel_Loading>();
        Panel_Chat chat = null;
        Panel_ChatAbove chatAbove = null;
        Panel_ChatPerson chatPers = null;

        if (GetPanelExist<Panel_Chat>())
            chat = GetPanel<Panel_Chat>();

        if (GetPanelExist<Panel_ChatAbove>())
            chatAbove = GetPanel<Panel_ChatAbove>();

        if (GetPanelExist<Panel_ChatPerson>())
            chatPers = GetPanel<Panel_ChatPerson>();


        // Root children are deleted by name. This covers any name containing "DropLabel", any
        // containing "Panel_" except fade, loading and chat panels, and exactly
        // "Panel_ChatEmoticon(Clone)", which the "Panel_Chat" exclusion would otherwise spare. For
        // example, "Panel_Shop(Clone)" is deleted and "Panel_ChatAbove(Clone)" stays.
        for (int i = 0; i < m_root.childCount; i++)
        {
            GameObject obj = m_root.GetChild(i).gameObject;
            // 특정 패널 삭제 예외.. 드랍 기능 추가
            if (obj.name.Contains("DropLabel") ||
                (obj.name.Contains("Panel_") && !obj.name.Contains("Panel_Fade") &&
                !obj.name.Contains("Panel_Loading") && 
                !obj.name.Contains("Panel_Chat"))
                || obj.name == "Panel_ChatEmoticon(Clone)")
            {
                del_list.Add(obj);
            }
        }

        // Collected objects are destroyed in one pass after every child index has been read, so
        // the index loops above walk an unchanged hierarchy.
        foreach (GameObject obj in del_list)
        {
            GameObject.Destroy(obj);
        }
        // The registry is wiped, and only the kept panels are added back under their types. Any
        // other panel is recreated from its prefab on the next GetPanel call.
        m_panelList.Clear();

        AddPanel<Panel_Fade>(panel_fade);
        AddPanel<Panel_Loading>(panel_loading);


        if (chat != null)
            AddPanel<Panel_Chat>(chat);

        if (chatAbove != null)
            AddPanel<Panel_ChatAbove>(chatAbove);

        if (chatPers != null)
            AddPanel<Panel_ChatPerson>(chatPers);

        del_list.Clear();

        // The recorded visibility may refer to panels that were just destroyed, so it is discarded
        // before RecoverAll can use it.
        panelVisibleDic.Clear();
    }

    /// <summary>
    /// Destroys whichever of the three chat panels are registered. It checks them with
    /// GetPanelExist first, so no panel is created just to be destroyed.
    /// </summary>
    public static void RemoveChatPanel()
    {
        List<GameObject> del_list = new List<GameObject>();

        if (GetPanelExist<Panel_Chat>())
        {
            Panel_Chat chat = GetPanel<Panel_Chat>();
            if (chat != null)
                del_list.Add(chat.gameObject);
        }

        if (GetPanelExist<Panel_ChatAbove>())
        {
            Panel_ChatAbove chatAbove = GetPanel<Panel_ChatAbove>();
            if (chatAbove != null)
                del_list.Add(chatAbove.gameObject);
        }

        if (GetPanelExist<Panel_ChatPerson>())
        {
            Panel_ChatPerson chatPers = GetPanel<Panel_ChatPerson>();
            if (chatPers != null)
                del_list.Add(chatPers.gameObject);
        }

        foreach (GameObject obj in del_list)
        {
            GameObject.Destroy(obj);
        }
    }

    /// <summary>
    /// 최상위 폴더 반환
    /// </summary>
    public static Transform GetRoot()
    {
        return m_root;
    }

    /// <summary>
    /// 상위 폴더 반환
    /// </summary>
    public static Transform GetGroupTitle()
    {
        return m_group_title;
    }

    /// <summary>
    /// 상위 폴더 반환
    /// </summary>
    public static Transform GetGroupComment()
    {
        return m_group_comment;
    }

    public static Transform GetGroupUIMSG()
    {
        return m_group_uimsg;
    }

    /// <summary>
    /// 루트 UIPanel 반환
    /// </summary>
    public static UIPanel GetRootPanel()
    {
        // Caches the root's UIPanel on the first successful call. While m_root is unset it returns
        // null without caching, so a call made after InitScene can still find the panel.
        if (m_root_panel != null)
        {
            return m_root_panel;
        }
        if (m_root != null)
        {
            m_root_panel = m_root.GetComponent<UIPanel>();
        }
        return m_root_panel;
    }

    /// <summary>
    /// 특정 패널 추가
    /// </summary>
    public static bool AddPanel<T>(T panel) where T : IPanel
    {
        // 해당 패널이 오브젝트를 가지고 있으며, 기존에 존재하지 않을때 실행
        if (panel != null && !m_panelList.ContainsValue(panel))
        {
            // Keyed by the static type argument T, not by the runtime type. A null panel, or one
            // already stored under any key, returns false. A different panel under a key that
            // already exists makes Dictionary.Add throw.
            m_panelList.Add(typeof(T), panel);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 특정 패널 제거
    /// </summary>
    public static void RemovePanel<T>(T panel) where T : IPanel
    {
        // Removal is keyed by the instance's own type, so a panel removing itself through IPanel
        // removes the entry it was cached under by its type, and only when that entry is this panel.
        IPanel cached;
        if (m_panelList.TryGetValue(panel.GetType(), out cached) && (object)cached == (object)panel)
        {
            /// 키 값을 찾아 제거한다
            m_panelList.Remove(panel.GetType());
        }
    }

   
    /// <summary>
    /// 특정 패널이 존재하는지만 확인하고 null을 반환할 수 있으므로 특별한 경우에만 사용한다.
    /// </summary>
    /// <returns>특정 패널이 존재하면 해당 패널을, 존재하지 않으면 null을 반환</returns>
    public static T GetPanelExist<T>() where T : IPanel
    {
        // Looks up without creating anything, and returns null when no panel is registered for T.
        T panel = default(T);

        Type key = typeof(T);
        if(m_panelList.ContainsKey(key))
        {
            panel = m_panelList[key] as T;
        }

        return panel;
    }

    /// <summary>
    /// 특정 패널 반환
    /// </summary>
    public static T GetPanel<T>() where T : IPanel
    {
        // 패널 불러오기
        T panel = GetPanelExist<T>();

        // 패널이 존재하지 않으면 생성
        if (panel == null)
        {
            // 패널 생성
            panel = Create<T>();
            // A freshly created panel is registered and hidden with force. If Create found no
            // prefab, AddPanel rejects the null and GetPanel returns null.
            if(AddPanel<T>(panel) == true)
            {
                panel.SetVisible(false, true);
            }
        }

        return panel as T;
    }

    public static T CreatePanel<T>(string path) where T : IPanel
    {
        T panel = default(T);

        // 오브젝트 생성
        GameObject obj = OBJ.CreateObject(path, m_root, false);
        // Returns null when the prefab could not be created. The new object is parented to m_root
        // and parked at HidePosition with identity rotation and unit scale. It is not registered
        // in m_panelList, so the message-box helpers get a new instance on every call.
        if(obj != null)
        {
            // 위치 조정
            obj.transform.localPosition = HidePosition;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one;
            
            // 패널 생성
            panel = obj.GetComponent<T>();
        }

        return panel;
    }

    /// <summary>
    /// 특정 패널 생성
    /// </summary>
    private static T Create<T>() where T : IPanel
    {
        // Searches prefab folders under UI/Panel/ by the type's name: the base folder first, then
        // thirteen subfolders in fixed order. The first folder that yields a T wins, so a name
        // reused in two folders resolves to the earlier one. For example, Panel_Dialog is tried as
        // UI/Panel/Panel_Dialog, then UI/Panel/Interaction/Panel_Dialog, and so on; if no folder
        // matches, the result is null.
        string name = typeof(T).Name;
        string path_front = "UI/Panel/";

        //// 파일명으로 프리팹을 검색합니다.
        T panel;

        // Panel
        panel = CreatePanel<T>(path_front + name);
        if (panel == null) // Panel/Interaction
            panel = CreatePanel<T>(path_front + "Interaction/" + name);
        if (panel == null) // Panel/Dialog
            panel = CreatePanel<T>(path_front + "Dialog/" + name);
        if (panel == null) // Panel/Notify
            panel = CreatePanel<T>(path_front + "Notify/" + name);
        if (panel == null) // Panel/JobChanging
            panel = CreatePanel<T>(path_front + "JobChanging/" + name);
        if (panel == null) // Panel/PropertyDetail    
            panel = CreatePanel<T>(path_front + "PropertyDetail/" + name);
        if (panel == null) // Panel/Dungeon    
            panel = CreatePanel<T>(path_front + "Dungeon/" + name);
        if (panel == null) // Panel/WonderLand    
            panel = CreatePanel<T>(path_front + "WonderLand/" + name);
        if (panel == null) // Panel/OgreCard    
            panel = CreatePanel<T>(path_front + "OgreCard/" + name);
        if (panel == null) // Panel/Chat    
            panel = CreatePanel<T>(path_front + "Chat/" + name);
        if (panel == null) // Panel/Family    
            panel = CreatePanel<T>(path_front + "Family/" + name);
        if (panel == null) // Panel/FamilyDungeon    
            panel = CreatePanel<T>(path_front + "FamilyDungeon/" + name);
        if (panel == null) // Panel/Wedding    
            panel = CreatePanel<T>(path_front + "Wedding/" + name);
        if (panel == null) // Panel/Baptize    
            panel = CreatePanel<T>(path_front + "Baptize/" + name);
  
        return panel;
    }

    /// <summary>
    /// 특정 패널 생성 및 바인드
    /// </summary>
    public static T BindPanel<T>() where T : IPanel
    {
        // 패널 할당
        T panel = Create<T>();

        // Creates a separate, unregistered instance that starts hidden. Each call creates another
        // instance.
        if (panel != null)
        {
            // 페널은 숨김이 기본
            panel.SetVisible(false, true);
        }

        return panel;
    }

    /// <summary>
    /// 특정 패널의 보이기 설정
    /// </summary>
    public static T SetVisiblePanel<T>(bool isVisible, bool isForced = false) where T : IPanel
    {
        // 패널 불러오기
        T panel = GetPanel<T>();

        // GetPanel already creates a missing panel, so this branch covers both a registered panel
        // and a newly created one.
        if (panel != null)
        {
            // 보이기 설정
            panel.SetVisible(isVisible, isForced);
        }
        else if(isVisible || isForced)
        {
            // 패널 생성
            panel = Create<T>();

            // Reached only when GetPanel returned null while the panel is being shown or forced.
            // Creation is tried once more, and a success here is returned but not registered.
            if (panel != null)
            {
                // 보이기 설정
                panel.SetVisible(isVisible, isForced);
            }
        }

        return panel;
    }

    /// <summary>
    /// 특정 패널의 보이기 설정 클릭
    /// </summary>
    public static bool TogglePanel<T>() where T : IPanel
    {
        // 패널 불러오기
        T panel = GetPanel<T>();

        if (panel != null)
        {
            // Flips visibility and reports IsVisible after the change, not the requested value.
            bool isVisible = panel.IsVisible();

            // 보이기 설정
            panel.SetVisible(!isVisible, false);

            return panel.IsVisible();
        }

        // No panel was obtained, so a show is attempted through SetVisiblePanel. The method
        // reports false whatever that outcome is.
        SetVisiblePanel<T>(true, false);

        return false;
    }

    /// <summary>
    /// 특정 아이템 생성
    /// </summary>
    public static T CreateListSkill<T>(Transform group, Vector3 localPosition, UIEventListener.VoidDelegate voidDelegate = null) where T : MonoBehaviour
    {
        // Instantiates UI/ListItem/<type name> under group and returns null if the prefab could
        // not be created. The click handler is assigned, not added, so it replaces any earlier
        // handler, and a null delegate clears it.
        T template = null;

        // 아이템 경로
        string path = "UI/ListItem/" + typeof(T).Name;

        // 아이템 생성
        GameObject obj = OBJ.CreateObject(path, group, false);
        if (obj != null)
        {
            // 위치 조정
            obj.transform.localPosition = localPosition;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one;

            // 가져오기
            template = obj.GetComponent<T>();

            /// 이벤트 연결 (리스너 설정 안하면 클릭 못함;;)
            UIEventListener.Get(obj).onClick = voidDelegate;
        }

        return template;
    }

    /// <summary>
    /// 특정 아이템 생성
    /// </summary>
    public static T CreateScrollViewItem<T>(Transform group, Vector3 localPosition, UIEventListener.VoidDelegate voidDelegate = null) where T : MonoBehaviour
    {
        // Same steps as CreateListSkill, but the prefab comes from UI/ScrollViewItem/.
        T template = null;

        // 아이템 경로
        string path = "UI/ScrollViewItem/" + typeof(T).Name;

        // 아이템 생성
        GameObject obj = OBJ.CreateObject(path, group, false);
        if (obj != null)
        {
            // 위치 조정
            obj.transform.localPosition = localPosition;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one;

            // 가져오기
            template = obj.GetComponent<T>();

            /// 이벤트 연결 (리스너 설정 안하면 클릭 못함;;)
            UIEventListener.Get(obj).onClick = voidDelegate;
        }

        return template;
    }
    /// <summary>
    /// 특정 아이템 생성
    /// </summary>
    public static T CreateListItem<T>(Transform group, Vector3 localPosition = default(Vector3), UIEventListener.VoidDelegate voidDelegate = null, string specifyPath = null) where T : MonoBehaviour
    {
        T template = null;

        // 아이템 경로
        string path;
        // specifyPath is joined directly to the type name, so it needs its trailing slash. For
        // example, "UI/Custom/" plus ItemA gives "UI/Custom/ItemA".
        if (specifyPath == null)
            path = "UI/ListItem/" + typeof(T).Name;
        else
            path = specifyPath + typeof(T).Name;

        // 아이템 생성
        GameObject obj = OBJ.CreateObject(path, group, false);
        if (obj != null)
        {
            // 위치 조정
            obj.transform.localPosition = localPosition;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one;

            // 가져오기
            template = obj.GetComponent<T>();

            /// 이벤트 연결 (리스너 설정 안하면 클릭 못함;;)
            UIEventListener.Get(obj).onClick = voidDelegate;
        }

        return template;
    }

    /// <summary>
    /// 특정 오브젝트 생성
    /// </summary>
    public static T CreateObjectItem<T>(Transform parent) where T : MonoBehaviour
    {
        // Instantiates UI/ObjectItem/<type name> at the parent's origin. Unlike the list-item
        // helpers, it attaches no click listener.
        T template = null;

        // 오브젝트 경로
        string path = "UI/ObjectItem/" + typeof(T).Name;

        // 오브젝트 생성
        GameObject obj = OBJ.CreateObject(path, parent, false);
        if (obj != null)
        {
            // 위치 조정
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one;

            // 가져오기
            template = obj.GetComponent<T>();
        }

        return template;
    }

    /// <summary>
    /// Indexes widgets under root by the second underscore-separated part of their object name. For
    /// example, "Label_Title" and "Label_Title_2" both map to "Title", and the later one overwrites
    /// the earlier. Names without an underscore are skipped, and inactive children are included
    /// only when includeInactive is true.
    /// </summary>
    public static Dictionary<string, T> GetUIElement<T>(Transform root, bool includeInactive = false) where T : UIWidget
    {
        Dictionary<string, T> map = new Dictionary<string,T>();
        T[] list = root.GetComponentsInChildren<T>(includeInactive);
        for (int i = 0; i < list.Length; i++)
        {
            string[] array = list[i].name.Split('_');
            if (array.Length < 2)
                continue;

            string key = array[1];
            map[key] = list[i];
        }
        return map;
    }

    #region 동적 문자열 처리 
    /// <summary>
    /// 정규식 패턴 문자열을 생성하여 반환한다
    /// </summary>
    /// <param name="start">시작문자</param>
    /// <param name="end">끝문자</param>
    /// <returns>정규식 검색 패턴</returns>
    private static string CreatePattern(char start, char end)
    {
        // Builds a pattern that matches start, then any run of characters other than end, then
        // end, with both delimiters escaped. For '{' and '}' it matches "{LV}" and captures "LV".
        return "\\" + start + "([^" + end + "]*)\\" + end;
    }

    /// <summary>
    /// 버프 상세 설명을 반환
    /// </summary>
    /// <param name="buff_name"> 버프 이름 </param>
    /// <param name="buff_lv"> 버프 레벨 </param>
    /// <returns></returns>
    public static string GetBuffDescription(string buff_name, int buff_lv, int width)
    {
        // Looks the buff up in the "Buff" table by name. The int overload below does the same by
        // id, and both hand off to the Data overload.
        Data buff_data = DataListManager.inst.GetData("Buff", buff_name);

        return GetBuffDescription(buff_data, buff_lv, width);
    }

    /// <summary>
    /// 버프 상세 설명을 반환
    /// </summary>
    /// <param name="buff_id"> 버프 아이디 </param>
    /// <param name="buff_lv"> 버프 레벨 </param>
    /// <returns></returns>
    public static string GetBuffDescription(int buff_id, int buff_lv, int width)
    {
        Data buff_data = DataListManager.inst.GetData("Buff", buff_id);

        return GetBuffDescription(buff_data, buff_lv, width);
    }

    /// <summary>
    /// 버프 상세 설명을 반환
    /// </summary>
    /// <param name="buff_data"> 버프 데이터 </param>
    /// <param name="buff_lv"> 버프 레벨 </param>
    /// <returns></returns>
    public static string GetBuffDescription(Data buff_data, int buff_lv, int width)
    {       
        // A missing buff row yields an empty description rather than an error.
        if(null == buff_data)
        {
            return string.Empty;
        }

        string resDesc = buff_data.GetString("description");

        // Each {field} placeholder is filled in: {LV} takes buff_lv, and any other name is read
        // from the buff row as an int. For example, "Deals {Damage} at level {LV}" with Damage 50
        // and buff_lv 3 becomes "Deals 50 at level 3".
        MatchCollection matches = Regex.Matches(resDesc, CreatePattern('{', '}'));        
        foreach (Match match in matches)
        {
            string val = match.Value;
            string res = string.Empty;
            // Drops the first and last characters, turning "{Damage}" into "Damage".
            string field_name = val.Substring(1, val.Length - 2);
            if(field_name == "LV")
            {
                res = buff_lv.ToString();
            }
            else
            {
                res = buff_data.GetInt(field_name).ToString();
            }

            // Replace substitutes every occurrence. A placeholder repeated in the text is filled
            // on its first match, and later matches of it find nothing left to change.
            resDesc = resDesc.Replace(val, res);
        }


        // [ ] 로 감싼 문자열은 보이지 않도록 제거
        matches = Regex.Matches(resDesc, CreatePattern('[', ']'));
        // Each [text] section is removed together with its brackets. This runs after the
        // placeholders are filled, so a placeholder inside brackets disappears as well.
        foreach (Match match in matches)
        {
            string val = match.Value;
            string field_name = val.Substring(1, val.Length - 2);
            string res = string.Empty;
            resDesc = resDesc.Replace(val, res);
        }

        // Wrapping applies only when the finished text is longer than width characters.
        if (resDesc.Length > width)
        {
            resDesc = WordWrap(resDesc, width);
        }

        return resDesc;
    }

    /// <summary>
    /// Rebuilds text so that no line exceeds width characters. It splits at _newline boundaries
    /// first, then breaks each long segment at whitespace using BreakLine. For example, "ab cd ef"
    /// with width 5 becomes "ab", a newline, then "cd ef".
    /// </summary>
    public static string WordWrap(string text, int width)
    {
        int pos, next;
        StringBuilder sb = new StringBuilder();

        // A width below 1 could never make progress, so the text is returned unchanged.
        if (width < 1)
        {
            return text;
        }

        for (pos = 0; pos < text.Length; pos = next)
        {
            // eol marks the end of the current segment and next the start of the following one.
            // When no further newline exists, both are set to the text length.
            int eol = text.IndexOf(_newline, pos);
            if (eol == -1)
            {
                next = eol = text.Length;
            }
            else
            {
                next = eol + _newline.Length;
            }

            // Each pass emits at most width characters. After a break, leading whitespace of the
            // remainder is skipped so the next line does not start with a space.
            if (eol > pos)
            {
                do
                {
                    int len = eol - pos;
                    if (len > width)
                    {
                        // A segment too long for the line is cut where BreakLine says, and a
                        // newline is emitted after the cut.
                        len = BreakLine(text, pos, width);
                        sb.Append(text, pos, len);
                        sb.Append(_newline);
                    }
                    else
                    {
                        sb.Append(text, pos, len);
                    }

                    pos += len;

                    while (pos < eol && Char.IsWhiteSpace(text[pos]))
                    {
                        ++pos;
                    }
                }
                while (eol > pos);
            }
            else
            {
                // An empty segment, such as the one between two adjacent newlines, is emitted as a
                // bare newline.
                sb.Append(_newline);
            } /* if (eol > pos) */
        } /* for */

        return sb.ToString();
    }

    /// <summary>
    /// Returns how many characters from pos fit on a line of at most max, ending before the last
    /// whitespace in that window with trailing whitespace trimmed. The caller must keep pos + max
    /// within text. For example, with text "ab cd ef", pos 0 and max 5, the scan back from index 4
    /// stops at the space at index 2, trims it, and returns 2.
    /// </summary>
    public static int BreakLine(string text, int pos, int max)
    {
        int i = max;
        --i;
        for (; i >= 0 && !Char.IsWhiteSpace(text[pos + i]); --i)
        {

        }

        // The window holds no whitespace, as with a single long word, so the line is hard-broken
        // at exactly max characters. For example, "abcdefgh" with max 5 gives 5.
        if (i < 0)
        {
            return max;
        }

        // Steps back over a whole run of spaces. For example, "ab   cd" with max 6 returns 2, not
        // 4.
        for (; i >= 0 && Char.IsWhiteSpace(text[pos + i]); --i)
        {

        }

        return i + 1;
    }
    #endregion

    /// <summary>
    /// 열려있는 팝업을 전부 닫음
    /// </summary>
    public static void ClosePopupAll()
    {
        // Hides the warp list panel if it is registered; no other panel is touched.
        if( m_panelList.ContainsKey(typeof(Panel_Interaction_WarpList)) == true )
        {
            SetVisiblePanel<Panel_Interaction_WarpList>(false);
        }
    }

    /// <summary>
    /// Loads every object under UI/Icon_Atlas/ and indexes its UIAtlas by name. Dictionary.Add
    /// throws on a name already present, so calling this again after a successful run fails on the
    /// first atlas.
    /// </summary>
    public static void LoadItemIconAtlas()
    {
        //// 아이템 아틀라스 Preload
        foreach (UnityEngine.Object o in Singleton<ResManager>.inst.ResLoadAll("UI/Icon_Atlas/"))
        {
            GameObject atlasTargetObj = o as GameObject;
            if (atlasTargetObj != null)
            {
                UIAtlas tempAtlas = atlasTargetObj.GetComponent<UIAtlas>();
                m_atlasList.Add(tempAtlas.name, tempAtlas);
            }
        }
    }

    public static void UpdateItemIconSprite(UISprite targetSprite, string atlasName, string spriteName)
    {
        UIAtlas tempAtlas = null;
        // An atlas name not loaded by LoadItemIconAtlas leaves the sprite unchanged.
        if (m_atlasList.TryGetValue(atlasName, out tempAtlas))
        {
            targetSprite.atlas = tempAtlas;
            targetSprite.spriteName = spriteName;
        }
    }
    /// <summary>
    /// 열려있는 패널을 모두 숨기고 이전 보이기 상태를 저장
    /// </summary>
    public static void CloseAllPanel(bool isArena = true)
    {
        // Records each affected panel's current visibility before hiding it, replacing any earlier
        // record, so RecoverAll can later show only what had been visible.
        panelVisibleDic.Clear();
        foreach (KeyValuePair<System.Type, IPanel> pair in m_panelList)
        {
            // With isArena set, the player HUD is not hidden but switched through OnArenaPanelOpen
            // and left out of the record. With isArena false, it is recorded and hidden like every
            // other panel.
            if (pair.Key == typeof(Panel_PlayerInfoSimple) && isArena != false)
            {
                ((Panel_PlayerInfoSimple)pair.Value).OnArenaPanelOpen();
                continue;
            }

            // The loading panel is neither recorded nor hidden.
            if (pair.Key == typeof(Panel_Loading))
                continue;

            panelVisibleDic.Add(pair.Value, pair.Value.IsVisible());
            pair.Value.SetVisible(false, false);
        }
    }

    public static void RemoveVisiblePanel(IPanel panel)
    {
        if (panelVisibleDic.ContainsKey(panel))
        {
            panelVisibleDic.Remove(panel);
        }
    }

    /// <summary>
    /// Mirrors CloseAllPanel. With isArena set the player HUD is restored through Restore, the
    /// loading and fade panels are skipped, and every other recorded panel gets its recorded
    /// visibility back. Panels registered after CloseAllPanel have no record and are left as they
    /// are, and the record itself is not cleared here.
    /// </summary>
    public static void RecoverAll(bool isArena = true)
    {
        foreach(KeyValuePair<System.Type, IPanel> pair in m_panelList)
        {
            if (pair.Key == typeof(Panel_PlayerInfoSimple) && isArena != false)
            {
                ((Panel_PlayerInfoSimple)pair.Value).Restore();
                continue;
            }
                

            if (pair.Key == typeof(Panel_Loading))
                continue;

            // The fade panel is hidden by CloseAllPanel but is never restored here.
            if (pair.Key == typeof(Panel_Fade))
                continue;

            // 숨겨졌던 패널만 보이게 한다.
            if (panelVisibleDic.ContainsKey((IPanel)pair.Value) == true)
            {
                pair.Value.SetVisible(panelVisibleDic[pair.Value], false);
            }
        }
    }

    /// <summary>
    /// Returns false as soon as any visible registered panel is outside the HUD exemptions listed
    /// below. An empty registry counts as idle.
    /// </summary>
    public static bool CheckIdleMode()
    {
        foreach (KeyValuePair<System.Type, IPanel> pair in m_panelList)
        {
            if (pair.Value.IsVisible() &&
                pair.Key != typeof(Panel_PlayerInfoSimple) &&
                
                pair.Key != typeof(Panel_Attack)&&
                pair.Key != typeof(Panel_MiniMap) &&
                pair.Key != typeof(Panel_Joystick) &&
                pair.Key != typeof(Panel_Chat) &&
                pair.Key != typeof(Panel_EquipFast) &&
                pair.Key != typeof(Panel_NoticeBelow)&&
                pair.Key != typeof(Panel_NoticeAbove))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// First closes the player HUD's action menu if it is showing. Then it hides every visible
    /// registered panel outside an exemption list wider than CheckIdleMode's.
    /// </summary>
    public static void HidePanelWithNpc()
    {
        if (GetPanel<Panel_PlayerInfoSimple>().Action_IsShowTime())
            GetPanel<Panel_PlayerInfoSimple>().ActionToggleClick();

        foreach (KeyValuePair<System.Type, IPanel> pair in m_panelList)
        {
            if (pair.Value.IsVisible() &&
                pair.Key != typeof(Panel_PlayerInfoSimple) &&
                pair.Key != typeof(Panel_Attack)  &&
                pair.Key != typeof(Panel_Interaction_Info) &&
                pair.Key != typeof(Panel_MiniMap) &&
                pair.Key != typeof(Panel_Joystick) &&
                pair.Key != typeof(Panel_Chat) &&
                pair.Key != typeof(Panel_EquipFast) &&
                pair.Key != typeof(Panel_GiftPack) &&
                pair.Key != typeof(Panel_DiamondLuckyDraw) &&
                pair.Key != typeof(Panel_LuckyDraw) && 
                pair.Key != typeof(Panel_NoticeAbove) &&
                pair.Key != typeof(Panel_NoticeBelow))
            {
                // The arena and role-info panels run their own close handlers before being hidden.
                if(pair.Key == typeof(Panel_Arena))
                {
                    GetPanel<Panel_Arena>().OnCloseBtnClick(null);
                }
                if(pair.Key == typeof(Panel_RoleInfo))
                {
                    GetPanel<Panel_RoleInfo>().OnClickClose(null);
                }
                
                pair.Value.SetVisible(false, false);                
            }
        }
    }

    /// <summary>
    /// Amounts of six digits or more are shown in units of ten thousand with a localized suffix,
    /// dropping the remainder. For example, 123456 gives "12" plus the TenThousand label. Zero
    /// returns an empty string, and 1 to 99999 print as they are.
    /// </summary>
    public static string CoinFormat(ulong coin)
    {
        if (coin.ToString().Length > 5)
        {
            return ((int)(coin / 10000)).ToString() + TEXT.LABEL("TenThousand");
        }
        else
        {
            if (coin == 0)
                return string.Empty;
            else
                return coin.ToString();
        }
    }

    /// <summary>
    /// The digit count picks the format, and a minus sign counts as a digit. With ten or more
    /// characters, 1234567890 splits into 1234567890 / 100000000 = 12 and 34567890 / 10000 = 3456,
    /// giving "12", the Billion label, "3456" and the TenThousand label. With six to nine
    /// characters, 123456789 gives "12345" plus the TenThousand label. Anything shorter, including
    /// 0, prints as the plain number.
    /// </summary>
    public static string CoinFormat(int coin)
    {
        if (coin.ToString().Length > 9)
        {
            int billion = coin / 100000000;
            int tenThousand = (coin % 100000000) / 10000;

            return billion + TEXT.LABEL("Billion") + tenThousand + TEXT.LABEL("TenThousand");
        }
        else if (coin.ToString().Length > 5)
        {
            return (coin / 10000).ToString() + TEXT.LABEL("TenThousand");
        }
        else
        {
            return coin.ToString();
        }
    }

    /// <summary>
    /// Calls CloseAll on the registered panel; an unregistered panel is not created just to be
    /// closed.
    /// </summary>
    public static void HidePanel<T>() where T : IPanel
    {
        if (GetPanelExist<T>())
        {
            T panel = GetPanel<T>();
            panel.CloseAll();
        }
    }
    
    /// <summary>
    /// Reports false for an unregistered panel without creating it.
    /// </summary>
    public static bool IsPanelVisible<T>() where T : IPanel
    {
        if (GetPanelExist<T>() == false)
        {
            return false;
        }

        T panel = GetPanel<T>();
        if (panel.IsVisible())
            return true;

        return false;
    }

    /// <summary>
    /// 결재창 콜백
    /// </summary>
    public static void PayBoxCallBack(bool isYes)
    {
        // A "yes" opens the VIP panel in Preview state, and a "no" runs the stored OnPayFinish.
        // The callback is cleared after either answer, so it fires at most once per assignment.
        if (isYes)
        {
            Panel_VIP vip = GetPanel<Panel_VIP>();
            vip.Init(Panel_VIP.State.Preview);
            vip.SetVisible(true);
        }
        else
        {
            if(OnPayFinish != null)
                OnPayFinish();
        }

        OnPayFinish = null;

    }

    /// <summary>
    /// 대화 표시
    /// </summary>
    public static void Dialog(string key)
    {
        // The key "None" means no dialog. Any other key shows the dialog panel and then binds the
        // key to it.
        if (key != "None")
        {
            Panel_Dialog dialog = SetVisiblePanel<Panel_Dialog>(true);
            if (dialog != null)
            {
                dialog.BindDialog(key);
            }
        }
    }

    /// <summary>
    /// Returns true when the player does not have enough gold, for example needing 500 while
    /// holding 300; an equal amount counts as enough. With isMsgBox set, a click sound plays and a
    /// yes/no box offers to buy gold through MsgBoxCallback.
    /// </summary>
    public static bool CheckMoneyEnough(int needGold, bool isMsgBox = true)
    {
        bool isReturn = false;

        if (needGold > PLAYER.CurrentActorInfo.currencies[CurrenciesType.GOLD])
        {
            if (isMsgBox)
            {
                SOUND.PlaySound(SOUND_PATH.BtnClick6);
                MessageBox_YesNo(TEXT.LABEL("NOT_ENOUGH_GOLD"),
                                            "MESSAGE_YES", "MESSAGE_NO",
                                            MsgBoxCallback);
            }
            isReturn = true;
        }

        return isReturn;
    }

    /// <summary>
    /// On "yes", opens and initializes the coin purchase panel and places it at local position (0,
    /// 0, -400).
    /// </summary>
    public static void MsgBoxCallback(bool isYes)
    {
        if (isYes)
        {
            SOUND.PlaySound(SOUND_PATH.BtnClick6);
            Panel_BuyCoin panel = GetPanel<Panel_BuyCoin>();
            panel.Init();
            panel.SetVisible(true);
            panel.transform.localPosition = Vector3.forward * -400;
        }
    }

    /// <summary>
    /// 결제 확인창::
    /// </summary>
    public static bool CheckDiamondEnough(int need, bool isMsgBox = true)
    {
        // Same contract as CheckMoneyEnough but for diamonds: true means the player has too few. A
        // "yes" on the message box goes to PayBoxCallBack, which opens the VIP panel.
        bool isReturn = false;

        if (need > PLAYER.CurrentActorInfo.currencies[CurrenciesType.Diamond])
        {
            if (isMsgBox)
            {
                SOUND.PlaySound(SOUND_PATH.BtnClick6);
                MessageBox_YesNo(TEXT.MESSAGE("NOTENOUGH_DIAMOND"),
                                            "MESSAGE_YES", "MESSAGE_NO",
                                            PayBoxCallBack);
            }
            isReturn = true;
        }

        return isReturn;
    }

    public static bool IsFadeEnd
    {
        get
        {
            // Reads m_panel_fade directly, so FadeIn or FadeOut must have bound it first. The fade
            // counts as finished once the panel flags it, or once the root object of its hierarchy
            // is inactive.
            return m_panel_fade.isFadeEnd || m_panel_fade.transform.root.gameObject.activeSelf == false;
        }
    }


    /// <summary>
    /// 화면 밝게 올리기
    /// </summary>
    public static void FadeIn()
    {
        // Binds the fade panel on first use, then hides the Panel_Fade obtained through
        // SetVisiblePanel to brighten the screen.
        if (m_panel_fade == null)
        {
            InitFadePanel();
        }

        SetVisiblePanel<Panel_Fade>(false);
    }
    /// <summary>
    /// 화면 밝기 내리기
    /// </summary>
    public static void FadeOut()
    {
        if (m_panel_fade == null)
        {
            InitFadePanel();
        }

        // Binds the fade panel the same way, then shows the Panel_Fade obtained through
        // SetVisiblePanel to darken the screen.
        SetVisiblePanel<Panel_Fade>(true);
    }
    /// <summary>
    /// BindPanel leaves the panel at HidePosition, so it is moved back to the root's local origin.
    /// </summary>
    private static void InitFadePanel()
    {
        m_panel_fade = BindPanel<Panel_Fade>();
        m_panel_fade.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// 페이드 패널
    /// </summary>
    static private Panel_Fade m_panel_fade = null;

    /// <summary>
    /// 메시지 박스 패널
    /// </summary>
    static private IPanel m_panel_wait = null;
    /// <summary>
    /// 대기 창 닫기 콜백
    /// </summary>
    static private MessageCallback m_callback_wait = null;
    /// <summary>
    /// Handle of the running auto-release coroutine, kept so that a newer wait window can stop it.
    /// </summary>
    static private Coroutine m_wait_timeout = null;

    /// <summary>
    /// 대기 메시지
    /// </summary>
    public static void Wait(string message)
    {
        // 대기 메시지가 떠있으면 제거
        if (m_panel_wait != null)
        {
            // Only one wait window is kept, so an earlier one is destroyed at once. This overload
            // leaves the wait callback and the timeout as they are.
            GameObject.Destroy(m_panel_wait.gameObject);
            m_panel_wait = null;
        }

        // 메시지 (번역)
        string message_key_result = TEXT.MESSAGE(message);

        // 번역 실패
        if (message_key_result == string.Empty)
        {
            // 입력 메시지 셋팅
            message_key_result = message;
        }

        // 메시지 박스 생성
        Panel_MessageBox panel = CreatePanel<Panel_MessageBox>("UI/Panel/" + typeof(Panel_MessageBox).Name);
        // The box is shown in WAIT mode and stored in m_panel_wait, where the next Wait or
        // ReleaseWait finds it.
        panel.SetVisible(true);
        panel.SetMessage(MESSAGETYPE.WAIT, message_key_result);

        // 대기 메시지로 할당
        m_panel_wait = panel;
    }
    
    /// <summary>
    /// 대기 메시지
    /// </summary>
    public static void Wait(bool autoRelease = true, MessageCallback callback = null)
    {
        // 대기 메시지가 떠있으면 제거
        if (m_panel_wait != null)
        {
            // Replaces any current wait window. The previous window's callback runs before the new
            // one is stored, so each callback runs at most once.
            GameObject.Destroy(m_panel_wait.gameObject);
            m_panel_wait = null;
        }

        // 기존 대기 메시지 종료 콜백이 존재하면 실행
        if (m_callback_wait != null)
        {
            m_callback_wait();
        }

        // 대기 메시지 종료 콜백 할당
        m_callback_wait = callback;

        // 메시지 박스 생성
        m_panel_wait = CreatePanel<Panel_Wait>("UI/Panel/" + typeof(Panel_Wait).Name);
        m_panel_wait.SetVisible(true);

        // Keeps x and y as they are and sets z to -500.
        m_panel_wait.transform.localPosition = new Vector3(m_panel_wait.transform.localPosition.x, m_panel_wait.transform.localPosition.y, -500);

        // 자동 종료의 경우
        // A newer wait stops the older one's 5 s timeout, which would close it early.
        if (m_wait_timeout != null) Singleton<GameManager>.inst.StopCoroutine(m_wait_timeout);
        // With autoRelease set, the window closes itself after 5 seconds through a coroutine
        // hosted on GameManager.
        if (autoRelease)
        {
            m_wait_timeout = Singleton<GameManager>.inst.StartCoroutine(ReleaseWait_ForOver());
        }
    }
    /// <summary>
    /// Waits 5 seconds of scaled game time, then releases whichever wait window is current at that
    /// moment.
    /// </summary>
    static IEnumerator ReleaseWait_ForOver()
    {
        // 5초 대기
        yield return new WaitForSeconds(5f);

        // 대기 종료
        ReleaseWait();
    }
    /// <summary>
    /// Hides the wait window rather than destroying it, then forgets it and runs and clears the
    /// pending callback. With nothing pending, the call has no effect.
    /// </summary>
    public static void ReleaseWait()
    {
        // 대기 메시지가 떠있으면 종료
        if (m_panel_wait != null)
        {
            m_panel_wait.SetVisible(false);
        }

        // 대기 메시지 셋팅 
        m_panel_wait = null;

        // 종료 콜백
        if(m_callback_wait != null)
        {
            m_callback_wait();
            m_callback_wait = null;
        }
    }


    /// <summary>
    /// 확인 메시지 (던전 기여도 출력용)
    /// </summary> 
    public static void TradeCompleteBox(string type, int depth = 100, Color c = new Color(), string iconname = null, string soundpath = null)
    { 
        // Creates a new toast on every call, and plays the sound only when a path is given. The
        // timing arguments 0.8, 0.2 and 0.3 and the width 220 are fixed here. The Animator is
        // enabled after the panel is shown and placed at z -400.
        if (soundpath != null)
            SOUND.PlaySound(soundpath);

        Panel_DungeonToast panel = CreatePanel<Panel_DungeonToast>("UI/Panel/Dungeon/" + typeof(Panel_DungeonToast).Name);
        panel.ShowToast(type, 0.8f, 0.2f, 0.3f, 220, c, iconname);
        panel.SetVisible(true);
        panel.SetDepth(depth);

        panel.transform.localPosition = Vector3.forward * -400;
        Animator animator = panel.GetComponent<Animator>();
        if( animator != null )
            animator.enabled = true;
    }

    /// <summary>
    /// PVP 알림 메시지
    /// </summary>
    public static void PVPFloating(string Message, int depth = 100, Color c = new Color(), int width = 400, string layerName = "UI")
    {
        // 효과음
        SOUND.PlaySound(SOUND_PATH.BtnClick2);

        // 메시지 박스 생성
        Panel_UIFloating panel = CreatePanel<Panel_UIFloating>("UI/Panel/Dungeon/" + typeof(Panel_UIFloating).Name);
        // A layerName other than "UI" moves the whole panel hierarchy onto that named layer.
        if (layerName != "UI")
        {
            ZooUtil.ChangeLayersRecursively(panel.transform, LayerMask.NameToLayer(layerName));
        }
        // Uses longer timing arguments than FloatingBox: 3, 0.3 and 2.0 against 1.2, 0.3 and 0.2.
        panel.ShowToast(Message, 3f, 0.3f, 2.0f, width, c, null);
        panel.SetVisible(true);
        panel.SetDepth(depth);
    }

    /// <summary>
    /// 알림 메시지
    /// </summary>
    public static void FloatingBox(string Message, int depth = 100, Color c = new Color(), int width = 400, string layerName = "UI", string soundPath = "Sound/system/button_click_2")
    {
        // 효과음
        SOUND.PlaySound(soundPath);

        // 메시지 박스 생성
        Panel_DungeonToast panel = CreatePanel<Panel_DungeonToast>("UI/Panel/Dungeon/" + typeof(Panel_DungeonToast).Name);
        // Handles the layer the same way as PVPFloating. Unlike it, this toast is placed at z
        // -400, its Animator is enabled, and the sound path is a parameter.
        if (layerName != "UI")
        {
            ZooUtil.ChangeLayersRecursively(panel.transform, LayerMask.NameToLayer(layerName));
        }
        
        panel.ShowToast(Message, 1.2f, 0.3f, 0.2f, width, c, null);
        panel.SetVisible(true);
        panel.SetDepth(depth);

        panel.transform.localPosition = Vector3.forward * -400;
        Animator animator = panel.GetComponent<Animator>();
        if (animator != null)
            animator.enabled = true;
    }

    /// <summary>
    /// 보상획득
    /// </summary>
    /// <param name="message"> 메시지 </param>
    /// <param name="depth"> 드로우 뎁스 </param>
    /// <param name="cnt"> 출력 갯수 </param>
    /// <param name="soundpath"> 사운드 경로 </param>
    public static void RewardToast(string message, int depth, int cnt, string soundpath = null, float start_delay = 0.5f, int width = 400)
    {
        // Delay and depth grow with cnt. For example, cnt 3 at depth 100 passes a delay of 3 ×
        // 0.97 = 2.91 and a depth of 103. The coroutine runs on the new toast panel itself.
        Panel_DungeonToast panel = CreatePanel<Panel_DungeonToast>("UI/Panel/Dungeon/" + typeof(Panel_DungeonToast).Name);
        panel.StartCoroutine(panel.RewardToast_delay(cnt * 0.97f, message, depth + cnt, soundpath, start_delay, width));
    }


    /// <summary>
    /// 메시지 박스
    /// </summary>
    public static IPanel MessageBox(string message, MessageCallback callback = null)
    {
        // 메시지 (번역)
        string message_key_result = TEXT.MESSAGE(message);

        // 번역 실패
        if (message_key_result == string.Empty)
        {
            // 입력 메시지 셋팅
            message_key_result = message;
        }

        // 메시지 박스 생성
        Panel_MessageBox panel = CreatePanel<Panel_MessageBox>("UI/Panel/" + typeof(Panel_MessageBox).Name);
        // Each call instantiates a new INFO box rather than using a registered panel, and a
        // message with no translation is shown as given.
        panel.SetVisible(true);
        panel.SetMessage(MESSAGETYPE.INFO, message_key_result);
        panel.BindCallback(callback);

        return panel;
    }

    /// <summary>
    /// 메시지 박스 (예 아니오)
    /// </summary>
    public static GameObject MessageBox_YesNo(string message, MessageCallback_YesNo callback = null, string layerName = "UI")
    {
        // 메시지 (번역)
        string message_key_result = TEXT.MESSAGE(message);

        // 번역 실패
        if (message_key_result == string.Empty)
        {
            // 입력 메시지 셋팅
            message_key_result = message;
        }

        // 메시지 박스 생성
        Panel_MessageBox panel = CreatePanel<Panel_MessageBox>("UI/Panel/" + typeof(Panel_MessageBox).Name);
        // Switches the layer the same way as the toasts, then shows the box in YESNO mode and
        // moves it to z -200.
        if (layerName != "UI")
        {
            ZooUtil.ChangeLayersRecursively(panel.transform, LayerMask.NameToLayer(layerName));
        }

        panel.SetVisible(true);
        panel.SetMessage(MESSAGETYPE.YESNO, message_key_result);
        panel.BindCallback(callback);


        panel.transform.localPosition = -Vector3.forward * 200;

        return panel.gameObject;
    }

    /// <summary>
    /// 메시지 박스 (예 아니오  && 체크박스)
    /// </summary>
    public static GameObject MessageBox_YesNoCheckBox(string message, string checkboxMsg, MessageCallback_YesNoCheckbox callback = null, string layerName = "UI")
    {
        // 메시지 (번역)
        string message_key_result = TEXT.MESSAGE(message);

        // 번역 실패
        if (message_key_result == string.Empty)
        {
            // 입력 메시지 셋팅
            message_key_result = message;
        }

        // 메시지 박스 생성
        Panel_MessageBoxCheckBox panel = CreatePanel<Panel_MessageBoxCheckBox>("UI/Panel/" + typeof(Panel_MessageBoxCheckBox).Name);
        // Sets the checkbox label from checkboxMsg as given, with no translation lookup, and binds
        // the callback with false as its second argument.
        if (layerName != "UI")
        {
            ZooUtil.ChangeLayersRecursively(panel.transform, LayerMask.NameToLayer(layerName));
        }

        panel.SetVisible(true);
        panel.SetMessage(MESSAGETYPE.YESNO, message_key_result);
        panel.SetCheckboxText(checkboxMsg);
        panel.BindCallback(callback, false);


        panel.transform.localPosition = -Vector3.forward * 200;

        return panel.gameObject;
    }

    /// <summary>
    /// 메시지 박스 (예 아니오)
    /// </summary>
    public static IPanel MessageBox_YesNo(string message, MessageCallback_YesNoParam callback = null, int param = 0,string layerName = "UI")
    {
        // 메시지 (번역)
        string message_key_result = TEXT.MESSAGE(message);

        // 번역 실패
        if (message_key_result == string.Empty)
        {
            // 입력 메시지 셋팅
            message_key_result = message;
        }

        // 메시지 박스 생성
        Panel_MessageBox panel = CreatePanel<Panel_MessageBox>("UI/Panel/" + typeof(Panel_MessageBox).Name);
        // Same layout as the other YESNO box, except that the callback is bound together with
        // param.
        if (layerName != "UI")
        {
            ZooUtil.ChangeLayersRecursively(panel.transform, LayerMask.NameToLayer(layerName));
        }
        panel.SetVisible(true);
        panel.SetMessage(MESSAGETYPE.YESNO, message_key_result);
        panel.BindCallback(callback, param);


        panel.transform.localPosition = -Vector3.forward * 200;

        return panel;
    }

    /// <summary>
    /// 메시지 박스 (예 아니오)
    /// </summary>
    public static void MessageBox_YesNo(string message, string yesKey, string noKey, MessageCallback_YesNo callback = null, string SoundPath = null)
    {
        // 메시지 (번역)
        string message_key_result = TEXT.MESSAGE(message);

        // 번역 실패
        if (message_key_result == string.Empty)
        {
            // 입력 메시지 셋팅
            message_key_result = message;
        }

        // 효과음
        if (SoundPath != null)
            SOUND.PlaySound(SoundPath);

        // 메시지 박스 생성
        Panel_MessageBox panel = CreatePanel<Panel_MessageBox>("UI/Panel/" + typeof(Panel_MessageBox).Name);
        // Sets the custom button label keys before the message. This overload applies no layer
        // change and no z offset.
        panel.SetVisible(true);
        panel.SetYesNoMsgKey(yesKey, noKey);
        panel.SetMessage(MESSAGETYPE.YESNO, message_key_result);
        panel.BindCallback(callback);

        

    }

    /// <summary>    
    /// 메시지 박스 (EnergyHeart)
    /// </summary>
    public static void MessageBoxInfo(MESSAGE_BUYTYPE buy, MESSAGE_TARGETTYPE target, int costVal,int targetVal, int restTimeVal, 
                                        MessageCallback_YesNo callback = null, string SoundPath = null)
    {
        // 효과음
        if (SoundPath != null)
            SOUND.PlaySound(SoundPath);


        // 메시지 박스 생성
        Panel_MessageBoxInfo panel = CreatePanel<Panel_MessageBoxInfo>("UI/Panel/" + typeof(Panel_MessageBoxInfo).Name);
        // The panel builds its text from the buy and target types and the three values; nothing
        // here goes through TEXT.MESSAGE.
        panel.SetVisible(true);
        panel.SetMessage(buy, target, costVal, targetVal, restTimeVal);
        panel.BindCallback(callback);

    }


    /// <summary>      
    /// 메시지 박스 (일본 쿠폰)
    /// </summary>
    public static IPanel MessageBoxInfo1(string message, string yesKey, string noKey,bool isUseTog,string layerName = "UI",MessageCallback_YesNo callback = null, MessageCallback_Toggle callbackTog = null)
    {
        // 메시지 (번역)
        string message_key_result = TEXT.MESSAGE(message);
        // 번역 실패
        if (message_key_result == string.Empty)
        {
            // 입력 메시지 셋팅
            message_key_result = message;
        }

        //// 메시지 박스 생성
        Panel_MessageBoxInfo1 panel = CreatePanel<Panel_MessageBoxInfo1>("UI/Panel/" + typeof(Panel_MessageBoxInfo1).Name);
        if (layerName != "UI")
        {
            ZooUtil.ChangeLayersRecursively(panel.transform, LayerMask.NameToLayer(layerName));
        }

        panel.SetVisible(true);
        panel.SetYesNoMsgKey(yesKey, noKey);
        panel.SetMessage(message_key_result, isUseTog);
        // Binds both the yes/no callback and the toggle callback, after SetMessage has received
        // the translated text and isUseTog.
        panel.BindCallback(callback);
        panel.BindCallback(callbackTog);

        return panel;

    }
    /// <summary>
    /// 메시지 라인
    /// </summary>
    public static void MessageLine(string message, bool useFadeIn = false)
    {
        // 메시지 (번역)
        string message_key_result = TEXT.MESSAGE(message);

        // 번역 실패
        if (message_key_result == string.Empty)
        {
            // 입력 메시지 셋팅
            message_key_result = message;
        }

        // 메시지 라인 표시
        Panel_PlayerInfoSimple panel = GetPanelExist<Panel_PlayerInfoSimple>();
        // Uses GetPanelExist, so the line is dropped when the player HUD has not been created.
        if (panel != null)
        {
            panel.ShowMessage(message_key_result, useFadeIn);
        }
    }

    public static void MessageLine_Reward(string message,float delaytime,string soundpath = null,string ico = null)
    {
        // 메시지 (번역)
        string message_key_result = TEXT.MESSAGE(message);

        // 번역 실패
        if (message_key_result == string.Empty)
        {
            // 입력 메시지 셋팅
            message_key_result = message;
        }

        // 메시지 라인 표시
        Panel_PlayerInfoSimple panel = GetPanelExist<Panel_PlayerInfoSimple>();
        // Shown only when the HUD exists and is visible. The delayed line uses a fixed 0.4 as its
        // third argument.
        if (panel != null && panel.IsVisible())
        {
            panel.ShowMessage_Delay(delaytime,message_key_result, 0.4f, soundpath, ico);
        }
    }

    /// <summary>
    /// 메시지 라인
    /// </summary>
    public static void MessageLine<T>(string message, bool useFadeIn = false) where T : IPanel
    {
        // 메시지 (번역)
        string message_key_result = TEXT.MESSAGE(message);

        // 번역 실패
        if (message_key_result == string.Empty)
        {
            // 입력 메시지 셋팅
            message_key_result = message;
        }

        // 메시지 라인 표시
        T panel = GetPanelExist<T>();
        // Generic form for any registered IPanel; again nothing is created when T is not
        // registered.
        if (panel != null)
        {
            panel.ShowMessage(message_key_result, useFadeIn);
        }
    }

    /// <summary>
    /// UI/Panel/Info 의 PlayerInfoSimple 정보를 갱신해주는 함수, 갱신 성능이 너무 느려서,
    /// 큐에 쌓아 두었다가 지연 실행시키는 방식으로 Process를 작성했습니다.
    /// </summary>
    public static void Process()
    {
        // Drains DelayReflushQue in order and dispatches each message to its handler. A handler
        // whose prerequisites are missing re-enqueues into DelayReflushQueBck, not into the queue
        // being drained, so this loop cannot spin on the same message.
        while (DelayReflushQue.Count > 0)
        {
            DelayReflushUIMsg msg = DelayReflushQue.Dequeue();

            // Each payload cast assumes the enqueuer stored the matching type listed on
            // DelayReflushUIMsg.Param.
            switch (msg.Type)
            {
                case DelayType.EMAIL:
                    ReflushEmail();
                    break;
                case DelayType.QUICKEQUIP:
                    ReflushQuickEquip();
                    break;
                case DelayType.UPDATE_SKILLLOCK:
                    PLAYER.UpdateBasicSkillLockStatus(PLAYER.CurrentActorInfo.level);
                    break;
                case DelayType.UPDATE_QUEST:
                    ReflushQuest((PKS_ZC_QUEST)msg.Param);
                    break;
                case DelayType.UPDATE_EXP:
                    ReflushExp();
                    break;
                case DelayType.UPDATE_TARGETHUD:
                    ReflushTargetHud();
                    break;
                case DelayType.UPDATE_POWER:
                    ReflushPower((PKS_ZC_POWER)msg.Param);
                    break;
                case DelayType.UPDATE_CHATTER:
                    UpdateChatterList();
                    break;
                case DelayType.NOTIFY_SIGN:
                    NotifySignWelfare();
                    break;
                case DelayType.OFFLINE_EXP:
                    NotifyOfflineExp(msg.Param);
                    break;
                case DelayType.CHECK_PET_DIE:
                    CheckPetDie();
                    break;
                case DelayType.CHECK_TEAMINFO:
                    CheckTeamInfo();
                    break;
                case DelayType.CHECK_FAMILY:
                    CheckFamily();     
                    break;
                case DelayType.CHECK_VIP:
                    CheckVIP();
                    break;
                case DelayType.NOTIFY_SDK_CREATE:
                    NotifySDKCreate();
                    break;
                case DelayType.UPDATE_CREATETEAM:
                    UpdateCreateTeam((PKS_ZC_CREATE_TEAM)msg.Param);
                    break;
                case DelayType.NOTIFY_SDK_NAME:
                    NotifySDKName();
                    break;
                case DelayType.CHECK_STRONGEREQUIP:
                    CheckStrongEquip();
                    break;
                case DelayType.CHECK_DISCOUNT:
                    CheckDiscount();
                    break;
                case DelayType.UPDATE_TEAM_CHANNEL:
                    UpdateTeamChannel();
                    break;
                case DelayType.UPDATE_FAMILY_CHANNEL:
                    UpdateFamilyChannel();
                    break;
                case DelayType.UPDATE_CAMP_CHANNEL:
                    UpdateCampChannel();
                    break;                
            }
        }
        DelayReflushQue.Clear();

        // After draining, deferred messages move back to the main queue in their original order,
        // so they are retried on the next Process call.
        while (DelayReflushQueBck.Count > 0)
        {
            DelayReflushUIMsg msg = DelayReflushQueBck.Dequeue();
            DelayReflushQue.Enqueue(msg);
        }
        DelayReflushQueBck.Clear();
    }

    static private void UpdateTeamChannel()
    {
        // The channel log updates wait for PLAYER.AllLoginDone. The other deferrable handlers wait
        // for PLAYER.CurrentActor, and some of them also need a visible player HUD.
        if (PLAYER.AllLoginDone)
        {
            PLAYER.LogChatSystem(DEF_CHAT.Type.Team);   
        }
        else
        {
            DelayReflushUIMsg msg = new DelayReflushUIMsg(DelayType.UPDATE_TEAM_CHANNEL, null);
            DelayReflushQueBck.Enqueue(msg);
        }
    }

    static private void UpdateFamilyChannel()
    {
        if (PLAYER.AllLoginDone)
        {
            PLAYER.LogChatSystem(DEF_CHAT.Type.Family); 
        }
        else
        {
            DelayReflushUIMsg msg = new DelayReflushUIMsg(DelayType.UPDATE_FAMILY_CHANNEL, null);
            DelayReflushQueBck.Enqueue(msg);
        }
    }
    
    static private void UpdateCampChannel()
    {
        if (PLAYER.AllLoginDone)
        {
            PLAYER.LogChatSystem(DEF_CHAT.Type.Camp);
        }
        else
        {
            DelayReflushUIMsg msg = new DelayReflushUIMsg(DelayType.UPDATE_CAMP_CHANNEL, null);
            DelayReflushQueBck.Enqueue(msg);
        }
    }

    static private void CheckDiscount()
    {
        // Retried on each Process call until the player actor exists.
        if (PLAYER.CurrentActor != null)
            GetPanel<Panel_PlayerInfoSimple>().function.CheckDiscount();
        else
        {
            DelayReflushUIMsg msg = new DelayReflushUIMsg(DelayType.CHECK_DISCOUNT, null);
            DelayReflushQueBck.Enqueue(msg);
        }
    }

    static private void CheckStrongEquip()
    {
        // Refreshes the stronger-equipment conditions for the actor's level, then the equipment
        // and pet info, then the HUD's honor battle section. It is deferred while there is no
        // actor.
        if (PLAYER.CurrentActor != null)
        {
            StrongerManager.Inst.UpdateAllCondition(PLAYER.CurrentActor.Level);
            StrongerManager.Inst.UpdateEquipInfo();
            StrongerManager.Inst.UpdatePetInfo();
            
            GetPanel<Panel_PlayerInfoSimple>().action.InitHonorBattle();
        }
        else
        {
            DelayReflushUIMsg msg = new DelayReflushUIMsg(DelayType.CHECK_STRONGEREQUIP, null);
            DelayReflushQueBck.Enqueue(msg);
        }
    }
    static private void UpdateCreateTeam(PKS_ZC_CREATE_TEAM param)
    {
        if (PLAYER.CurrentActor != null)
        {
            TeamManager.OnCreateTeam(param);
            ChatManager.Inst.UpdateTeamChannel();
        }
        else
        {
            // The payload is kept on the retried message so the team data survives the delay.
            DelayReflushUIMsg msg = new DelayReflushUIMsg(DelayType.UPDATE_CREATETEAM, null);
            msg.Param = param;

            DelayReflushQueBck.Enqueue(msg);
        }
    }

    static private void NotifySDKName()
    {
        // Reports the role to SDKUtil once an actor exists. NotifySDKCreate differs in the first
        // SubmitGameInfo argument, calls NewRole, and skips AdTrackingOnLogin.
        if (PLAYER.CurrentActor != null)
        {
            Singleton<SDKUtil>.inst.SaveRoleId(PLAYER.CurrentActorInfo.name, PLAYER.CurrentActorInfo.uid, PLAYER.CurrentActor.Level);
            Singleton<SDKUtil>.inst.SubmitGameInfo("1", PLAYER.CurrentActorInfo.uid, PLAYER.CurrentActorInfo.name, PLAYER.CurrentActorInfo.level, PLAYER.GameServerID, PLAYER.GameServerName, 
                                                    Singleton<RefreshTimer>.inst.GetUnixTimeStampSeconds(PLAYER.createPlayerTime), "-1", PLAYER.CurrentActor.VipLevel);
            Singleton<SDKUtil>.inst.AdTrackingOnLogin(PLAYER.CurrentActorInfo.uid, PLAYER.GameServerID, PLAYER.CurrentActorInfo.name, PLAYER.CurrentActorInfo.level);
            Singleton<SDKUtil>.inst.ShowToolBar();
        }
        else
        {
            DelayReflushUIMsg msg = new DelayReflushUIMsg(DelayType.NOTIFY_SDK_NAME, null);
            DelayReflushQueBck.Enqueue(msg);
        }
    }

    static private void NotifySDKCreate()
    {
        if (PLAYER.CurrentActor != null)
        {
            Singleton<SDKUtil>.inst.NewRole(PLAYER.CurrentActorInfo.name, PLAYER.CurrentActorInfo.uid);
            Singleton<SDKUtil>.inst.SubmitGameInfo("2", PLAYER.CurrentActorInfo.uid, PLAYER.CurrentActorInfo.name, PLAYER.CurrentActorInfo.level, PLAYER.GameServerID, PLAYER.GameServerName,
                                                    Singleton<RefreshTimer>.inst.GetUnixTimeStampSeconds(PLAYER.createPlayerTime), "-1", PLAYER.CurrentActor.VipLevel);
            Singleton<SDKUtil>.inst.ShowToolBar();
        }
        else
        {
            DelayReflushUIMsg msg = new DelayReflushUIMsg(DelayType.NOTIFY_SDK_CREATE, null);
            DelayReflushQueBck.Enqueue(msg);
        }
    }

    static private void CheckFamily()
    {
        // Needs both an actor and a visible player HUD. Otherwise the message is retried, and this
        // repeats on every Process call while the HUD stays hidden.
        if (PLAYER.CurrentActor != null && IsPanelVisible<Panel_PlayerInfoSimple>())
        {
            GetPanel<Panel_PlayerInfoSimple>().LeaveDungeon.Init();
        }
        else
        {
            DelayReflushUIMsg msg = new DelayReflushUIMsg(DelayType.CHECK_FAMILY, null);
            DelayReflushQueBck.Enqueue(msg);
        }
    }

    static private void CheckVIP()
    {
        if (PLAYER.CurrentActor != null && IsPanelVisible<Panel_PlayerInfoSimple>())
        {
            GetPanel<Panel_PlayerInfoSimple>().Invalidate_PlayerHud();
        }
        else
        {
            DelayReflushUIMsg msg = new DelayReflushUIMsg(DelayType.CHECK_VIP, null);
            DelayReflushQueBck.Enqueue(msg);
        }
    }

    static private void CheckTeamInfo()
    {
        // Once ready, the team dungeon display changes only in TeamBoss mode, shown when
        // TeamManager.IsPublished is set and hidden otherwise. In any other mode the message is
        // consumed with no change.
        if (PLAYER.CurrentActor != null && IsPanelVisible<Panel_PlayerInfoSimple>())
        {
            if (PLAYER.DungeonModeInfo == PLAYER.DungeonMode.TeamBoss)
            {
                if (TeamManager.IsPublished)
                {
                    GetPanel<Panel_PlayerInfoSimple>().ShowTeamDungeon(true);
                }
                else
                {
                    GetPanel<Panel_PlayerInfoSimple>().ShowTeamDungeon(false);
                }
            }
        }
        else
        {
            DelayReflushUIMsg msg = new DelayReflushUIMsg(DelayType.CHECK_TEAMINFO, null);
            DelayReflushQueBck.Enqueue(msg);
        }
    }

    static private void CheckPetDie()
    {
        // Unlike CheckFamily, a hidden HUD with an actor present drops the check instead of
        // retrying it; only a missing actor defers it.
        if (PLAYER.CurrentActor != null)
        {
            if (IsPanelVisible<Panel_PlayerInfoSimple>())
            {
                GetPanel<Panel_PlayerInfoSimple>().Check_PetDie();                
            }
        }
        else
        {
            DelayReflushUIMsg msg = new DelayReflushUIMsg(DelayType.CHECK_PET_DIE, null);
            DelayReflushQueBck.Enqueue(msg);
        }
    }

    static private void UpdateChatterList()
    { 
    }

    /// <summary>
    /// 메일 함 이미지 갱신
    /// </summary>
    static private void ReflushEmail()
    {
        // Sets the mail red-dot flag unconditionally, then redraws the HUD's function red dots and
        // mail icon. GetPanel creates the HUD if it does not exist yet.
        Panel_PlayerInfoSimple instance = GetPanel<Panel_PlayerInfoSimple>();

        EmailManager.isHaveRedPoint = true;
        instance.Function_RedDot();
        instance.Invalidate_Email();
    }

    /// <summary>
    /// 퀵슬롯 이미지 갱신
    /// </summary>
    static private void ReflushQuickEquip()
    {
        // Not ready yet: retried on the next Process call, as the channel updates are.
        if (PLAYER.CurrentActor == null)
        {
            DelayReflushQueBck.Enqueue(new DelayReflushUIMsg(DelayType.QUICKEQUIP));
            return;
        }
        PLAYER.CheckFastList(PLAYER.QuickEquipMode.OnLine);
    }

    /// <summary>
    /// 퀘스트 갱신
    /// </summary>
    static private void ReflushQuest(PKS_ZC_QUEST msg)
    {
        QuestManager.UpdateQuest(msg);
    }

    /// <summary>
    /// 경험치 갱신
    /// </summary>
    static private void ReflushExp()
    {
        // Experience is bound even without an actor; only the HUD refresh needs one.
        PLAYER.BindExp();

        if (PLAYER.CurrentActor)
            GetPanel<Panel_PlayerInfoSimple>().Invalidate_Function();
    }

    /// <summary>
    /// 상대 유저 정보 갱신
    /// </summary>
    static private void ReflushTargetHud()
    {
        PLAYER.ReflushTargetHud();
    }

    /// <summary>
    /// 전투력 갱신
    /// </summary>
    static private void ReflushPower(PKS_ZC_POWER msg)
    {
        PLAYER.UpdateBattlePower(msg);
    }

    /// <summary>
    /// 경줄단 보상 갱신
    /// </summary>
    static private void NotifySignWelfare()
    {
        PLAYER.OnNotifySignWelfare();
    }

    /// <summary>
    /// 오프라인 경험치
    /// </summary>
    static private void NotifyOfflineExp(object param)
    {
        // Param is a colon-separated "money:exp:time" string. For example, "100:2500:3600" gives
        // money 100, exp 2500 and time 3600. Fewer than three parts, or a part that is not an
        // integer, makes the indexing or int.Parse throw.
        string paramString = (string)param;
        string[] strs = paramString.Split(':');
        int money = int.Parse(strs[0]);
        int exp = int.Parse(strs[1]);
        int time = int.Parse(strs[2]);

        PLAYER.OnOfflineExp(money, exp, time);
    }
}
