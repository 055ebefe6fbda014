using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Share
{
    public class CardInfo : PetBoxReward, IGoods, DropInfo, IItems
    {
        public enum CombineType
        {
            NONE,
            COMBINE,
            FORGE,
        }

        public ulong uid;
        //当这个装备被装备上了的时候，这个对应于装备的 颈部、身上之类的
        public int equip_index = -1;
        public int type_id;
        DataProperty.Data data;
        //扩展参数
        public int ReinforeLevel;
        //基础描述
        private string itemDescription;
        //特别说明
        public string specDescription;
        /// <summary>
        /// 等级
        /// </summary>
        public int Grade;
        /// <summary>
        /// 进阶的价格
        /// </summary>
        public int Evolution_Price;
        public int SellPrice;
        /// <summary>
        /// 类型
        /// </summary>
        public int Type;
        public int VIPLimit;
        //对英雄的影响
        public ZooStat PropertyStat = new ZooStat();

        /// <summary>
        /// 卡牌质量
        /// </summary>
        public int quality;
        /// <summary> 
        /// 阶级
        /// </summary>
        public int Order;
        //合成所需要的精灵数量 
        public int giftCombineNeedCnt;
        //获得时候的时间戳
        public int GetTimestamp;

        //掉落信息
        public IDropInfoNew dropInfo;


        public bool RefineUnlock;//精炼界面是否开启 
        public bool RaiseStarUnlock;
        public bool InlayUnlock;
        public bool BaptizeUnlock;
        public bool RefineLevelPass;//精炼等级
        public bool RefineGoldPass;//精炼金币是否满足
        public bool RefineMatPass;//精炼材料是否满足
        public bool RaiseStarLevelPass;//升星等级
        public bool RaiseStarGoldPass;//升星金币是否满足
        public bool RaiseStarMatPass;//升星材料是否满足
        public bool InlayPass;
        private int mRefineLevel;
        private int mStar = 1;

        public List<Message.Server.Game.Protocol.ZC.PKS_ZC_BAPTIZE_NatureGrade> baptizeList = new List<Message.Server.Game.Protocol.ZC.PKS_ZC_BAPTIZE_NatureGrade>();
#region 牵扯到商城需要购买的卡牌；
        DataProperty.Data goodsData;
        bool isbuy = false;
        NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_CC_CARD_BUY> callback;
        public CardInfo(ulong uid,int type_id)
        {
            this.uid = uid;
            this.type_id = type_id;
            this.data = DataProperty.DataListManager.inst.GetData("Card", type_id);
            if (this.data != null )
            {
                BindStats();
            
            }

            InitCombinedata();
        }
        /// <summary>
        /// 本地的空卡片，没有，服务器处理的客户端显示的时候初始化
        /// </summary>
        /// <param name="data"></param>
        public CardInfo(DataProperty.Data data)
        {
            this.data = data;
            if (this.data != null)
            {
                type_id = data.ID;
                BindStats();
            }

        }

        public DataProperty.Data Info
        {
            get
            {
#if UNITY_EDITOR
                if (data == null)
                    Debug.LogError("type_id:" + type_id);
#endif
                return this.data;
            }
        }

        public string Name { get; set; }

        public string ItemDescription
        {
            get { return itemDescription; }
        }

        public string AtlasName { get; set; }

        public string IconName { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public int cost { get; set; }
        public int saletype { get; set; }

        public int sellPrice { get; set; }
        /// <summary>
        /// 等级限制
        /// </summary>
        public int levelLimit { get; set; }


        /// <summary>
        /// 职业限制
        /// </summary>
        public string jobLimit { get; set; }
        /// <summary>
        /// 性别限制
        /// </summary>
        public int sexLimit { get; set; }

        /// <summary>
        /// 道具堆叠上限
        /// </summary>
        public int pileMaxNum { get; set; }
        /// <summary>
        /// 道具的数量
        /// </summary>
        public int pileNum { get; set; }
        /// <summary>
        /// 任务ID
        /// </summary>
        public int questID { get; set; }
        /// <summary>
        /// 道具类型
        /// </summary>
        public int ItemType { get; set; }
        public string LimitInfo { get; set; }
        public int FamilyLimitLevel { get; set; }

        public bool NeedUnlock
        {
            get
            {
                string unlock = data.GetString("UnlockTime");
                if (string.IsNullOrEmpty(unlock))
                {
                    return false;
                }

                return true;
            }
        }

        public bool NeedCostDiamond
        {
            get
            {
                string unlock = data.GetString("CostDiamond");
                if (unlock == "TRUE")
                {
                    return true;
                }

                return false;
            }
        }

        public int LockSec
        {
            get
            {
                return data.GetInt("UnlockTime");
            }
        }

        public System.DateTime TotalUnlockTime
        {
            get
            {
                System.DateTime aTime = Singleton<RefreshTimer>.inst.GetUTCTime(GetTimestamp);
                int unlockTime = data.GetInt("UnlockTime");
                aTime = aTime.AddSeconds(unlockTime);

                return aTime;
            }
        }

        public int GetUnlockCost(int time)
        {
            int minute = time / 60;
            int second = time % 60;
            if (second > 0)
            {
                minute += 1;
            }

            DataProperty.Data constData = DataProperty.DataListManager.inst.GetData("ConstConfig", 1);
            int itemCost = constData.GetInt("UnlockItemTimeCost");
            return minute * itemCost;
        }
        public bool ShowDecombineBtn
        {
            get
            {
                return this.data.GetString("ShowDecompose") != "false";
            }
        }
        /// <summary>
        /// 是否已经装备上
        /// </summary>
        public bool IsEquipped
        {
            get
            {
                return equip_index != -1;
            }
        }
        /// <summary>
        /// 是否是宝石
        /// </summary>
        public bool IsJewel
        {
            get
            {
                return this.Type == 2 && this.ItemType == 4;
            }
        }
        /// <summary>
        /// 通过ItemType判断是否是消耗品
        /// </summary>
        public bool IsConsumableCanUse
        {
            get
            {
                return ItemType < 100;
            }
        }
        public bool IsForgeMat
        {
            get
            {
                if (Type == 2 && ItemType == 1)
                {
                    return true;
                }

                if (type_id >= SUBTYPE_CARD.MinInForgeRange && type_id <= SUBTYPE_CARD.MaxInForgeRange)
                {
                    return true;
                }
                return false;
            }
        }

        public void UpdateCardInfo(int typeID)
        {
            type_id = typeID;
            data = DataProperty.DataListManager.inst.GetData("Card", type_id);
            if (this.data != null)
            {
                BindStats();
            }
        }
        public void SetEquip_index(int num)
        {
            equip_index = num;
        }
        public void BindMsg(Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM msg)
        {
            Msg = msg;
            SetEquip_index(msg.equip_index);
            pileNum = Msg.pileNum;
            if (msg.Strengthen != null)
            {
                RefineLevel = msg.Strengthen.StrengthenLevel;
                Star = msg.Strengthen.StarLevel;
                baptizeList = msg.Strengthen.baptizes;

                if (msg.Strengthen.Mosaics.Count > 0)
                {
                    jewelList.Clear();
                    foreach (int typeid in msg.Strengthen.Mosaics)
                    {
                        CardInfo jewel = null;
                        if (typeid > 0)
                        {
                            jewel = new CardInfo(DataProperty.DataListManager.inst.GetData("Card", typeid));
                        }
                        this.jewelList.Add(jewel);
                    }
                }

                if (msg.Strengthen.VipMosaics.Count > 0)
                {
                    jewelVIPList.Clear();
                    foreach (int typeid in msg.Strengthen.VipMosaics)
                    {
                        if (typeid == -1)
                        {
                            continue;
                        }

                        CardInfo jewel = null;
                        if (typeid > 0)
                        {
                            jewel = new CardInfo(DataProperty.DataListManager.inst.GetData("Card", typeid));
                        }
                        this.jewelVIPList.Add(jewel);
                    }
                }
            }
            else
            {
                RefineLevel = 0;
                Star = 1;
                if (this.Type == 4)
                {
                    this.jewelList.Clear();
                    this.jewelVIPList.Clear();
                    int i = DataProperty.DataListManager.inst.GetData("EquipQuality", this.Quality).GetInt("Punch");

                    for (int j = 0; j < i; j++)
                    {
                        this.jewelList.Add(null);
                    }
                }
            }

            if (type_id != msg.type_id)
            {
                type_id = msg.type_id;

                data = DataProperty.DataListManager.inst.GetData("Card", type_id);
                if (this.data != null)
                {
                    BindStats();
                }
                InitCombinedata();
            }

            if (data.GetInt("Type") == 3 && data.GetInt("ItemType") == 110)
            {
                if (!PLAYER.PetExtCard.ContainsKey(this.uid))
                {
                    PLAYER.PetExtCard.Add(this.uid, this);
                }
            }

            if (IsJewel)
            {
                if (!PLAYER.JewelList.ContainsKey(this.uid))
                {
                    PLAYER.JewelList.Add(this.uid, this);
                }
            }
            
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Card].Changed = true;
        }

        void BindStats()
        {
            this.Name = data.GetString("ItemName");
            this.AtlasName = data.GetString("AtlasName");
            this.IconName = data.GetString("icon");
            this.Grade = data.GetInt("Grade");
            this.cost = data.GetInt("Cost");
            this.saletype = data.GetInt("SaleType");
            this.questID = data.GetInt("HiddenMissionID");
            this.levelLimit = data.GetInt("levelLimit");
            this.jobLimit = data.GetString("jobLimit");
            this.sexLimit = data.GetInt("sexLimit");

            this.itemDescription = data.GetString("Description");
            this.specDescription = data.GetString("SpecialDesc");
            this.pileMaxNum = data.GetInt("pileMaxNum");
            this.pileNum = 1;
            this.Type = data.GetInt("Type");
            this.VIPLimit = data.GetInt("VIPLimit");
            this.quality = data.GetInt("Quality");
            this.Order = data.GetInt("Order");
            this.equipTime = data.GetInt("Time");
            this.SellPrice = data.GetInt("Cost");
            this.ItemType = data.GetInt("ItemType");
            LimitInfo = string.Empty;
            FamilyLimitLevel = -1;
            if (this.Type == 4)
            {
                this.jewelGrade.Clear();
                DataProperty.Data mosaicData = DataProperty.DataListManager.inst.GetData("EquipMosaic", this.ItemType);
                string grade = mosaicData.GetString("Jewel");
                string[] gs = grade.Split('|');
                foreach (string g in gs)
                {
                    this.jewelGrade.Add(ZALVEROUtil.ToInt(g));
                }
            }

            dropInfo = new DropInfoNew(this.data);
        }

        /// <summary>
        /// 服务端协议
        /// </summary>
        public Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM Msg { get; set; }
        public string BorderName
        {
            get
            {
                string border = string.Empty;
                switch (Quality)
                {
                    case 1:
                        border = "white";
                        break;
                    case 2:
                        border = "green";
                        break;
                    case 3:
                        border = "blue";
                        break;
                    case 4:
                        border = "Purple";
                        break;
                    case 5:
                        border = "orange";
                        break;
                    case 6:
                        border = "yellow";
                        break;
                    case 7:
                        border = "pink";
                        break;
                    case 8:
                        border = "red_blank";
                        break;
                }
                return border;
            }
        }
        /// <summary>
        /// 是否为一只宠物
        /// </summary>
        public bool IsPet
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// 是否是一个宠物碎片
        /// </summary>
        public bool IsPiece
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// 宠物战斗获得的经验值
        /// </summary>
        public int PetExp
        {
            get
            {
                return this.data.GetInt("PetEXP");
            }
        }
        /// <summary>
        /// 宠物战斗欲望状态改变描述
        /// </summary>
        public string LevelDesc
        {
            get
            {
                return this.data.GetString("LevelDesc");
            }
        }
        public bool RefinePass
        {
            get
            {
                bool re= this.RefineGoldPass && this.RefineLevelPass && this.RefineUnlock && this.RefineMatPass;
                return re;
            }
        }
        public bool RaiseStarPass
        {
            get
            {
                bool re = this.RaiseStarGoldPass && this.RaiseStarLevelPass && this.RaiseStarMatPass && this.RaiseStarUnlock;
                return re;
            }
        }
        public int RefineLevel
        {
            get { return mRefineLevel; }
            set { mRefineLevel = value; }
        }
        public int MaxRefineLevel
        {
            get
            {
                return this.data.GetInt("Refine_Max_Lv");
            }
        }
        public int MaxRaiseStarLevel
        {
            get
            {
                return this.data.GetInt("MaxRaiseStar");
            }
        }

        public int Star
        {
            get { return mStar; }
            set { mStar = value; }
        }

        public int StarRatio
        {
            get
            {
                return GetStarRatio(Star);
            }
        }

        public int GetStarRatio(int star)
        {
            if (star > 0)
            {
                var data = DataProperty.DataListManager.inst.GetData("EquipRaiseStar", star);
                int ratio = data.GetInt("Ratio") / 100;
                return ratio;
            }
            else
            {
                return 0;
            }
        }

        public bool IsStrengthened
        {
            get
            {
                bool isStrengthened = false;
                if (RefineLevel > 0)
                {
                    isStrengthened = true;
                }
                else if (Star > 1)
                {
                    isStrengthened = true;
                }
                else
                {
                    for (int i = 0; i < jewelList.Count; i++)
                    {
                        if (jewelList[i] != null)
                        {
                            isStrengthened = true;
                            break;
                        }
                    }

                    for (int i = 0; i < jewelVIPList.Count; i++)
                    {
                        if (jewelVIPList[i] != null)
                        {
                            isStrengthened = true;
                            break;
                        }
                    }
                }

                return isStrengthened;
            }
        }

        // Baptize Methods
       
        public void SaveBaptizeLocksPref( int type, int level, int lockState )
        {
            PlayerPrefs.SetInt( string.Format( "{0}Type{1}BpLv{2}", PLAYER.CurrentActorInfo.uid, type, level ), lockState );
        }

        public int GetBaptizeLocksPref( int type, int level)
        {
            return PlayerPrefs.GetInt( string.Format( "{0}Type{1}BpLv{2}", PLAYER.CurrentActorInfo.uid, type, level ), -1 );
        }

        public void ClearLocksPrefForType( int type )
        {
            for (int i = 1; i < 10; i++)
            {
                string prefString = string.Format( "{0}Type{1}BpLv{2}", PLAYER.CurrentActorInfo.uid, type, i );
                if (PlayerPrefs.HasKey( prefString ))
                {
                    PlayerPrefs.DeleteKey( prefString );
                }
            }
        }
        /// <summary>
        /// 洗练时候后面的洗练按钮 和上面item 体现来的效果判断都是在这个方法里面实现的
        /// 用来判断当前装备是否有可以洗练的机会
        /// </summary>
        /// <returns></returns>
        public bool CheckBaptizeRedEvent()
        {
            for (int i = 1; i < 10; i++)
            {
                DataProperty.Data data = DataProperty.DataListManager.inst.GetData("EquipBaptizeCost",i);
                string[] LockConsume = data.GetString("Lock0").Split(':');
                int itemID = int.Parse( LockConsume[0]);
                int itemQty = int.Parse( LockConsume[1]);
                if (PLAYER.GetItemNum(itemID) >= itemQty)
                {
                    return true;
                }
            }
            return false;
        }

        public string GetNatureName( int id, int value, int grade, int mode = 0 )
        {
            if (id == -1)
            {
                return TEXT.LABEL("BaptizeTenEmpty");
            }
            //NatureORM
            DataProperty.Data ormData = DataProperty.DataListManager.inst.GetData("NatureORM", id);//属性验证表；或者验证数据在NatureORM表中
            DataProperty.Data baptizeData = DataProperty.DataListManager.inst.GetData("EquipBaptize",grade); //洗练等级表

            string[] grades = baptizeData.GetString( "COL" ).Split( ':' );
            string natures = baptizeData.GetString( "Nature" + id );
            string[] ranges = natures.Split( ':' );
            int maxValue = int.Parse( ranges[ranges.Length - 1] );
            int minValue = int.Parse( ranges[0] );
            int ind = 0;
            for (int i = 0; i < ranges.Length - 1; i++)
            {
                if (value > int.Parse( ranges[i] ) && value <= int.Parse( ranges[i + 1] ))
                {
                    ind = i;
                }
            }

            if (mode == 0 )
            {
                if (value == maxValue)
                {
                    return string.Format( TEXT.LABEL("BaptizeAttributesFull0"), grades[ind],ormData.GetString("NameCN"), value);
                }
                return string.Format( TEXT.LABEL("BaptizeAttributes0"), grades[ind], ormData.GetString("NameCN"), value, minValue,maxValue );
            }

            if (value == maxValue)
            {
                return string.Format(TEXT.LABEL("BaptizeAttributesFull1"), grades[ind], ormData.GetString("NameCN"), value);
            }
            return string.Format( TEXT.LABEL("BaptizeAttributes1"), grades[ind], ormData.GetString("NameCN"), value );
        }

        public int GetMaxValueAttributeNum(List<Message.Server.Game.Protocol.ZC.PKS_ZC_BAPTIZE_Nature> listNatures, int grade )
        {
            DataProperty.Data baptizeData = DataProperty.DataListManager.inst.GetData("EquipBaptize", grade); //洗练等级表
            int equialMaxValueNum = 0;
            for (int i = 0; i < listNatures.Count; i++)
            {
                if (listNatures[i].id == -1)
                {
                    break;
                }
                string natures = baptizeData.GetString("Nature" + listNatures[i].id);
                string[] ranges = natures.Split( ':' );
                int maxValue = int.Parse( ranges[ranges.Length - 1] );
                if (maxValue == listNatures[i].value)
                {
                    equialMaxValueNum++;
                }
            }
            return equialMaxValueNum;
        }

        public List<bool> SetupLocksFromState( int state )
        {
            List<bool> lockStates = new List<bool>();

            switch (state)
            {
                case 0:
                    AddToList( lockStates, false, false, false );
                    return lockStates;
                case 1:
                    AddToList( lockStates, true, false, false );
                    return lockStates;
                case 2:
                    AddToList( lockStates, false, true, false );
                    return lockStates;
                case 3:
                    AddToList( lockStates, false, false, true );
                    return lockStates;
                case 4:
                    AddToList( lockStates, true, true, false );
                    return lockStates;
                case 5:
                    AddToList( lockStates, true, false, true );
                    return lockStates;
                case 6:
                    AddToList( lockStates, false, true, true );
                    return lockStates;
                case 7:
                    AddToList( lockStates, true, true, true );
                    return lockStates;
                default:
                    return lockStates;
            }
        }

        List<bool> AddToList( List<bool> valueList, bool fir, bool sec, bool thi )
        {
            valueList.Add( fir );
            valueList.Add( sec );
            valueList.Add( thi );
            return valueList;
        }

        // IGoods Attribute
        public void InitGoods( IShop shop, DataProperty.Data data )
        {
            myShop = shop;
            goodsData = data;
            if (data.GetString("FamilyLevel") != string.Empty)
            {
                FamilyLimitLevel = data.GetInt("FamilyLevel");
                LimitInfo = string.Format(TEXT.LABEL("FamilyGoodsLimit"), FamilyLimitLevel);
            }
        }
        //不知道为什么做成属性
        public IShop myShop { get; set; }

        public int Price
        {
            get
            {
                return goodsData != null ? goodsData.GetInt("Price") : 999;
            }
        }

        public int CurrentCurrenciesType
        {
            get
            {
                return goodsData.GetInt("Currency");
            }
        }

        public int HaveNum
        {
            get
            {
                return pileNum;
            }
        }

        public bool IsBuy
        {
            get
            {
                return isbuy;
            }
            set
            {
                this.isbuy = value;
            }
        }

        public string Describe
        {
            get
            {
                return ItemDescription;
            }
        }

        /// <summary>
        /// 特别说明
        /// </summary>
        public string SpecDescribe
        {
            get
            {
                return specDescription;
            }
        }

        public void Buy(NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_CC_CARD_BUY> callback)
        {
            Buy(1, callback);
        }
        public void Buy(int _num, NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_CC_CARD_BUY> callback)
        {
            this.callback = callback;
            NET.GAME_REQ.BuyCard(goodsData.ID, _num, myShop.ID);
        }

        public int Num
        {
            get
            {
                return goodsData.GetInt("Num");
            }
        }

        public int Max
        {
            get
            {
                return goodsData.GetInt("Max");
            }
        }

        public int Limit
        {
            get
            {
                int limit = goodsData.GetInt("Limit");
                if (limit > 0)
                {
                    return limit;
                }
                else
                {
                    return 0;
                }
            }
        }

        public string Ratio
        {
            get
            {
                return goodsData.GetString("Ratio");
            }
        }

        public int TypeId
        {
            get
            {
                return goodsData.ID;
            }
        }

        public void ResBuy(Message.Server.Game.Protocol.ZC.PKS_CC_CARD_BUY msg)
        {
            if (msg.result == 0)
            {
                IsBuy = true;
            }
            if (callback != null)
            {
                callback(msg);
            }
            if (HaveNum == 0 && msg.result == 0)
            {
                myShop.ReLoad4Zero(this);
            }
        }

        public int TypeForFrame
        {
            get
            {
                return Type;
            }
        }

        public bool fullmoney
        {
            get
            {
                return CoinCnt >= Price;
            }
        }

        /// <summary>
        /// 检查金币是否足够购买，该收藏室外观而产生的，
        /// 不然按照正常逻辑是剑钻石购买的，但是策划表现为了购买
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public bool CheckCoin( int count )
        {
            int price = isPromotion ? Price2 : Price;
            return CoinCnt >= price * count && count <= Max;
        }
        /// <summary>
        /// 交易币的数量，不是玩家的的货币类型的数量，是这张卡在玩家身上的数量
        /// </summary>
        int CoinCnt
        {
			get{
				if (this.CurrentCurrenciesType > 53) {
					CardInfo curCard = PLAYER.GetCardByID (CurrentCurrenciesType);
					return curCard == null ? 0 : curCard.CurrentCount;
				} 
				else {
					return PLAYER.Currrencise [CurrentCurrenciesType];
				}
			}
        }

        public int GetBuyMax()
        {
            int tempCoinCnt = CoinCnt;
            int tempMax = Max;
            int price = isPromotion ? Price2 : Price;
            while (tempMax > 0)
            {
                if (tempMax * price > tempCoinCnt)
                {
                    tempMax -= 1;
                }
                else
                {
                    break;
                }
            }

            return tempMax;
        }

        /// <summary>
        /// 服务器的一个表现为是否说这条数据是不是精商店界面的收字插入来的；
        /// </summary>
        bool isPromotion = false;
        public bool IsPromotion
        {
            get { return isPromotion; }
            set { isPromotion = value; }
        }

        public int ConditionID
        {
            get
            {
                return goodsData.GetInt("TruggerType");
            }
        }

        System.TimeSpan restTime;
        public System.TimeSpan RestTime
        {
            get
            {
                return restTime;
            }
            set
            {
                restTime = value;
            }
        }

        System.DateTime endTime;
        public System.DateTime EndTime
        {
            get
            {
                return endTime;
            }
            set
            {
                endTime = value;
            }
        }

        int limitCnt;
        /// <summary>
        /// 限购数量
        /// </summary>
        public int LimitCnt
        {
            get
            {
                return limitCnt;
            }
            set
            {
                limitCnt = value;
            }
        }

        /// <summary>
        /// 多少级VIP可以购买
        /// </summary>
        public int VIPLevel
        {
            get
            {
                return goodsData.GetInt("VIPLevel");
            }
        }

        public int Price1
        {
            get
            {
                return goodsData.GetInt("Price1");
            }
        }

        public int Price2
        {
            get
            {
                return goodsData.GetInt("Price2");
            }
        }

        List<PLAYER.RewardInfo> rewardList = new List<PLAYER.RewardInfo>();
        public List<PLAYER.RewardInfo> RewardList
        {
            get
            {
                rewardList.Clear();
                DataProperty.Data itemData = DataProperty.DataListManager.inst.GetData("ItemUse", goodsData.GetInt("ItemsID"));
                string reward = itemData.GetString("Reward");
                string[] rs = reward.Split('|');
                foreach (string r in rs)
                {
                    PLAYER.RewardInfo pri = PLAYER.ParseReward(r);
                    rewardList.Add(pri);
                }
                return rewardList;
            }
        }

        /// <summary>
        /// 刷新时间到了，限购计数变为最大的限购数量
        /// </summary>
        public void Reset()
        {
            limitCnt = this.Max;
        }
#endregion
#region IItems
        public int CurrentCount
        {
            get
            {
                return pileNum;
            }
            set
            {
                this.pileNum = value;
            }
        }
        public int ID
        {
            get
            {
                return data.ID;
            }
        }

        public string CNName
        {
            get
            {
                return data.GetString("ItemName");
            }
        }
        public string ItemName
        {
           get{return data.GetString("ItemName");}
        }
        //品质
        public int Quality
        {
            get
            {
                return data.GetInt("Quality");//0,无,1,白,2绿, 3蓝 ,4紫, 5橙,6黄,7粉,8红
            }
        }
        //装备分数
        public int EquipScore
        {
            get
            {
                return data.GetInt("Score");
            }
        }
        /// <summary>
        /// 战斗力
        /// </summary>
        public int PowerScore
        {
            get
            {
                return GetPowerScore(BaseProp, StarRatio, MountProp);
            }
        }

        public int GetPowerScore(Dictionary<int, PropInfo> prop, int starRatio, Dictionary<int, PropInfo> inlay=null)
        {
            
            Dictionary<int, int[]> dicSum = new Dictionary<int, int[]>();
            if (inlay != null)
            {
                foreach (PropInfo info in inlay.Values)
                {
                    GetPropDic(dicSum, info);
                }
            }

            foreach (PropInfo info in prop.Values)
            {
                GetPropDic(dicSum, info);
            }

            List<int[]> list = new List<int[]>();
            foreach (int[] arr in dicSum.Values)
            {
                arr[1] = (int)(arr[1] * (1 + (float)starRatio / 100.0f));
                list.Add(arr);
            }
            return MasterServerLibUtil.Fighting.SCP_PROPERTY_POWER(list);
        }

        void GetPropDic(Dictionary<int, int[]> list, PropInfo info)
        {
            if (list.ContainsKey(info.ID))
            {
                list[info.ID][1] += info.Num;
            }
            else
            {
                int[] arr = new int[2];
                arr[0] = info.ID;
                arr[1] = info.Num;
                list.Add(arr[0], arr);
            }
        }
        
        public bool CanEquip
        {
            get
            {
                return true;
            }
        }
        
        public bool LevelCondition
        {
            get
            {
                return data.GetInt("levelLimit") <= PLAYER.CurrentActor.Info.level;
            }
        }

        public bool CanForge
        {
            get
            {
                DataProperty.DataList _dataList = DataProperty.DataListManager.inst.GetDataList("EquipForge");
                foreach (DataProperty.Data _data in _dataList.AllData.Values)
                {
                    if (_data.GetInt("item1") == type_id ||
                        _data.GetInt("item2") == type_id)
                        return true;
                }
                return false;
            }
        }

        public bool CanCompose
        {
            get
            {
                DataProperty.DataList dataList = DataProperty.DataListManager.inst.GetDataList("CardCombin");
                foreach(DataProperty.Data d in dataList.AllData.Values)
                {
                    if(d.GetInt("item1") ==type_id)
                        return true;
                }
                return false;
                   
            }
        }
        /// <summary>
        /// 是否可以分解
        /// </summary>
        public bool CanDecompose
        {
            get
            {
                DataProperty.Data data = DataProperty.DataListManager.inst.GetData("ItemsUnravel", type_id);
                return data!= null;
            }
        }

        public bool CanSell
        {
            get
            {
                int saletype = data.GetInt("SaleType");
                if(saletype == 0||saletype ==-7)
                {
                    return false;
                }

                return true;
            }
        }

        public bool CanExchange
        {
            get
            {
                if (this.Type == 2)
                {
                    if (this.ItemType == 5 || this.ItemType == 6)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        public bool CanDrop
        {
            get
            {
                return this.dropInfo.DropActionList.Count > 0;
            }
        }

        int combineCost;
        int decomCost;
        int forgeNeedCnt;
        int combineNeedCnt;
        int decomNeedCnt;
        CardInfo combineTarget;
        CardInfo decomTarget;
        public List<CardInfo> forgeMatList = new List<CardInfo>();

        public int CombineCost
        {
            get
            {
                return this.combineCost;
            }
        }

        public int DecomCost
        {
            get
            {
                return this.decomCost;
            }
        }
        public int ForgeNeedCnt
        {
            get { return forgeNeedCnt; }
            set { forgeNeedCnt = value; }
        }
        /// <summary>
        /// 合并需要几个
        /// </summary>
        public int CombineNeedCnt
        {
            get { return combineNeedCnt; }
            set { combineNeedCnt = value; }
        }
        public int DecomNeedCnt
        {
            get
            {
                return this.decomNeedCnt;
            }
        }
        public CardInfo CombineTarget
        {
            get
            {
                return this.combineTarget;
            }
        }
        public CardInfo DecomTarget
        {
            get
            {
                return this.decomTarget;
            }
        }
        /// <summary>
        /// 是否可以锻造装备
        /// </summary>
        public bool CanForget
        {
            get
            {
                bool isSatisfy=true;
                foreach (var forgeMat in forgeMatList) 
                {
                    if (forgeMat.CurrentCount < forgeMat.ForgeNeedCnt)
                    {
                        isSatisfy = false;
                        break;
                    }
                }
                return isSatisfy && PLAYER.Currrencise[CurrenciesType.GOLD] >= Evolution_Price;
            }
        }

        public bool IsBox
        {
            get
            {
                return this.Type == 3 && this.ItemType == 1;
            }
        }

        public bool IsEquipReel
        {
            get
            {
                return this.Type == 3 && this.ItemType == 4;
            }
        }

        public bool CanOpenBox
        {
            get
            {
                return this.levelLimit <= PLAYER.CurrentActorInfo.level;
            }
        }

        public bool HaveReelEvent
        {
            get
            {
                DataProperty.DataList data = DataProperty.DataListManager.inst.GetDataList("CardCombin");
                DataProperty.Data foundData = null;

                bool canCombine = false;
                for (int i = 0; i < data.Count; i++)
                {
                    foundData = data.GetByIndex(i);
                    if (foundData.GetInt("item1") == this.type_id)
                    {
                        canCombine = true;
                        break;
                    }
                }

                if (canCombine)
                {
                    int count = foundData.GetInt("item_cnt");

                    bool canReel = true;

                    for (int i = 1; i < count; i++)
                    {
                        int itemID = foundData.GetInt("item" + (i + 1));
                        int itemQty = foundData.GetInt("count" + (i + 1));

                        bool hasOneWillSatisfy = false;

                        foreach (CardInfo cd in PLAYER.inven.Values)
                        {
                            if (cd.type_id == itemID && cd.pileNum >= itemQty)
                            {
                                hasOneWillSatisfy = true;
                                break;
                            }
                        }

                        canReel &= hasOneWillSatisfy;
                    }

                    if (canReel)
                    {
                        return true;
                    }
                    else
                    {

                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        //得到此 物品类型 的 名称
        public string TypeName
        {
            get
            {
                string type_name = string.Empty;
                switch (Type)
                {
                    case 1:
                        return TEXT.LABEL("exterior");
                    case 2:
                        return TEXT.LABEL("evolution_recipe");
                    case 3:
                        return TEXT.LABEL("Consume");
                    case 4:
                        type_name = string.Empty;
                        if (ItemType == 0)
                        {
                            type_name = TEXT.LABEL("Weapon");
                        }
                        else if (ItemType == 1)
                        {
                            type_name = TEXT.LABEL("Necklace");
                        }
                        else if (ItemType == 2)
                        {
                            type_name = TEXT.LABEL("Armor");
                        }
                        else if (ItemType == 3)
                        {
                            type_name = TEXT.LABEL("Ring");
                        }
                        else if (ItemType == 4)
                        {
                            type_name = TEXT.LABEL("Wrister");
                        }
                        else if (ItemType == 5)
                        {
                            type_name = TEXT.LABEL("Shoes");
                        }
                        return type_name;
                    default:
                        return string.Empty;
                }
            }
        }

        public Dictionary<int, PropInfo> BaseProp
        {
            get 
            {
                return GetBaseProp(this.RefineLevel);
            }
        }

        public Dictionary<int, PropInfo> GetBaseProp(int refineLevel)
        {
            Dictionary<int, PropInfo> propList = new Dictionary<int, PropInfo>();
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("EquipRefine", refineLevel);
            DataProperty.DataList ds = DataProperty.DataListManager.inst.GetDataList("NatureORM");
            
            string refineStr = string.Empty;
	        switch(ItemType){
			    case 0:
                    refineStr = data.GetString("Weapon");
				    break;
			    case 1:
                    refineStr = data.GetString("Necklace");
				    break;
			    case 2:
                    refineStr = data.GetString("Armor");
				    break;
			    case 3:
                    refineStr = data.GetString("Ring");
				    break;
			    case 4:
                    refineStr = data.GetString("Wrister");
				    break;
			    case 5:
                    refineStr = data.GetString("Shoes");
				    break;
                case 10://勋章
                    refineStr = data.GetString("CampBadge");
                    break;
                case 11://VIP勋章
                    refineStr = data.GetString("VIPBadge");
                    break;
                case 12://氏族勋章
                    refineStr = data.GetString("ClanBadge");
                    break;
	        }

            string[] refines = refineStr.Split('|');
            foreach (string r in refines)
            {
                string[] info = r.Split(':');
                int id = int.Parse(info[0]);
                int num = int.Parse(info[1]);
                string nameCN = ds.Get(id).GetString("NameCN");
                string name = ds.Get(id).Name;
                PropInfo prop = new PropInfo(id, name, nameCN, num);
                propList.Add(prop.ID, prop);
            }

            foreach (PropInfo prop in propList.Values)
            {
                prop.Num += DataProperty.DataListManager.inst.GetData("Card", ID).GetInt(prop.Name);
            }
            return propList;
        }

        /// <summary>
        /// 装备镶嵌后加成属性
        /// </summary>
        public Dictionary<int, PropInfo> MountProp
        {
            get
            {
                DataProperty.DataList ds = DataProperty.DataListManager.inst.GetDataList("NatureORM");
                Dictionary<int, PropInfo> prop = new Dictionary<int, PropInfo>();
                int id = 0;
                foreach (CardInfo temp in this.jewelList)
                {
                    if(temp == null)
                    {
                        continue;
                    }

                    var p = GetNature(temp.data);
                    
                    PropInfo info = new PropInfo(PLAYER.GetPropID(p.Key), p.Key, PLAYER.GetPropCNName(p.Key), p.Value);
                    bool exist = false;
                    foreach (KeyValuePair<int, PropInfo> pInfo in prop)
                    {
                        if (pInfo.Value.Name == info.Name)
                        {
                            exist = true;
                            pInfo.Value.Num += info.Num;
                        }
                    }
                    if (!exist)
                    {
                        prop.Add(id, info);
                        id++;
                    }
                }

                foreach (CardInfo temp in this.jewelVIPList)
                {
                    if (temp == null)
                    {
                        continue;
                    }
                    var p = GetNature(temp.data);
                    
                    PropInfo info = new PropInfo(PLAYER.GetPropID(p.Key), p.Key, PLAYER.GetPropCNName(p.Key), p.Value);
                    bool exist = false;
                    foreach (KeyValuePair<int, PropInfo> pInfo in prop)
                    {
                        if (pInfo.Value.Name == info.Name)
                        {
                            exist = true;
                            pInfo.Value.Num += info.Num;
                        }
                    }
                    if (!exist)
                    {
                        prop.Add(id, info);
                        id++;
                    }
                }
                
                return prop;
            }
        }

        KeyValuePair<string, int> GetNature(DataProperty.Data jewelData)
        {
            KeyValuePair<string, int> valuePair = new KeyValuePair<string, int>();
            int num = 0;
            foreach (string s in propAry)
            {
                num = jewelData.GetInt(s);
                if (num != -7)
                {
                    valuePair = new KeyValuePair<string, int>(s, num);
                    break;
                }
            }

            return valuePair;
        }
        
        /// <summary>
        /// 淬炼加成属性
        /// </summary>
        public Dictionary<int, PropInfo> RecastProp
        {
            get
            {
                Dictionary<int, PropInfo> prop = new Dictionary<int, PropInfo>();
                return prop;
            }
        }

        int equipTime;
        public int EquipTime
        {
            get
            {
                return equipTime;
            }
        }

        public List<IAccess> DropPosition
        {
            get
            {
                string[] dungeonTypes = data.GetString("DropPosition").Split(new string[] { "|" }, System.StringSplitOptions.RemoveEmptyEntries);
                List<IAccess> list = new List<IAccess>();
                foreach (string type in dungeonTypes)
                {
                    int typeID = ZALVEROUtil.ToInt(type);
                    DungeonInfo info = PLAYER.GetDungeonInfo(typeID);
                    if (info != null)
                    {
                        list.Add(info);
                    }
                }
                return list;
            }
        }
#endregion

#region 消费品的使用
        NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_USE> callbackUse;

        public void Use(int num = 1, NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_USE> callback = null, int useType = 0)
        {
            PLAYER.curCard = this;
            NET.GAME_REQ.ItemUse(uid, num, useType);
            this.callbackUse = callback;
        }

        public void OnUse(Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_USE msg)
        {
#if UNITY_EDITOR
            if (msg.Result == 1)
            {
                printf.L("ERROR: 道具使用失败");
            }
            printf.L("msg.EffectId : " + msg.EffectId);
#endif
            if (msg.Result == 0)
            {
                //使用成功之后播放一个对应的特殊ID的特效 

                DataProperty.Data cardEff = DataProperty.DataListManager.inst.GetData("CardEff", msg.TypeId);
                if (cardEff != null)
                {
                    UI.SetVisiblePanel<Panel_PackageNew>(false);
                    UI.SetVisiblePanel<Panel_UseItem>(false);

                    if (cardEff.GetInt("IsPlayScreen") == 0 )
                    {
                        var burst = Singleton<CharacterManager>.inst.GetActor(msg.InstanceId);
                        if (burst)
                        {
                            EFF.Effect2(burst, cardEff.GetString("EffName"));
                        }
                    }
                    else
                    {
                        EFF.ScreenEffect(cardEff.GetString("EffName"));
                    }
                }
            }

            if (callbackUse != null)
            {
                callbackUse(msg);
            }

        }
        #endregion
#region 穿脱装备
        NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_CARD_EQUIP> callbackEquip;
        public void Equip(NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_CARD_EQUIP> callback = null)
        {
            PLAYER.curCard = this;
            NET.GAME_REQ.EquipItem(uid);
            this.callbackEquip = callback;
        }

        public void OnEquip(Message.Server.Game.Protocol.ZC.PKS_ZC_CARD_EQUIP msg)
        {
            UI.ReleaseWait();

            if (callbackEquip != null)
            {
                callbackEquip(msg);
            }
        }

        NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_CARD_UNEQUIP> callbackUnequip;
        public void Unequip(NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_CARD_UNEQUIP> callback = null)
        {
            PLAYER.curCard = this;
            NET.GAME_REQ.UnEquip(
                uid
            );
            this.callbackUnequip = callback;
        }
        public void OnUnequip(Message.Server.Game.Protocol.ZC.PKS_ZC_CARD_UNEQUIP msg)
        {
            if (callbackUnequip != null)
            {
                callbackUnequip(msg);
            }

        }
#endregion
#region 出售
        NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_CARD_REMOVE> callbackSell;
        public void Sell(NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_CARD_REMOVE> callback = null)
        {
            PLAYER.curCard = this;
            var uidList = new System.Collections.Generic.List<ulong>();
            uidList.Add(uid);
            NET.GAME_REQ.ItemSell(uidList);
            this.callbackSell = callback;
        }
        public void OnSell(Message.Server.Game.Protocol.ZC.PKS_ZC_CARD_REMOVE msg)
        {
            if (msg.card_uid_list[0] == uid)
            {
            }

            if (callbackSell != null)
            {
                callbackSell(msg);
            }
        }
#endregion
#region 合成
        NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_COMBIN> callbackCombine;
        public bool combineAll;
        public void Combine(NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_COMBIN> callback = null)
        {
            PLAYER.curCard = this;
            //打开该combine的界面的时候就已经拿到了combine的表格，由于下面的combine,yoositing 的类都和表中的字符有关系，取得自己的需求，

            DataProperty.Data _data = GetCombineData();
            if (_data == null)
            {
                return;
            }

            int combined_cnt = combineAll ? Mathf.CeilToInt(this.CurrentCount / _data.GetInt("count1")) : 1;

            int can_combine_cnt = this.CombineCost > 0 ? PLAYER.Currrencise[CurrenciesType.GOLD] / this.CombineCost : combined_cnt;

            int need_combine = combined_cnt < can_combine_cnt ? combined_cnt : can_combine_cnt;

            if (need_combine > 0 && _data != null)
            {
                NET.GAME_REQ.Request_ItemCombine(_data.ID, need_combine);
                this.callbackCombine = callback;

            }
        }
        public void ResCombine(Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_COMBIN pks)
        {
            if (callbackCombine != null)
            {
                callbackCombine(pks);
            }
        }

        DataProperty.Data GetCombineData()
        {
            DataProperty.DataList _dataList = DataProperty.DataListManager.inst.GetDataList("CardCombin");
            foreach (DataProperty.Data _data in _dataList.AllData.Values)
            {
                if (_data.GetInt("item1") == this.type_id)
                    return _data;
            }
            return null;
        }
#endregion

		public bool IsMoney
		{
			get
			{
				return type_id == 30470000||type_id==30470002;
			}
		}
        #region 兑换
        NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_CONVERSION> callbackConvert;
        public void Convert(int num, NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_CONVERSION> callback = null)
        {
            PLAYER.curCard = this;
            NET.GAME_REQ.Request_ItemConvert(data.ID, num);
            this.callbackConvert = callback;
        }
        public void ResConvert(Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_CONVERSION pks)
        {
            if (callbackConvert != null)
            {
                callbackConvert(pks);
            }
        }
        #endregion
        #region 分解
        NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_UNRAVEL> callbackDecompose;
        public bool decompAll;
        public void Decompose(NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_UNRAVEL> callback = null)
        {
            PLAYER.curCard = this;
            int dec_cnt = decompAll ? this.CurrentCount : 1;
            int can_dec_cnt = this.DecomCost > 0 ? PLAYER.Currrencise[CurrenciesType.GOLD] / this.DecomCost : dec_cnt;
            int need_dec = dec_cnt < can_dec_cnt ? dec_cnt : can_dec_cnt;

            if (need_dec > 0)
            {
                NET.GAME_REQ.Request_ItemDecompose(uid, need_dec);
                this.callbackDecompose = callback;

            }
        }
        public void ResDecompose(Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_UNRAVEL pks)
        {
            if (callbackDecompose != null)
            {
                callbackDecompose(pks);
            }
        }
        #endregion
        #region 锻造
        NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_FORGE> callbackForge;
        public void Forge(NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_FORGE> callback = null)
        {
            PLAYER.curCard = this;
            NET.GAME_REQ.Request_ItemForge(type_id, 1);
            this.callbackForge = callback;
        }
        public void ResForge(Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_FORGE pks)
        {
            if (callbackForge != null)
            {
                callbackForge(pks);
            }
        }

        #endregion

        DataProperty.Data combinedata;
        Dictionary<int, INeedMaterial> iNeedMaterial;
        int needCoin;
        bool? canCombine = null;
        public bool CanCombine
        {
            get
            {
				bool ret = true;
                if (!canCombine.HasValue)
                {
                    if (iNeedMaterial == null)
                    {
                        iNeedMaterial = new Dictionary<int, INeedMaterial>();
                    }
                    canCombine = combineBook(this.type_id, 1, iNeedMaterial, out needCoin);
                }
                else
                {
                    int coin = 0;
                    Dictionary<int, INeedMaterial> i = new Dictionary<int, INeedMaterial>();
                    canCombine = combineBook(this.type_id, 1, i, out coin);
                }

				return canCombine == ret;
            }
        }

        void InitCombinedata()
        {
            combinedata = DataProperty.DataListManager.inst.GetData("CardCombin", type_id);
            DataProperty.Data unravelData = DataProperty.DataListManager.inst.GetData("ItemsUnravel", type_id);
            DataProperty.Data _data = GetCombineData();
            if (_data != null)
            {
                DataProperty.Data bookData = DataProperty.DataListManager.inst.GetData("Card", _data.ID);
                combineTarget = new CardInfo(bookData);
                combineCost = _data.GetInt("price");
                combineNeedCnt = _data.GetInt("count1");
            }
            if (unravelData != null && unravelData.GetInt("item_cnt") == 1)
            {
                DataProperty.Data bookData = DataProperty.DataListManager.inst.GetData("Card", unravelData.GetInt("item1"));
                decomTarget = new CardInfo(bookData);
                decomCost = unravelData.GetInt("price");
                decomNeedCnt = unravelData.GetInt("count1");
            }
        }
        public List<INeedMaterial> NeedList
        {
            get
            {
                if (combinedata == null)
                    return new List<INeedMaterial>();

                if (iNeedMaterial == null)
                {
                    iNeedMaterial = new Dictionary<int, INeedMaterial>();
                    canCombine = combineBook(this.type_id, 1, iNeedMaterial, out needCoin);
                }
                return iNeedMaterial.Values.ToList<INeedMaterial>();
            }
        }

        bool combineBook(int book_id, int book_num, Dictionary<int, INeedMaterial> used_book, out int needCoin)
        {
            needCoin = 0;//计算需要金币
            DataProperty.Data combineData = DataProperty.DataListManager.inst.GetData("CardCombin", book_id);//得到合成的表格
            if (combineData == null) return false;//如果没有数据就不能合成

            string item = combineData.GetString("item1"); //这个表格中需要的材料id
            string count = combineData.GetString("count1"); //需要材料对应的卡的个数
            int item_id = int.Parse(item);
            int item_num = int.Parse(count);

            IItems item1 = PLAYER.GetMaterial(item_id);//得到对应的材料
            int book_need_cnt = item_num * book_num;
            NeedMaterial need11 = new NeedMaterial(item1.CurrentCount, item1); //需要材料的时候给出需要材料 【有的个数，材料】
            used_book.Add(1, need11);//存储到【1】，材料
            needCoin += book_need_cnt * combineData.GetInt("price");//需要的材料数*每一个的钱数

            if (needCoin > PLAYER.Currrencise[CurrenciesType.GOLD])//如果需要的钱没有那么多
            {
                return false;
            }

            if (item1.CurrentCount >= book_need_cnt)//如果现在我的卡的个数大于需要的卡的个数 ，这个卡有的个数大于需要的个数，就返回满足了，直接可以兑换
            {
                used_book[1].NeedCount = book_need_cnt;
                return true;
            }
            //合成逻辑，从当前往下递归
            int item1_need_cnt = book_need_cnt - item1.CurrentCount;//计算这个book，还需要几个才能合成
            DataProperty.Data item2Data = DataProperty.DataListManager.inst.GetData("CardCombin", item_id);// 得到这个需要的材料怎么合成

            if (item2Data == null)//这个材料不能被合成出来，就不满足条件
            {
                used_book[1].NeedCount = book_need_cnt;
                return false;
            }
            string item2 = item2Data.GetString("item1");//如果可以合成，找到他需要的材料id
            string count2 = item2Data.GetString("count1");
            int item_id2 = int.Parse(item2);
            int item_num2 = int.Parse(count2);

            IItems item22 = PLAYER.GetMaterial(item_id2);//得到这个材料所对应的卡片
            int book_need_cnt2 = item_num2 * item1_need_cnt;   //打入需要的材料依次累加
            NeedMaterial need22 = new NeedMaterial(item22.CurrentCount, item22);
            used_book.Add(2, need22);
            needCoin += book_need_cnt2 * item2Data.GetInt("price");

            if (needCoin > PLAYER.Currrencise[CurrenciesType.GOLD]) // 一次需要的金币数量超了时候直接取消递归
            {
                return false;
            }


            if (item22.CurrentCount >= book_need_cnt2) //当前这个材料的个数足够下层合成的时候就可以合成了
            {
                used_book[2].NeedCount = book_need_cnt2;
                return true;
            }

            int item3_need_cnt = book_need_cnt2 - item22.CurrentCount;
            DataProperty.Data item3Data = DataProperty.DataListManager.inst.GetData("CardCombin", item_id2);

            if (item3Data == null)
            {
                used_book[2].NeedCount = book_need_cnt2;
                return false;
            }

            string item3 = item3Data.GetString("item1");
            string count3 = item3Data.GetString("count1");
            int item_id3 = int.Parse(item3);
            int item_num3 = int.Parse(count3);

            IItems item33 = PLAYER.GetMaterial(item_id3);
            int book_need_cnt3 = item_num3 * item3_need_cnt;
            NeedMaterial need33 = new NeedMaterial(item33.CurrentCount, item33);
            used_book.Add(3, need33);
            needCoin += book_need_cnt3 * item3Data.GetInt("price"); ;
            if (needCoin > PLAYER.Currrencise[CurrenciesType.GOLD])
            {
                return false;
            }
            if (item33.CurrentCount >= book_need_cnt3)
            {
                used_book[3].NeedCount = book_need_cnt3;
                return true;
            }

            int item44_need_cnt = book_need_cnt3 - item33.CurrentCount;
            DataProperty.Data item4Data = DataProperty.DataListManager.inst.GetData("CardCombin", item_id3);
            if (item4Data == null)
            {
                used_book[3].NeedCount = book_need_cnt3;
                return false;
            }
            string item4 = item4Data.GetString("item1");
            string count4 = item4Data.GetString("count1");
            int item_id4 = int.Parse(item4);
            int item_num4 = int.Parse(count4);

            IItems item44 = PLAYER.GetMaterial(item_id4);//由最后一层材料的持有数目判断是否满足合成
            int book_need_cnt4 = item_num4 * item44_need_cnt;
            NeedMaterial need44 = new NeedMaterial(book_need_cnt4, item44);
            used_book.Add(4, need44);
            needCoin += book_need_cnt4 * item4Data.GetInt("price");
            if (needCoin > PLAYER.Currrencise[CurrenciesType.GOLD])
            {
                return false;
            }

            if (book_need_cnt4 > item44.CurrentCount)
            {
                return false;
            }
            used_book[4].NeedCount = book_need_cnt4;

            return true;
        }
        #region 宝石相关的
        public List<int> jewelGrade = new List<int>();
        public List<CardInfo> jewelList = new List<CardInfo>();
        public List<CardInfo> jewelVIPList = new List<CardInfo>();
        string[] propAry = new string[] { "PRO_MAX_HP", "PRO_ATK", "PRO_DEF", "PRO_HIT", "PRO_DODGE", "PRO_CRIT", "PRO_TENACITY", "PRO_CRIT_MULTIPLE" };

        public int JewelLevel
        {
            get
            {
                return this.data.GetInt("Quality");
            }
        }

        /// <summary>
        /// 已镶嵌宝石的最高等级
        /// </summary>
        public string JewelMaxLevel
        {
            get
            {
                string jewelMaxLevel = TEXT.LABEL("JewelMaxLevel");
                jewelMaxLevel = string.Format(jewelMaxLevel, this.jewelMaxLevel);
                return jewelMaxLevel;
            }
        }

        public int jewelMaxLevel
        {
            get
            {
                int level = 0;
                foreach (CardInfo jewel in this.jewelList)
                {
                    if (jewel != null)
                    {
                        if (jewel.JewelLevel > level)
                        {
                            level = jewel.JewelLevel;
                        }
                    }
                }

                foreach (CardInfo jewel in this.jewelVIPList)
                {
                    if (jewel != null)
                    {
                        if (jewel.JewelLevel > level)
                        {
                            level = jewel.JewelLevel;
                        }
                    }
                }

                return level;
            }
        }

        public int jewelMinLevel
        {
            get
            {
                int level = 10;
                foreach (CardInfo jewel in this.jewelList)
                {
                    if (jewel != null)
                    {
                        if (jewel.JewelLevel < level)
                        {
                            level = jewel.JewelLevel;
                        }
                    }
                }

                foreach (CardInfo jewel in this.jewelVIPList)
                {
                    if (jewel != null)
                    {
                        if (jewel.JewelLevel < level)
                        {
                            level = jewel.JewelLevel;
                        }
                    }
                }

                return level;
            }
        }

        /// <summary>
        /// 已经镶嵌的指定等级以上的宝石数量
        /// </summary>
        public int GetPassedJewelByLevel(int level)
        {
            int jewelCnt = 0;
            foreach (CardInfo jewel in this.jewelList)
            {
                if (jewel != null)
                {
                    if (jewel.JewelLevel >= level)
                    {
                        jewelCnt++;
                    }
                }
            }

            foreach (CardInfo jewel in this.jewelVIPList)
            {
                if (jewel != null)
                {
                    if (jewel.JewelLevel >= level)
                    {
                        jewelCnt++;
                    }
                }
            }

            return jewelCnt;
        }

        /// <summary>
        /// 已镶嵌的最高等级宝石
        /// </summary>
        public CardInfo MaxLevelJewel
        {
            get
            {
                CardInfo maxLevelJewel = null;
                int level = 0;
                foreach (CardInfo jewel in this.jewelList)
                {
                    if (jewel != null)
                    {
                        if (jewel.JewelLevel > level)
                        {
                            maxLevelJewel = jewel;
                            level = jewel.JewelLevel;
                        }
                    }
                }

                foreach (CardInfo jewel in this.jewelVIPList)
                {
                    if (jewel != null)
                    {
                        if (jewel.JewelLevel > level)
                        {
                            maxLevelJewel = jewel;
                            level = jewel.JewelLevel;
                        }
                    }
                }

                return maxLevelJewel;
            }
        }

        /// <summary>
        /// 是否有空孔
        /// </summary>
        bool HasEmptyJewelSlot
        {
            get
            {
                bool empty = false;
                foreach (CardInfo jewel in this.jewelList)
                {
                    if (jewel == null)
                    {
                        empty = true;
                        break;
                    }
                }

                bool emptyVIP = false;
                foreach (CardInfo jewel in this.jewelVIPList)
                {
                    if (jewel == null)
                    {
                        emptyVIP = true;
                        break;
                    }
                }

                return (empty || emptyVIP);
            }
        }

        public bool CanEquipJewel
        {
            get
            {
                return HasEmptyJewelSlot && PLAYER.GetJewelListByEquip(this).Count > 0;
            }
        }

        public bool CanEquipJewels
        {
            get
            {
                return HasEmptyJewelSlot && PLAYER.GetSuitbleJewelList(this).Count > 0;
            }
        }

        /// <summary>
        /// 宝石孔绑定
        /// </summary>
        /// <param name="list1">普通供</param>
        /// <param name="list2">VIP孔</param>
        public void BindJewelList(List<int> list1, List<int> list2)
        {
            foreach (int typeid in list1)
            {
                CardInfo jewel = null;
                if (typeid > 0)
                {
                    jewel = new CardInfo(DataProperty.DataListManager.inst.GetData("Card", typeid));
                }
                this.jewelList.Add(jewel);
            }

            foreach (int typeid in list2)
            {
                CardInfo jewel = null;
                if (typeid > 0)
                {
                    jewel = new CardInfo(DataProperty.DataListManager.inst.GetData("Card", typeid));
                }
                if (typeid >= 0)
                {
                    this.jewelVIPList.Add(jewel);
                }
            }
        }

        /// <summary>
        /// 检查并返回该装备是否还有空孔
        /// </summary>
        /// <returns></returns>
        public int GetEmptyHole(out bool isVIPHole)
        {
            isVIPHole = false;
            for (int i = 0; i < this.jewelList.Count; i++)
            {
                CardInfo jewelCard = this.jewelList[i];
                if (jewelCard == null)
                {
                    return i;
                }
            }

            for (int i = 0; i < this.jewelVIPList.Count; i++)
            {
                CardInfo jewelCard = this.jewelVIPList[i];
                if (jewelCard == null)
                {
                    isVIPHole = true;
                    return i;
                }
            }

            return -1;
        }

        public string NextQuality
        {
            get
            {
                DataProperty.Data nextQualityData = DataProperty.DataListManager.inst.GetData("EquipQuality", Quality + 1);
                if (nextQualityData == null)
                {
                    return string.Empty;
                }

                return GetEquipQualityCN(nextQualityData.ID);
            }
        }

        string GetEquipQualityCN(int quality)
        {
            switch (quality)
            {
                case 1:
                    return TEXT.MESSAGE("WhiteEquip");
                case 2:
                    return TEXT.MESSAGE("GreenEquip");
                case 3:
                    return TEXT.MESSAGE("BlueEquip");
                case 4:
                    return TEXT.MESSAGE("PurpleEquip");
                case 5:
                    return TEXT.MESSAGE("OrangeEquip");
                case 6:
                    return TEXT.MESSAGE("GoldEquip");
                case 7:
                    return TEXT.MESSAGE("PinkEquip");
                case 8:
                    return TEXT.MESSAGE("RedEquip");
            }

            return string.Empty;
        }

        public string NextVIP
        {
            get
            {
                string str = string.Empty;
                //VIP打孔开起来的个数和卡自身的大于一时就会知道描述改文字的表现
                if (this.jewelVIPList.Count < Msg.Strengthen.VipMosaics.Count)
                {
                    DataProperty.Data nextVipSlotData = DataProperty.DataListManager.inst.GetData("PunchExchangeRate", jewelVIPList.Count + 1);
                    if (nextVipSlotData != null)
                    {
                        str = string.Format( TEXT.MESSAGE("JewelHoleVIP"), nextVipSlotData.GetInt("VipLevel"));
                    }
                }
                return str;
            }
        }

        /// <summary>
        /// 宝石自身加成的数值
        /// </summary>
        public string JewelPropAddition
        {
            get
            {
                string jewelPropAddition = string.Empty;
                foreach (string temp in this.propAry)
                {
                    if (this.data.GetInt(temp) != -7)
                    {
                        jewelPropAddition = PLAYER.GetPropCNName(temp) + ": " + data.GetInt(temp);
                        break;
                    }
                }
                return jewelPropAddition;
            }
        }

        public int CostByHoleIdx( int index )
        {
            DataProperty.Data dat = DataProperty.DataListManager.inst.GetData("PunchExchangeRate", index);
            return dat.GetInt("VolumeCost");

        }
        NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_MOSAIC> callbackAss;
        public void Assembly(CardInfo jewel, bool isVIP, int index, NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_MOSAIC> callback)
        {
            PLAYER.curCard = this;
            NET.GAME_REQ.Request_JewelAssembly(uid, jewel.type_id, isVIP, index);
            this.callbackAss = callback;
        }
        public void OnAssembly(Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_MOSAIC msg)
        {
            if (callbackAss != null)
            {
                callbackAss(msg);
            }
        }
        NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_EXCISE> callbackDis;
        public void Disassembly(bool isVIP, int index, NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_EXCISE> callback)
        {
            PLAYER.curCard = this;
            NET.GAME_REQ.Request_JewelDisassembly(uid, isVIP, index);
            this.callbackDis = callback;
        }
        public void OnDisassembly(Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_EXCISE msg)
        {
            if (callbackDis != null)
            {
                callbackDis(msg);
            }
        }
        NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_PUNCH> callbackPun;
        public void Punch(int slotId, NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_PUNCH> callback)
        {
            PLAYER.curCard = this;
            NET.GAME_REQ.Request_JewelHole(uid, slotId);
            this.callbackPun = callback;
        }
        public void OnPunch(Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_PUNCH msg)
        {
            if (callbackPun != null)
            {
                callbackPun(msg);
            }
        }
        #endregion
    }
}
