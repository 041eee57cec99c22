/// <summary>
/// Person divides the value by 20, so Normal leaves an item's chance as it is.
/// </summary>
public enum ImmuneSystem
{
    Normal = 20
}
