/*
 * A serializable record with a title and integer prev, next and dir values.
 */
using System;

namespace Models
{
    [Serializable]
    public class RayModel
    {
        public string title { get; set; }
        public int prev { get; set; }
        public int next { get; set; }
        public int dir { get; set; }
    }
}
