namespace WebMapControl
{
    /// <summary>
    /// Icon of the car on the map. NONE draws no car; MAP_MY is the car without a known heading; MAP_N to MAP_NW
    /// are the car heading north, north-east and so on clockwise in steps of 45 degrees.
    /// </summary>
    public enum IconId
    {
        NONE = 0,
        MAP_MY,
        MAP_N,
        MAP_NE,
        MAP_E,
        MAP_SE,
        MAP_S,
        MAP_SW,
        MAP_W,
        MAP_NW
    }
}
