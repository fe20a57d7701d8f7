/// <summary>
/// Counts hits down from ten hp, and each hit cuts GetHpRatio by 0.1.
/// </summary>
public class LevelManager : MonoSingleton<LevelManager> {
    public const int maxHp = 10;
    private int hp = maxHp;

    public void GetHit() {
        hp--;
    }

    public float GetHpRatio() {
        return (float)hp / maxHp;
    }
}
