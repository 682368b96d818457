/*
 * Holds one fortress row's id, mission text and demand text, and copies the two texts into the
 * row's labels. FortressGrid builds one row per entry and names each clone by the entry's id.
 */
using UnityEngine;

/// <summary>
/// One row of the fortress list.
/// </summary>
public class FortressItem : MonoBehaviour
{
    public class CElementStruct
    {
        public uint m_guid;
        public string m_mission = string.Empty;
        public string m_demand = string.Empty;

        public CElementStruct(uint gid, string _mission, string _demand)
        {
            m_guid = gid;
            m_mission = _mission;
            m_demand = _demand;
        }
    };

    public UILabel text_mission;
    public UILabel text_demand;

    public void SetData(CElementStruct data)
    {
        text_mission.text = data.m_mission;
        text_demand.text = data.m_demand;
    }
}
