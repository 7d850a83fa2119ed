/*
 * Declares an asynchronous load, returning a Task, of sprite data for a Type into a
 * SpritesResource.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace Data
{
    public interface ILoadSpritesData
    {
        Task LoadOneSpritesData(Type type, SpritesResource resource);
    }
}
