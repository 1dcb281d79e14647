//正在玩的关卡
public class GameStart
{
    /// <summary>
    /// The level being played: 1 until Menu.PlayGame or EscapeEnable sets another.
    /// </summary>
    public static int level = 1;
}
