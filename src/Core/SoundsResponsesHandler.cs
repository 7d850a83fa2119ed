/*
 * Plays combat and repair sounds for each batch of responses, one or two per matching response
 * type, through SoundProvider's player. The last zone seen is kept across batches in _zone.
 */
using Models;
using UnityEngine;

namespace Core
{
    public class SoundsResponsesHandler : IResponsesHandler
    {
        private string _zone;

        public SoundsResponsesHandler(IResourcesStorageProvider storageProvider)
        {
        }

        public void SolveResponses(RequestModel requestModel)
        {
            // Skips the whole batch when the frame rate computed from unscaled delta time
            // truncates to 1 or less. A 0.4 s frame gives 2.5, cast to 2, and plays; a 0.6 s frame
            // gives about 1.67, cast to 1, and stays silent.
            if (requestModel != null && (int)(1f / Time.unscaledDeltaTime) > 1)
            {
                for (int i = 0; i < requestModel.responses.Length; i++)
                {
                    var response = requestModel.responses[i];

                    if (response.zone != null)
                    {
                        // Updated before the type checks, so a response carrying both a zone and
                        // REPAIR is judged with its own zone.
                        _zone = response.zone;
                    }

                    // REPAIR plays the heal sound both outside and inside the dock.
                    if (_zone != "dock" && response.type == "REPAIR")
                    {
                        SoundProvider.SoundPlayer.PlaySound(SoundEnums.PLAYER_HEAL);
                    }

                    else if (_zone == "dock" && response.type == "REPAIR")
                    {
                        SoundProvider.SoundPlayer.PlaySound(SoundEnums.PLAYER_HEAL);
                    }

                    // A hit plays the player's shot and then the enemy damage sound; MISS below
                    // pairs the shot with the enemy evade sound instead.
                    if (response.type == "ATTACK")
                    {
                        SoundProvider.SoundPlayer.PlaySound(SoundEnums.PLAYER_SHOT);
                        SoundProvider.SoundPlayer.PlaySound(SoundEnums.ENEMY_DAMAGED);
                    }

                    if (response.type == "EVADE")
                    {
                        SoundProvider.SoundPlayer.PlaySound(SoundEnums.PLAYER_EVADE);
                    }

                    if (response.type == "DAMAGE")
                    {
                        SoundProvider.SoundPlayer.PlaySound(SoundEnums.PLAYER_DAMAGED);
                    }

                    if (response.type == "MISS")
                    {
                        SoundProvider.SoundPlayer.PlaySound(SoundEnums.PLAYER_SHOT);
                        SoundProvider.SoundPlayer.PlaySound(SoundEnums.ENEMY_EVADE);
                    }

                    if (response.type == "LOSE")
                    {
                        // LOSE and METEOR_RAIN reuse the player-damaged sound.
                        SoundProvider.SoundPlayer.PlaySound(SoundEnums.PLAYER_DAMAGED);
                    }

                    if (response.type == "VOLLEY_SHOT")
                    {
                        SoundProvider.SoundPlayer.PlaySound(SoundEnums.VOLLEY_SHOT);
                    }

                    if (response.type == "METEOR_RAIN")
                    {
                        SoundProvider.SoundPlayer.PlaySound(SoundEnums.PLAYER_DAMAGED);
                    }
                }
            }
        }
    }
}
