/// <summary>
/// Holds shared compile-time constants; callers inline them, so changes need recompiling those
/// callers.
/// </summary>
public static class GlobalVariables {
    public const float UFORadius = 1;
    public const float SwingAngle = 90;
}
