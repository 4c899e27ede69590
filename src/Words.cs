/// <summary>
/// The texts the interface shows. playersTable holds the leaderboard's 20 rows of name and score,
/// highest score first.
/// </summary>
public static class Words
{
    // An NGUI colour code: the text after it is drawn yellow.
    public static string color_yellow = "[FFD800]";
    public static string restore_purchases = "Restore purchases";
    public static string buy = "Buy";

    public static string[,] playersTable = new string[20, 2]
    {
        { "Max", "9500" },
        { "Olga", "9000" },
        { "Ivan", "8500" },
        { "Kate", "8000" },
        { "Nick", "7500" },
        { "Anna", "7000" },
        { "Paul", "6500" },
        { "Vera", "6000" },
        { "Oleg", "5500" },
        { "Lena", "5000" },
        { "Dima", "4500" },
        { "Ira", "4000" },
        { "Sam", "3500" },
        { "Yana", "3000" },
        { "Tom", "2500" },
        { "Nina", "2000" },
        { "Boris", "1500" },
        { "Masha", "1000" },
        { "Egor", "500" },
        { "Sveta", "100" }
    };
}
