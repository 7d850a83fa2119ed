/*
 * Logs the hop counts every frame, measured from a given hop to the previous and next ports set in
 * the inspector. Special cases apply when next or prev is 0 and the hop is above or below 2000.
 */
using System;
using TMPro;
using UnityEngine;

public class TestScript : MonoBehaviour
{
    private const string HOP = "You \n";
    private const string NEXT_PORT = "Next port \nin ";
    private const string PREV_PORT = "Prev. port \nin ";
    [SerializeField] private int next;
    [SerializeField] private int prev;
    [SerializeField] private  int hop;

    private void Update()
    {
        Debug.Log(HOP + hop+ "  hop");
        Debug.Log(PREV_PORT + GetPreviousPortHop(hop) + " hops");
        Debug.Log(NEXT_PORT + GetNextPortHop(hop) + " hops");
    }

    private int GetPreviousPortHop(int currentHop)
    {
        // Measures from next when the hop is already past a nonzero next, and from prev otherwise;
        // hop 150 with next 100 and prev 50 gives 50.
        int hopsDifference = currentHop - (currentHop > next && next != 0 ? next : prev);

        if (next == 0 && currentHop < 2000)
        {
            hopsDifference = currentHop;
        }

        hopsDifference = prev == 0 && currentHop >2000? 0 : hopsDifference;

        return Math.Abs(hopsDifference);
    }

    private int GetNextPortHop(int currentHop)
    {
        // The result is negative once the hop is past next: hop 150 with next 100 and prev 50
        // gives 50 - 150 = -100, and no Math.Abs is applied.
        int hopsDifference = (currentHop < next ? next : prev) - currentHop;

        hopsDifference = next == 0 && currentHop >2000 ? 0 : hopsDifference;

        return hopsDifference;
    }
}
