/*
 * Lets the player browse monster cards in a seven-slot carousel, filtered by monster type. Init
 * loads the MonsterCardList and MonsterType tables, builds an All toggle plus one toggle per type,
 * and wires the drag area. Turning a toggle on makes OnMonsterTypeValueChanged rebuild
 * curTypeDataList and fill the card slots. A horizontal drag starts GoLeft or GoRight, which move
 * every card, wait until CardTweenFinish has counted all of them, then rotate curTypeCardList so
 * slot 0 again holds the current card. curDataIdx is 1-based and 0 for an empty list.
 */
using System;
using Share;
using DataProperty;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class Panel_MonsterList : IPanel
{
	public int pagecount = 1;

	private DataList monster_list;

	private DataList monsterTypeList;

	private Dictionary<string, UILabel> moninfolabel;//Monster card

	private Dictionary<string, UISprite> moninfosprite;

	private UIAtlas atlas;//Atlases: MonsterHead

	private GameObject characterObj;

	private GameObject tempCameraObj;

	private Transform cardListPanel;

	private Transform mainPanel;

	private Transform monsterTypeGrid;

	private int curSelectedMonsterType;

	private UILabel curMonsterCountLabel;

	private UILabel curMonsterNameLabel;

	private UISprite checkMark;

	/// <summary>
	/// Monsters matching the selected type, in table order, rebuilt on every toggle change.
	/// </summary>
	private DbNode<MonsterInfo> curTypeDataList = new DbNode<MonsterInfo>();

	/// <summary>
	/// Front-facing card widgets from OnAwake. OnMonsterTypeValueChanged indexes slots 0 to 6, so
	/// at least seven are needed.
	/// </summary>
	private List<ListItem_MonsterCard> curTypeCardList = new List<ListItem_MonsterCard>();

	private int curTypeDataLen;

	private int curDataIdx;

	/// <summary>
	/// Minimum drag as a share of screen width; on a 1920-pixel screen that is 3.84 pixels.
	/// </summary>
	private static float dragFactor = 0.002f;

	private Vector3 lastPos;

	/// <summary>
	/// Set when a move starts and cleared on a press or release while idle, so one press moves at
	/// most one card.
	/// </summary>
	private bool isDirty;

	/// <summary>
	/// True from the start of a card move until CardTweenFinish has counted every card.
	/// </summary>
	private bool isMoving;

	private int cardTweenFinishCnt;

	private List<MonsterInfo> monInfo = new List<MonsterInfo>();

	private Transform preViewModel;

	private GameObject monsterObj;

	private DataProperty.Data monData;

	private string monstertype = "All";

	public void Init()
	{
		monster_list = DataListManager.inst.GetDataList("MonsterCardList");
		monsterTypeList = DataListManager.inst.GetDataList("MonsterType");

		// Both tables must be loaded before ShowMonster and InitMonsterTypes read them.
		ShowMonster();
		InitMonsterTypes();

		UI.SetVisiblePanel<Panel_MonsterList>(true, false);
		
		moninfolabel = UI.GetUIElement<UILabel>(transform);
		moninfosprite = UI.GetUIElement<UISprite>(transform);

		UpdateCardCountLabel();

		UIEventListener.Get(transform.Find("Sprite_close").gameObject).onClick = OnClose;
		UIEventListener.Get(transform.Find("Sprite_EventArea").gameObject).onPress = OnEventAreaPress;
		UIEventListener.Get(transform.Find("Sprite_EventArea").gameObject).onDrag = OnEventAreaDrag;
		UIEventListener.Get(transform.Find("Sprite_EventArea").gameObject).onClick = OnClick;

		//--------------------------------默认加载所有怪物
		monsterTypeGrid.GetChild(0).GetComponent<UIToggle>().value = true;

	}

	private void ShowMonster()
	{
		for(int i=0;i<monster_list.Count;i++)
		{
			// monData is reused as scratch storage for each row.
			monData = monster_list.GetByIndex(i);
			
			MonsterInfo monInfo = new MonsterInfo(monData);

			this.monInfo.Add(monInfo);
		}
	}

	protected override void OnOpen ()
	{
		monsterTypeGrid.GetChild(0).GetComponent<UIToggle>().value = true;
	}

	public void OnClose(GameObject go)
	{
        pagecount = 1;
		UI.SetVisiblePanel<Panel_MonsterList>(false, false);
	}

	/// <summary>
	/// 根据指定的卡片获得它上一个怪物的数据
	/// </summary>
	/// <param name="data"></param>
	/// <returns></returns>
	public MonsterInfo GetPrevMonsterData(MonsterInfo data)
	{
		// A null card returns null. Otherwise the list is walked from Head to the node whose Data
		// equals the given one, and that node's predecessor is returned.
		if(data == null)
		{
			return null;
		}
		
		DbNode<MonsterInfo> animal = curTypeDataList.Head;

		while(animal != null)
		{
			if(animal.Data == data)
			{
				break;
			}

			animal = animal.Next;
		}

		return animal.Prev.Data;
	}

	/// <summary>
	/// Same walk as GetPrevMonsterData, returning the following node's data.
	/// </summary>
	public MonsterInfo GetNextMonsterData(MonsterInfo data)
	{
		if(data == null)
		{
			return null;
		}

		DbNode<MonsterInfo> animal = curTypeDataList.Head;
		
		while(animal != null)
		{
			if(animal.Data == data)
			{
				break;
			}
			
			animal = animal.Next;
		}

		return animal.Next.Data;
	}

	private void OnEventAreaPress(GameObject go, bool state)
	{
		// isDirty is cleared only while no card is moving. A gesture that ends mid-move therefore
		// cannot start another step until the next press.
		if(state)
		{
			if(!isMoving)
			{
				isDirty = false;
			}
			// The press position is the origin for the drag distance check.
			lastPos = Input.mousePosition;
		}
		else
		{
			if(!isMoving)
			{
				isDirty = false;
			}
		}
	}

	private void OnEventAreaDrag(GameObject go, Vector2 delta)
	{
		if(isDirty)
		{
			return;
		}
		
		// Zero deltas and unit vertical steps are ignored outright.
		if(delta != Vector2.zero && delta != Vector2.up && delta != -Vector2.up)
		{
			Vector3 currentPos = Input.mousePosition;

			Vector2 dir = Vector2.zero;

			Dictionary<float, Vector2> dictAngle = new Dictionary<float, Vector2>();


			float angle = Vector2.Angle(delta, Vector2.right);

			float oppangle = Vector2.Angle(delta, -Vector2.right);

			// The two angles always sum to 180, so they are equal only here at 90; returning also
			// keeps the two dictionary keys below distinct.
			if(angle == 90 && oppangle == 90)
			{
				return;
			}


			dictAngle.Add(angle, Vector2.right);

			dictAngle.Add(oppangle, -Vector2.right);

			float minAngle = Mathf.Min(angle, oppangle);

			// Only drags within 10 degrees of horizontal pick a direction. Example: delta (5, 0.5)
			// is about 5.7 degrees from right and 174.3 from left, so dir is right.
			if(minAngle < 10)
			{
				dir = dictAngle[minAngle];
			}

			float dist = Vector2.Distance(currentPos, lastPos);

			// A right drag shows the previous card and a left drag the next one. Nothing starts
			// while a move is running.
			if(dir != Vector2.zero && dist >= Screen.width * dragFactor && !isMoving)
			{
				if(dir == Vector2.right)
				{
					StartCoroutine(GoRight());
				}
				else
				{
					StartCoroutine(GoLeft());
				}
			}
		}
	}

	private void OnClick(GameObject go)
	{
		//打开showmoninfo
        if (curDataIdx > 0)
        {
			// The index refers to the filtered type list.
			UI.GetPanel<Panel_MonsterCard>().ShowMonster(curTypeDataList.GetItemAt(curDataIdx-1), curDataIdx);
			UI.SetVisiblePanel<Panel_MonsterCard>(true, false);
		}
	}

	private IEnumerator GoLeft()
	{
		// At the end of the list the current card in slot 0 has no right neighbor, so the step is
		// refused with a message.
		bool b = curTypeCardList[0].rightDirItem.MonsterInfo == null;
		if(!b)
		{
			checkMark.enabled = false;

			curDataIdx++;
			// Wraps past the last index back to 1, e.g. 10 of 10 becomes 1.
			if(curDataIdx > curTypeDataLen)
			{
				curDataIdx = 1;
			}
			isMoving = true;
			isDirty = true;
			for(int i=curTypeCardList.Count-1;i>=0;i--)
			{
				curTypeCardList[i].GoLeft();
			}
		}
		else
		{
			isMoving = false;
			isDirty = false;
			UI.MessageLine<Panel_MonsterList>("MountUI_IsLastCard");
		}

		// Waits frame by frame until CardTweenFinish clears isMoving. On refusal isMoving is
		// already false, so the loop is skipped.
		while(isMoving)
		{
			yield return new WaitForEndOfFrame();
		}

		if(!b && !isMoving)
		{
			checkMark.enabled = true;
			UpdateCardCountLabel();
			// Rotating the slot list keeps slot 0 pointing at the card that is now current.
			SortCardListLeft();
		}
		yield return null;
	}

	private IEnumerator GoRight()
	{
		// Mirrors GoLeft: an empty left neighbor means the first card is showing.
		bool b = curTypeCardList[0].leftDirItem.MonsterInfo == null;
		if(!b)
		{
			checkMark.enabled = false;

			curDataIdx--;
			// Wraps from 1 back to the last index.
			if(curDataIdx < 1)
			{
				curDataIdx = curTypeDataLen;
			}
			isMoving = true;
			isDirty = true;
			for(int i=0;i<curTypeCardList.Count;i++)
			{
				curTypeCardList[i].GoRight();
			}
		}
		else
		{
			isMoving = false;
			isDirty = false;
			UI.MessageLine<Panel_MonsterList>("MountUI_IsFirstCard");
		}

		while(isMoving)
		{
			yield return new WaitForEndOfFrame();
		}

		if(!b && !isMoving)
		{
			checkMark.enabled = true;
			UpdateCardCountLabel();
			SortCardListRight();
		}
		yield return null;
	}

	private void UpdateCardCountLabel()
	{
		// Example: the third of twelve shows "3 / 12". An empty filter shows "0 / 0" and leaves
		// the name label unchanged.
		curMonsterCountLabel.text = curDataIdx + " / " + curTypeDataLen;

		if(curDataIdx != 0)
		{
			// The name is taken from the filtered type list, so it matches the card shown.
			MonsterInfo temp = curTypeDataList.GetItemAt(curDataIdx - 1);
		
			curMonsterNameLabel.text = temp.monster_name;
		}
	}

	private void OnCloseBtnClick(GameObject go)
	{
		UIGrid grid = monsterTypeGrid.GetComponent<UIGrid>();
		UIToggle allToggle = grid.transform.GetChild(0).GetComponent<UIToggle>();
		// A grouped toggle cannot be switched off unless optionCanBeNone is set, so it is raised
		// only while All is cleared. Selecting All again later is then a real change.
		allToggle.optionCanBeNone = true;
		allToggle.value = false;
		allToggle.optionCanBeNone = false;
		
		UI.SetVisiblePanel<Panel_MonsterList>(false, false);
	}

	private void SortCardListRight()
	{
		// Rotates one step right: [A, B, C, D] becomes [D, A, B, C].
		ListItem_MonsterCard last = curTypeCardList[curTypeCardList.Count - 1];
		for(int i=curTypeCardList.Count-1;i>0;i--)
		{
			curTypeCardList[i] = curTypeCardList[i - 1];
		}
		curTypeCardList[0] = last;
	}

	private void SortCardListLeft()
	{
		// Rotates one step left: [A, B, C, D] becomes [B, C, D, A].
		ListItem_MonsterCard first = curTypeCardList[0];
		for(int i=0;i<curTypeCardList.Count - 1;i++)
		{
			curTypeCardList[i] = curTypeCardList[i + 1];
		}
		curTypeCardList[curTypeCardList.Count - 1] = first;
	}

	private void InitMonsterTypes()
	{
		// Builds the toggles only once; later Init calls find the grid already filled.
		if(monsterTypeGrid.childCount == 0)
		{
			
			UIGrid grid = monsterTypeGrid.GetComponent<UIGrid>();
			
			Dictionary<int, string> dict = GetMonsterTypesName();
			
			#region 手动添加【全部怪物】按钮
			
			ListItem_MonsterType temp = UI.CreateListItem<ListItem_MonsterType>(monsterTypeGrid, Vector3.zero);
			
			// The All toggle gets type id 0, which OnMonsterTypeValueChanged treats as no filter.
			temp.OnInit(0, TEXT.LABEL("ALLTYPE"));

			UIToggle monType = temp.GetComponent<UIToggle>();
			
			EventDelegate.Add(monType.onChange, OnMonsterTypeValueChanged);
			
			// Every type toggle shares group 1, so turning one on turns the others off.
			monType.group = 1;
			
			#endregion
			
			#region 根据职业类型添加按钮
			
			foreach (var kv in dict)
			{
				temp = UI.CreateListItem<ListItem_MonsterType>(monsterTypeGrid, Vector3.zero);
				
				temp.OnInit(kv.Key, kv.Value);
				
				monType = temp.GetComponent<UIToggle>();

				EventDelegate.Add(monType.onChange, OnMonsterTypeValueChanged);
				
				monType.group = 1;
			}
			#endregion
			
			grid.transform.GetChild(0).GetComponent<UIToggle>().value = true;
			
			// The panel is active only around Reposition and is hidden again; Init shows it
			// afterwards through SetVisiblePanel.
			base.gameObject.SetActive(true);
			grid.Reposition();
			base.gameObject.SetActive(false);
			
		}
	}

	private Dictionary<int, string> GetMonsterTypesName()
	{
		Dictionary<int, string> dict = new Dictionary<int, string>();
		for(int i=0;i<monsterTypeList.Count;i++)
		{
			Data data = monsterTypeList.GetByIndex(i);
			// TypeID must be unique per row, because Dictionary.Add throws on a duplicate key.
			dict.Add(data.GetInt("TypeID"), data.GetString("TypeName"));
		}

		return dict;
	}

	private void OnMonsterTypeValueChanged()
	{
		// Toggles report both on and off changes; only the toggle turning on rebuilds the list.
		if(UIToggle.current.value)
		{
			#region 清空之前存储的数据
			this.curTypeDataList.Clear();
			#endregion
			
			ListItem_MonsterType type = UIToggle.current.GetComponent<ListItem_MonsterType>();

			this.curSelectedMonsterType = type.myTypeID;

			// Id 0 means All. Any other id is looked up in MonsterType, and its TypeRace is
			// matched against each monster's Race column.
			if(curSelectedMonsterType == 0)
			{
				//如果是选择【全部】按钮时
				monstertype = "All";
			}
			else
			{
				//选择其他怪物职业按钮时
				monstertype = monsterTypeList.Get(curSelectedMonsterType).GetString("TypeRace");
			}
			
			#region 将怪物按职业分类
			//选择【全部】按钮时，插入所有怪物
			if(monstertype == "All")
			{
				for(int i=0;i<monster_list.Count;i++)
				{
					MonsterInfo animal = new MonsterInfo(monster_list.GetByIndex(i));
					
                    this.curTypeDataList.Append(animal);
				}
			}
			else
			{
				for(int i=0;i<monster_list.Count;i++)
				{
                    if (monster_list.GetByIndex(i).GetString("Race") == monstertype)
                    {
						MonsterInfo animal = new MonsterInfo(monster_list.GetByIndex(i));
						
                        this.curTypeDataList.Append(animal);
                    }
				}
			}

			this.curTypeDataLen = curTypeDataList.GetLength();

            // The index is 1-based, and 0 only for an empty list.
            this.curDataIdx = (curTypeDataLen == 0) ? 0 : 1;

            UpdateCardCountLabel();
			#endregion
			
			#region 根据数据自适应卡片显示
            // Slots 0 to 3 take the first four monsters and slots 4 to 6 take the tail, so the
            // carousel wraps. Example: with 10 monsters, slots 0 to 3 hold monsters 1 to 4 and
            // slots 4, 5 and 6 hold 8, 9 and 10.
            for (int i = 0; i < 4; i++)
            {
                curTypeCardList[i].Init(curTypeDataList.GetItemAt(i));
            }

            // With five or six monsters, slots 4 onward start at the fifth item and the rest stay
            // empty, so no monster appears twice.
            if (curTypeDataLen == 5)
            {
                curTypeCardList[4].Init(curTypeDataList.GetItemAt(curTypeDataLen - 1));
                curTypeCardList[5].Init(null);
                curTypeCardList[6].Init(null);
            }
            else if (curTypeDataLen == 6)
            {
                curTypeCardList[4].Init(curTypeDataList.GetItemAt(curTypeDataLen - 2));
                curTypeCardList[5].Init(curTypeDataList.GetItemAt(curTypeDataLen - 1));
                curTypeCardList[6].Init(null);
            }
            else
            {
                // With seven or more monsters, slots 4 to 6 take the last three; with four or
                // fewer they stay empty.
                curTypeCardList[6].Init((curTypeDataLen > 4) ? curTypeDataList.GetItemAt(curTypeDataLen - 1) : null);
                curTypeCardList[5].Init((curTypeDataLen > 4) ? curTypeDataList.GetItemAt(curTypeDataLen - 2) : null);
                curTypeCardList[4].Init((curTypeDataLen > 4) ? curTypeDataList.GetItemAt(curTypeDataLen - 3) : null);
            }
            #endregion
        }
    }

	protected override void OnAwake()
	{
		//-------------------------寻找子节点/组件
		cardListPanel = transform.Find("Panel_CardList");
		
		curMonsterCountLabel = transform.Find("Label_YeShu").GetComponent<UILabel>();
		curMonsterNameLabel = transform.Find("Label_CardName").GetComponent<UILabel>();
		
		monsterTypeGrid = this.transform.Find("MonsterTypesGrid");

        // Cards come in hierarchy order, and only those whose IsNegativeSide is false join
        // curTypeCardList.
        ListItem_MonsterCard[] cards = cardListPanel.GetComponentsInChildren<ListItem_MonsterCard>();
		
		checkMark = cardListPanel.Find("Sprite_CheckMark").GetComponent<UISprite>();

        foreach (var card in cards)
        {
            if (!card.IsNegativeSide)
            {
                this.curTypeCardList.Add(card);
            }
        }

        messageLine = UI.CreateObjectItem<Widget_MessageLine>(cardListPanel);
        messageLine.OnInit();
        messageLine.transform.localPosition = Vector3.zero;
        // Depth 50 draws the message label above card widgets with lower depth.
        messageLine.GetComponentInChildren<UILabel>().depth = 50;
	}

	protected override void OnUpdate()
	{
		float dt = Time.deltaTime;
		// Advances the message line's timing every frame.
		messageLine.Process(dt);

	}

	/// <summary>
	/// Each call counts one finished card. When every card in curTypeCardList has reported, the
	/// count resets and isMoving clears, which releases the waiting GoLeft or GoRight.
	/// </summary>
	public void CardTweenFinish()
	{
		this.cardTweenFinishCnt++;

		if(this.cardTweenFinishCnt == curTypeCardList.Count)
		{
			this.cardTweenFinishCnt = 0;
			isMoving = false;
		}
	}
}
