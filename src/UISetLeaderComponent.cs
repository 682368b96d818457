/*
 * Declares only the leader-icon data, an icon id and a quality. Its constructor takes the icon id
 * first.
 */
using UnityEngine;

public class UISetLeaderComponent : MonoBehaviour
{
    public class LeaderIconData
    {
        public uint m_quality;
        public uint m_iconID;

        public LeaderIconData(uint _iconID, uint _quality)
        {
            m_iconID = _iconID;
            m_quality = _quality;
        }
    }
}
