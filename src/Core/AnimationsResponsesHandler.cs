/*
 * Turns a server request's list of responses into animation calls on the player and enemy objects.
 * The constructor pulls the Animator and ClickableEntity renderer from the player ship and enemy
 * assets. It then wraps each Animator in several role-specific animator objects that share it.
 * SolveResponses walks the responses in order and calls the matching player and enemy animations
 * for each response type. The last seen zone is kept between calls to choose which repair effect
 * to play.
 */
using Core;
using Data;
using Models;
using UnityEngine;
namespace Core {
    public class AnimationsResponsesHandler : IResponsesHandler {
        private readonly CoroutineManager _coroutineManager;
        private IAttacableEntityAnimator _playerAttackAnimator;
        private IAttacableEntityAnimator _enemyAttackAnimator;
        private IMovingEntityAnimator _playerMovingAnimator;
        private IApperingEntityAnimator _enemyAppearAnimator;
        private StateAnimator _playerStateAnimator;
        private PlayerEffectsAnimator _playerEffectsAnimator;
        private AppearingEntityAnimator _playerAppearAnimator;
        /// <summary>
        /// Burn effects act on a SpriteRenderer passed per call rather than on an Animator, so one
        /// instance serves both the player and the enemy.
        /// </summary>
        private EntityAnimator _entityAnimator = new EntityAnimator();
        private IStartTimer _startTimer;
        /// <summary>
        /// Carries over between requests. A response without a zone leaves the previous value in
        /// force, and before any zone arrives it is null.
        /// </summary>
        private string _zone;
        private SpriteRenderer _playerRenderer;
        private SpriteRenderer _enemyRenderer;
        public AnimationsResponsesHandler(IResourcesStorageProvider storageProvider, CoroutineManager coroutineManager) {
            IAssetProvider assetProvider = new AssetProvider();

            // The same player Animator is shared by the attack, moving, state, effects and appear
            // wrappers built below, so their triggers all drive one controller.
            Animator playerAnimator = assetProvider.GetAssetPrefab(ObjectVariants.PLAYER_SHIP, storageProvider).GetComponent<Animator>();
            Animator enemyAnimator = assetProvider.GetAssetPrefab(ObjectVariants.ENEMY, storageProvider).GetComponent<Animator>();

            // The renderers are taken from ClickableEntity, not from the Animator objects, and are
            // used only for the fire animations.
            _playerRenderer = assetProvider.GetAssetPrefab(ObjectVariants.PLAYER_SHIP, storageProvider).GetComponent<ClickableEntity>().EntityRenderer;
            _enemyRenderer = assetProvider.GetAssetPrefab(ObjectVariants.ENEMY, storageProvider).GetComponent<ClickableEntity>().EntityRenderer;

            _playerAttackAnimator = new AttackableEntityAnimator(playerAnimator);
            _enemyAttackAnimator = new AttackableEntityAnimator(enemyAnimator);
            _playerMovingAnimator = new MovingEntityAnimator(playerAnimator);
            _enemyAppearAnimator = new AppearingEntityAnimator(enemyAnimator);
            _playerStateAnimator = new StateAnimator(playerAnimator);
            _playerEffectsAnimator = new PlayerEffectsAnimator(playerAnimator);
            _playerAppearAnimator = new AppearingEntityAnimator(playerAnimator);
            // Used to delay the damage reaction after a METEOR_RAIN trigger.
            _startTimer = new Timer(coroutineManager);
        }

        /// <summary>
        /// A null request is ignored. The frame-time gate lets the whole batch through only when
        /// (int)(1 / unscaledDeltaTime) exceeds 1. A frame of 0.4 s gives 2.5, truncated to 2, and
        /// passes. A frame of 0.6 s gives 1.66, truncated to 1, and every response in the batch is
        /// skipped without animation.
        /// </summary>
        public void SolveResponses(RequestModel requestModel) {
            if (requestModel != null) if ((int)(1 / Time.unscaledDeltaTime) > 1) {
                    for (int i = 0; i < requestModel.responses.Length; i++) {
                        ResponseModel responseModel = requestModel.responses[i];
                        // The zone is updated before the type checks, so a REPAIR response that
                        // carries its own zone is judged by that zone.
                        if (responseModel.zone != null) {
                            _zone = responseModel.zone;
                        }
                        // A REPAIR outside the dock, including while _zone is still null, plays
                        // the game heal. Inside the dock it plays the dock heal.
                        if (_zone != "dock" && responseModel.type == "REPAIR") _playerEffectsAnimator.PlayGameHeal();

                        else if (_zone == "dock" && responseModel.type == "REPAIR") _playerEffectsAnimator.PlayDockHeal();

                        // These three encounter types all show the same opening: the player goes
                        // idle and the enemy appears.
                        if (responseModel.type == "ENCOUNTER" || responseModel.type == "PVP_ASSAULT" || responseModel.type == "PVP_INCOMING") {
                            _playerMovingAnimator.PlayIdle(true);
                            _enemyAppearAnimator.PlayAppearTrigger();
                        }

                        if (responseModel.type == "ATTACK") {
                            _playerAttackAnimator.PlayAttack();
                            _enemyAttackAnimator.PlayTakeDamage();
                        }

                        if (responseModel.type == "EVADE") {
                            _playerAttackAnimator.PlayDodge();
                            _enemyAttackAnimator.PlayAttack();
                        }

                        if (responseModel.type == "DAMAGE") {
                            _playerAttackAnimator.PlayTakeDamage();
                            _enemyAttackAnimator.PlayAttack();
                        }

                        if (responseModel.type == "MISS") {
                            _playerAttackAnimator.PlayAttack();
                            _enemyAttackAnimator.PlayDodge();
                        }

                        if (responseModel.type == "FLEE") {
                            _playerAttackAnimator.PlayFlee();
                            _enemyAppearAnimator.PlayDepartTrigger();
                        }

                        if (responseModel.type == "ROUT") {
                            _playerMovingAnimator.PlayIdle(true);
                            _enemyAttackAnimator.PlayFlee();
                        }

                        if (responseModel.type == "WIN") {
                            _playerAttackAnimator.PlayWin();
                            _enemyAttackAnimator.PlayDead();
                        }

                        if (responseModel.type == "LOSE") {
                            _playerAttackAnimator.PlayDead();
                            _enemyAttackAnimator.PlayWin();
                        }

                        if (responseModel.type == "VOLLEY_SHOT") {
                            _playerAttackAnimator.PlayVolleyShot();
                            _enemyAttackAnimator.PlayTakeDamage();
                        }
                        // The meteor trigger plays at once, and the player's damage reaction
                        // follows 1 second later through the timer, after the loop has moved on.
                        if (responseModel.type == "METEOR_RAIN") {
                            _playerStateAnimator.PlayMetiorTrigger();
                            _startTimer.StartTimerWithAction(1f, () => {
                                _playerAttackAnimator.PlayTakeDamage();
                            });

                        }

                        // The mode string from the response is passed through unchanged to choose
                        // the effect.
                        if (responseModel.type == "MODE") {
                            _playerEffectsAnimator.PlayChangeMode(responseModel.mode);
                        }

                        if (responseModel.type == "DEPART") {
                            _playerAppearAnimator.PlayDepartTrigger();
                        }

                        // FIRE_ATTACK burns the enemy's renderer, while FIRE_DAMAGE below burns
                        // the player's.
                        if (responseModel.type == "FIRE_ATTACK") {
                            _entityAnimator.PlayBurnAnimation(_enemyRenderer);
                        }

                        if (responseModel.type == "FIRE_DAMAGE") {
                            _entityAnimator.PlayBurnAnimation(_playerRenderer);
                        }
                    }
                }
        }
    }
}
