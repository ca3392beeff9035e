/// <summary>
/// Experience amounts awarded per win difficulty, quest completion and finishing rank, held as
/// shared static fields.
/// </summary>
public class ExpValue {
    public static int expWinNormal = 5;
    public static int expWinHard = 10;
    public static int expWinVeryHard = 15;
    public static int expQuestComplete = 3;
    public static int expRank1Complete = 300;
    public static int expRank2Complete = 200;
    public static int expRank3Complete = 100;
}
