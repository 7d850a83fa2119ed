/*
 * Maps the PIASTRE statistic to its key, which is Trash.
 */
namespace Core
{
    public class ConstantStatisticsNames
    {
        public const string PIASTRE = "Trash";
    }
}
