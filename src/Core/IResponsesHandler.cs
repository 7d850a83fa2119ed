/*
 * Handles the responses carried in a request model.
 */
using Models;
using UnityEngine;

namespace Core
{
    public interface IResponsesHandler
    {
        public void SolveResponses(RequestModel requestModel);
    }
}
