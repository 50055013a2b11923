using System;

namespace WebMapControl
{
    /// <summary>
    /// Identifies a clicked marker. Only one group of indices applies to a given marker; the group
    /// that does not apply is set to -1.
    /// </summary>
    public class MapEventArgs : EventArgs
    {
        public string Id { get; protected set; }
        public MarkerType Marker { get; protected set; }
        public int TripIndex { get; protected set; }
        public int ChapterIndex { get; protected set; }
        public int EventIndex { get; protected set; }

        /// <summary>
        /// Use for markers with an event index. TripIndex and ChapterIndex become -1.
        /// </summary>
        public MapEventArgs(string id, MarkerType marker, int eventIndex)
            : this(id, marker, -1, -1, eventIndex)
        {
        }

        /// <summary>
        /// Use for markers with a trip and chapter. EventIndex becomes -1.
        /// </summary>
        public MapEventArgs(string id, MarkerType marker, int trip, int chapter)
            : this(id, marker, trip, chapter, -1)
        {
        }

        private MapEventArgs(string id, MarkerType marker, int trip, int chapter, int eventIndex)
        {
            this.Id = id;
            this.Marker = marker;
            this.TripIndex = trip;
            this.ChapterIndex = chapter;
            this.EventIndex = eventIndex;
        }
    }
}
