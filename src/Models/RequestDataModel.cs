/*
 * Request data in which hop and interval start at -1 and cd starts as a new object, so cd is
 * non-null unless set to null.
 */
using System;

namespace Models
{    
    [Serializable]
    public class RequestDataModel
    {
        private CoolDownModel _cd = new CoolDownModel();
        private int _hop = -1;
        private int _interval = -1;

        public CoolDownModel cd { get => _cd; set => _cd = value; }
        public int interval { get => _interval; set => _interval = value; }
        public int hop { get => _hop; set => _hop = value; }
        public int tick { get; set; }
    }
}
