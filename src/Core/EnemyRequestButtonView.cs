/*
 * A request button whose behavior object is chosen by its serialized enemy variant.
 */
using Models;
using UnityEngine;

namespace Core
{
    public class EnemyRequestButtonView : ARequestButtonView
    {
        [SerializeField] private EnemyRequestButtonVariants request;

        public override void SetButton(IProvideRequestButtonRealisation provideRequestButtonRealisation)
        {
            // The realisation is fetched and linked back to this view before the base SetButton
            // runs, so _aRequestButton is already set by then.
            _aRequestButton = provideRequestButtonRealisation.GetEnemyRequesButtonVariant(request);
            _aRequestButton.AButtonView = this;
            base.SetButton(provideRequestButtonRealisation);
        }
    }
}
