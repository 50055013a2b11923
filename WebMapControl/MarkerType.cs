namespace WebMapControl
{
    /// <summary>
    /// Kind of a map point. NORMAL is a point that is no marker (car, route); the others are the markers of a
    /// recording's chapter, protected event, surveillance event and adventure. The page colours markers by kind.
    /// </summary>
    public enum MarkerType
    {
        NORMAL,
        CHAPTER,
        EVENT,
        SURVEILLANCE,
        ADVENTURE
    }
}
