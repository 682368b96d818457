/// <summary>
/// Carnival reward types. Rewards that CustomData_ZX.ERewardType also names keep its numbers
/// (Copper is its GOLD, PartnerExp its EXP); the others take unused numbers.
/// </summary>
public enum ERewardType
{
    Copper = 1,     //铜钱
    Item = 2,       //道具
    Command = 3,    //虎符
    Partner = 4,    //伙伴
    Diamond = 5,    //钻石
    PartnerExp = 6, //伙伴经验
    Soul = 7,       //魔魂
    VIP = 8,
}
