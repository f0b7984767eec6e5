using System;

namespace com.evvonia
{
    /// <summary>
    /// Show is one stored TV programme
    /// Start and stop are in UTC
    /// </summary>
    [Serializable]
    internal class Show
    {
        public string channel;
        public DateTime start;
        public DateTime stop;
        public string title;
        public ShowType showType;
    }
}
