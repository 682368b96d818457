/*
 * Plain data holders and enums for UI screens. IconData is the shared icon description that
 * rewards, formation entries, social entries, shop items, invites and enemy info all embed.
 * Constructors only copy their arguments into public fields and do no validation or lookup.
 * SocialItemData alone adds behaviour: it compares by power so lists of it can be sorted.
 */
using UnityEngine;
using System.Collections.Generic;

///CustomData ZX
namespace CustomData_ZX
{
    public enum EIconType
    {
        MONSTER = 0,
        ITEM = 1,
        SKILL = 2,
        TOTEM = 3,
        DEFAULT =4,
        MONSTERSTONE =5,
    }
	//奖励类型
	public enum ERewardType
	{
		/// <summary>
		/// The numeric values are not in declaration order, so casts and server values must match
		/// the numbers shown: GOLD is 1, ITEM is 2, HUOBAN is 4, DIAMOND is 5 and EXP is 6.
		/// </summary>
		ITEM				= 2,	//物品
		GOLD				= 1,	//金币
		EXP					= 6,	//经验
        DIAMOND             = 5,    //钻石
		HUOBAN				= 4,	//伙伴
	}
	
	//奖励显示
	public class CReward
	{
		public ERewardType m_type;	//类型
		public uint m_num;			//数量
		public IconData m_icon;		//图标（NULL无图标 道具图标需要查表）
		
		public CReward(ERewardType _type, uint _num, IconData _icon = null)
		{
			m_type = _type;
			m_num = _num;
			m_icon = _icon;
		}
	}
	
	//IconData
	public class IconData
	{
		public uint m_defineid;
		public uint m_iconid;
		public uint m_quality;//just for card
		public uint m_num;
		public uint m_ranklv;//星级
		public EIconType m_icontype;
		public float m_hpPercent;//hp percent,-1 for not show
		public float m_mpPercent;//mp percent,-1 for not show
        public uint m_serverTypeid;//服务器的表 (huoban big icon)
		/// <summary>
		/// Every field keeps its C# default here. That makes m_hpPercent and m_mpPercent 0 rather
		/// than the -1 that marks a bar as hidden, and m_icontype MONSTER (0).
		/// </summary>
		public IconData()
		{
		}
		/// <summary>
		/// A call with only the first three arguments makes a MONSTERSTONE icon with count 0, rank
		/// 0 and both bars hidden at -1. m_serverTypeid is not set by either constructor and stays
		/// 0 until assigned.
		/// </summary>
		public IconData(uint _id, uint _iconid,uint _quality, EIconType _icontype = EIconType.MONSTERSTONE, uint _num = 0,uint _ranklv=0, float _hp=-1, float _mp=-1)
		{
			m_defineid = _id;
			m_iconid = _iconid;
			m_quality = _quality;
			m_num = _num;
			m_ranklv = _ranklv;
			m_icontype = _icontype;
			m_hpPercent = _hp;
			m_mpPercent = _mp;
		}
	}
	
	//FormationItemData
	public class FormationItemData
	{
		public System.Guid m_guid;	//guid
		public string m_name;		//name
		public uint m_power;		//power
		public uint m_level;		//level
		public IconData m_icon;		//icon
		public bool m_bDie;			//死了没有
		public int m_job;			//职业
		public uint m_curExp;
		public uint m_nextExp;
		public uint m_arrayid;
		public bool m_bPhysicAct;	//agi和int英雄 (只有判断技能能不能释放)
        public uint m_nGender;      //性别
		/// <summary>
		/// The argument order differs from the field order: _arrayid comes before the experience
		/// values. The optional defaults describe a living unit with zero experience, m_bPhysicAct
		/// true and gender 0.
		/// </summary>
		public FormationItemData(System.Guid _guid, string _name, uint _power, uint _level, IconData _icon, int _job, uint _arrayid, uint _curExp = 0, uint _nextExp = 0, bool _bDie = false,bool bPhysicAct = true, uint nGender = 0)
		{
			m_guid = _guid;
			m_name = _name;
			m_power = _power;
			m_level = _level;
			m_icon = _icon;
			m_job = _job;
			m_bDie = _bDie;
			m_curExp = _curExp;
			m_nextExp = _nextExp;
			m_arrayid = _arrayid;
			m_bPhysicAct = bPhysicAct;
            m_nGender = nGender;
		}
	}
	
	//社交数据
	public class SocialItemData : System.IComparable
	{
		public string m_Name;
		public uint m_ZhanLi;			//战力
		public uint m_Level;			//等级
		/// <summary>
		/// The constructor replaces this list with its _partner argument, so passing null leaves
		/// m_Partner null.
		/// </summary>
		public List<IconData> m_Partner = new List<IconData>();	//伙伴
		public Texture2D m_HeadIcon;	//头像
		
		public SocialItemData(string _name, uint _zhanli, uint _level, List<IconData> _partner, Texture2D _HeadIcon = null)
		{
			m_Name = _name;
			m_ZhanLi = _zhanli;
			m_Level = _level;
			m_Partner = _partner;
			m_HeadIcon = _HeadIcon;
		}

		//to fit system sort (ascending)
		public int CompareTo (object obj)
		{
			// Orders by m_ZhanLi only, ascending. Equal power returns 0 whatever the name or
			// level. obj must be a non-null SocialItemData, because the result of the cast is read
			// without a check. Example: List.Sort on powers 300, 100, 200 gives 100, 200, 300.
			int ret = 0;
			SocialItemData data = obj as SocialItemData;
			if(m_ZhanLi > data.m_ZhanLi)
			{
				ret = 1;
			}
			else if(m_ZhanLi < data.m_ZhanLi)
			{
				ret = -1;
			}
			
			return ret;
		}
	}

    /// <summary>
    /// 统一加入 兑换 物品类型 ，id应从 定义的物品dataid表SET图中取 不可自定义 id
    /// </summary>
    public enum EExchangeShopType
    {
        /// <summary>
        /// The values are neither contiguous nor in declaration order. 3 and 10 are unassigned, and
        /// CANYOUSHOP is 11 while the members after it are 6 to 9.
        /// </summary>
        ARENA = 1,  //竞技场 的兑换币 
        TBC = 2,    //tbc 战场兑换属性
        NewArena = 4,//新竞技场的 荣耀币 兑换
        GUILD = 5, //公会商店
        CANYOUSHOP=11,
        LIMIT_TIME_HERO_SHOP=6,//限时伙伴出售
        WORLD_BOSS_SHOP = 7, //世界boss商店
        ACTIVESHOP = 8, //限时活动商店
        PEAKARENASHOP = 9,//巅峰竞技场商店
     }
	//出售物品
	public class SellItemData
	{
		public uint m_id;
		public string m_name;		//名称
		public uint m_cost;			//花费
		public string m_des;		//描述
		public uint m_maxNum;		//数量
		/// <summary>
		/// The constructor always overwrites this instance with _partner, so a null argument leaves
		/// m_icon null.
		/// </summary>
		public IconData m_icon = new IconData();	//图标
        public byte m_index;       //当前下标
        public byte m_costType;  //支付货币类型
        public bool m_enable;       //可点击
        public string m_sptName;        //货币图标名称
        public string m_bgSptName;      // uibagitem背景品质颜色
        public uint m_limitnum;  //0 限制dataid 兑换
        public uint m_limittype; //限制兑换类型
        public uint m_shoptype;  //兑换商店类型
         public uint m_buycondition;  //可兑换条件
         public bool m_condition; //兑换条件
        /// <summary>
        /// m_id, m_sptName and m_bgSptName are not set here and stay 0 or null until the caller
        /// assigns them. _idx and _costType default to 0 and _enable to true.
        /// </summary>
        public SellItemData(string _name, string _des, uint _cost, uint _maxNum, IconData _partner,uint _limitnum,uint _limittype,uint _shoptype,uint _buycondition,bool _condition,byte _idx = 0, byte _costType = 0,bool _enable=true)
		{
			m_name = _name;
			m_des = _des;
			m_cost = _cost;
			m_maxNum = _maxNum;
			m_icon = _partner;
             m_limitnum=_limitnum;
            m_limittype=_limittype;
            m_shoptype=_shoptype;
            m_buycondition = _buycondition;
            m_condition = _condition;
            m_index = _idx;
            m_costType = _costType;
            m_enable = _enable;
		}
	}
	
	//邀请详情
	public class CInviteFriends
	{
		//buff 加成
		public class CFriendBuff
		{
			public byte m_type;
			public uint m_num;
			
			public CFriendBuff(byte _type, uint _num)
			{
				m_type = _type;
				m_num = _num;
			}
		}
		
		public System.Guid m_guid;
		public uint m_lv;
		public string m_name;
		public CFriendBuff[] m_buffs;
		public IconData m_icon;
		public byte m_job;
		
		public CInviteFriends(System.Guid _guid, uint _lv, string _name, CFriendBuff[] _buffs, IconData _icon,byte _job)
		{
			m_guid = _guid;
			m_lv = _lv;
			m_name = _name;
			m_buffs = _buffs;
			m_icon = _icon;
			m_job = _job;
		}
	}
	
	//TBC judge enemy info
	public class TBCEnemyInfo{
		/// <summary>
		/// The class has no constructor, so m_iconList stays null until the caller fills it in.
		/// m_level holds text, not a number.
		/// </summary>
		public uint m_zdl;
		public string m_name;
		public string m_level;
		public List<CustomData_ZX.IconData> m_iconList;
	}
}
