using System;

namespace com.evvonia
{
    /// <summary>
    /// ShowType is the type of a show, an XMLTV programme's category
    /// </summary>
    [Serializable]
    internal class ShowType
    {
        public string name;
    }
}
