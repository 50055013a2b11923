/*
 * Holds one shared default zoom level, stored as text.
 */
namespace WebMapControl
{
    public class MapConst
    {
        public MapConst()
        {
        }

        public readonly static string DEFAULT_ZOOM = "15";
    }
}
