//道具的类型
public enum ToolType
{
    /// <summary>
    /// Zero is the default, so unset ToolType fields read as Untagged.
    /// </summary>
    Untagged = 0,
    CanOpen = 1,
    CanRead = 2,
}
