/*
 * Builds a dictionary of states keyed by Type, holding one AState for each distinct key.
 */
using System;
using System.Collections.Generic;

namespace Core
{
    public interface IStateInitializer
    {
        public Dictionary<Type, AState> Initialize();   
    }
}
