/// <summary>
/// The game's lookups used by the views; UI strings come through the hook the game's systems fill
/// in UILogicHelper.
/// </summary>
public static class LogicHelper
{
    public static string GetUIStringById(string _id)
    {
        return UILogicHelper.m_delegateGetUIStringById(_id);
    }
}
