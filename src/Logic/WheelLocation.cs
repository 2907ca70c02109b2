namespace TCSConfigurator.Logic
{
    /// <summary>
    /// The wheel that a WheelConfig control edits.
    /// </summary>
    public enum WheelLocation
    {
        FL,
        FR,
        RL,
        RR
    }
}
