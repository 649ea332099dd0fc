/// <summary>
/// The run's level state. Its seed is picked at random when it is made and seeds
/// UnityEngine.Random.
/// </summary>
public class LevelStateManager
{
    private static LevelStateManager instance;

    public int seed;

    public static LevelStateManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LevelStateManager();
            }
            return instance;
        }
    }

    public LevelStateManager()
    {
        seed = new System.Random().Next();
        UnityEngine.Random.InitState(seed);
    }
}
