/// <summary>
/// Object tags; Fncs.GameObjectIs compares a tag with the member's name.
/// </summary>
public enum TAG
{
    sneeze_ball,
    fan,
    vent
}
