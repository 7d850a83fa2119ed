/*
 * Enumerates background variants by explicit integer value, grouped by name prefix with colour
 * suffixes.
 */
namespace Data
{
    public enum BackgroundVariants
    {
        AUQA_VIOLET = 0,
        AUQA_PINK = 1,
        AUQA_BLUE = 2,
        AUQA_DARK_BLUE = 3,
        
        MIST_ORANGE = 4,
        MIST_GREEN = 5,
        MIST_VIOLET = 6,
        MIST_PINK = 7,
        MIST_BLUE = 8,
        MIST_DARK_BLUE = 9,
        
        TITAN_ORANGE = 10,
        TITAN_GREEN = 11,
        TITAN_VIOLET = 12,
        TITAN_PINK = 13,
        TITAN_BLUE = 14,
        TITAN_DARK_BLUE = 15,
        
        CLOCK_ORANGE = 16,
        CLOCK_GREEN = 17,
        CLOCK_VIOLET = 18,
        CLOCK_PINK = 19,
        CLOCK_BLUE = 20,
        CLOCK_DARK_BLUE = 21,
        
        /// <summary>
        /// These two AUQA members take values 22 and 23, after the CLOCK group, so numeric order
        /// does not follow the name groups.
        /// </summary>
        AUQA_GREEN = 22,
        AUQA_ORANGE = 23,
        
        DEFAULT = 24
    }
}
