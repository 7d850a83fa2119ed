/*
 * Cloud mover contract with a single parameterless move step.
 */
namespace Core
{
    public interface IMoveClouds
    {
        void Move();
    }
}
