/*
 * Holds one compile-time string constant for the artifact use command.
 */
namespace Models
{
    public class ConstantArtifactCommand
    {
        public const string USE = "USE_AF";
    }
}
