/*
 * A MonoBehaviour with no members; it adds no behaviour when attached.
 */
using UnityEngine;

public class UIFactionInfo : MonoBehaviour
{
}
