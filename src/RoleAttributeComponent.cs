/*
 * A MonoBehaviour with no members; attaching it adds no behaviour at all.
 */
using UnityEngine;

public class RoleAttributeComponent : MonoBehaviour
{
}
