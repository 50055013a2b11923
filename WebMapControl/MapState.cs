namespace WebMapControl
{
    /// <summary>
    /// State of the map page. None (the default) until the page reports it is ready, or after it reported
    /// failure; Reading while Reload reads the view before loading the page again; Run once the page is ready.
    /// </summary>
    public enum MapState
    {
        None = 0,
        Reading,
        Run
    }
}
