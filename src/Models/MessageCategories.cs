/*
 * Enumerates message categories without explicit values, so pvp through master take 0 to 4.
 */
namespace Models
{
    public enum MessageCategories
    {
        pvp,
        pve,
        dead,
        fin,
        master,
    }
}
