/// <summary>
/// Level data.
/// </summary>
public static class Data
{
    public class Level
    {
        public Record record;
    }

    public class Record
    {
        // star grade reached on the level, 0 to 3
        public int Grade;
    }
}
