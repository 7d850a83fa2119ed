/*
 * Plain data holder for one artifact entry; shop responses deliver arrays of it, and
 * ArtifactVariantsModel groups such entries into free and block lists.
 */
using Core;
using UnityEngine;

public class ArtifactModel
{
    public int type { get; set; }
    public int id { get; set; }
    public int pos { get; set; }
    public int active { get; set; }
    public string img { get; set; }
    public string title { get; set; }
    public string descr { get; set; }
    public int turns { get; set; }
    public string zones { get; set; }
    public int cost { get; set; }
    public int count { get; set; }
    public int max_count { get; set; }

    public bool Blocked { get; set; }
}
