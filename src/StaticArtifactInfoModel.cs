/*
 * Static description of an artifact type, with its sprite, zones and text. Title and Description
 * start as placeholder strings and UseZones as an empty array, so an unfilled entry gives
 * placeholder text and zero zones rather than null.
 */
using System;
using Core.Controllers;
using UnityEngine;

public class StaticArtifactInfoModel
{
    public int Type { get; set; }

    public int MaxCount { get; set; }
    private int id;
    public int Id { get =>id; set => id = value; }
    private Sprite sprite;
    public Sprite Sprite { get => sprite; set => sprite = value; }
    private string title = "null";

    public string Title
    {
        get => title;
        set => title = value;
    }

    private string description = "load data failed";

    public string Description
    {
        get => description;
        set => description = value;
    }

    private string[] useZones = new string[0];

    public string[] UseZones
    {
        get => useZones;
        set => useZones = value;
    }
}
