namespace Vuforia
{
    /// <summary>
    /// This represents a behaviour for the smart terrrain tracker.
    /// </summary>
    public class SmartTerrainTrackerBehaviour : SmartTerrainTrackerAbstractBehaviour
    {
    }
}
