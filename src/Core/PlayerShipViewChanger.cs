/*
 * Applies a ship skin, chosen by id, to the player ship object and to UI images. The constructor
 * fetches the PLAYER_SHIP asset once and keeps its renderer, animator and clickable component.
 * ChangeView then swaps the sprite and the animator controller and asks the clickable component to
 * update its bounds after the sprite is replaced.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class PlayerShipViewChanger
    {
        private ClickableEntity _clickablePlayer;
        private SpriteRenderer _playerSpriteRenderer;
        private Animator _playerAnimator;
        private readonly IResourcesStorageProvider _resourcesStorageProvider;

        public PlayerShipViewChanger(IResourcesStorageProvider resourcesStorageProvider)
        {
            GameObject playerObject = resourcesStorageProvider.GetResourcesStorage.AssetsResourceses
                    [typeof(Data.ObjectVariants)].Assets[Data.ObjectVariants.PLAYER_SHIP];
            _playerSpriteRenderer = playerObject.GetComponent<RendererView>().Renderer;
            _playerAnimator = playerObject.GetComponent<Animator>();
            _clickablePlayer = playerObject.GetComponent<ClickableEntity>();

            _resourcesStorageProvider = resourcesStorageProvider;
        }

        public void ChangeView(int skinId)
        {
            _playerSpriteRenderer.sprite = TryGetSprite(skinId);
            // The skin id is cast to PlayerAnimatorControllerVariants to pick the controller, so
            // skin ids must line up with that enum's values.
            _playerAnimator.runtimeAnimatorController = 
                _resourcesStorageProvider.GetResourcesStorage.OverridedControllers[
                    (Data.PlayerAnimatorControllerVariants)skinId];
            _clickablePlayer.ChangeEntityBounds();
        }

        public void ChangeUIShipView(int skinId, Image image)
        {
            image.sprite = TryGetSprite(skinId);
        }
        /// <summary>
        /// Shows a 1-based position: skinId 0 of 5 gives "1/5".
        /// </summary>
        public void ChangeChosedSkinNumber(int skinId, int skinsAmount, TMPro.TMP_Text text)
        {
            text.text = string.Format("{0}/{1}", skinId + 1, skinsAmount);
        }

        /// <summary>
        /// An id with no sprite leaves the result null, because TryGetValue sets the out value to
        /// its default when the key is missing.
        /// </summary>
        private Sprite TryGetSprite(int skinId)
        {
            Sprite sprite = null;

            _resourcesStorageProvider.GetResourcesStorage.SpritesResource.PlayerSprites.TryGetValue(skinId, out sprite);

            return sprite;
        }
    }
}
