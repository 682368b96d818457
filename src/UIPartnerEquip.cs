/*
 * Holds two inspector-filled arrays of equipment item slots, plain and locked.
 */
using UnityEngine;

public class UIPartnerEquip : MonoBehaviour
{
    public UIEquipItem[] m_equips;

    public UIEquipItem[] m_lockEquips;
}
