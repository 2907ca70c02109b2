/*
 * Holds one signed-byte map entry as a reference object that callers change in place.
 */
namespace TCSConfigurator.Logic.Maps
{
    public class MapValue
    {
        public sbyte Value;
    }
}
