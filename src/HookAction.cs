/// <summary>
/// The Unity callback ObjectBehaviour reports to its hook.
/// </summary>
public enum HookAction
{
    Awake,
    OnEnable,
    OnDestroy,
    OnDisable,
    Update,
    FixedUpdate,
    LateUpdate,
}
