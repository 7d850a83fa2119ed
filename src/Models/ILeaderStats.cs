/*
 * Declares settable pos, username, shipname and float points properties for one leader stats
 * entry.
 */
using UnityEngine;

namespace Models {
    public interface ILeaderStats {
        int pos { get; set; }
        string username { get; set; }
        string shipname { get; set; }
        float points { get; set; }
    }
}
