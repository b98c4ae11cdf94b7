/// <summary>Описывает игровые сцены в виде целочисленных значений.</summary>
public enum GameScene
{
    /// <summary>
    /// Values count from 0 by order; reordering changes serialized numbers.
    /// </summary>
    MAINMENU,
    LEVELSELECTION,
    PUZZLESCREEN,
    DECORATION,
}
