// Stand-in for the ad service: it shows no ad, and prints one line naming each one that the game asks for.
public class ADManager
{
    // One instance, made once, living across scene loads.
    public static readonly ADManager _instance = new ADManager();

    public void showInsert() => Console.WriteLine("ad: showInsert");

    public void showInsertB() => Console.WriteLine("ad: showInsertB");
}
