/*
 * Binds behaviour providers to the prefab button assets held in the resources storage. Each
 * request button in the general, player and enemy request groups gets the request provider, and
 * each command button gets the command provider. The storage is looked up on every call, so the
 * binding applies to whatever assets it holds at that moment.
 */
using Data;

namespace Core
{
    public class ButtonsSetUpper : ISetUpButtons
    {
        private IResourcesStorageProvider _resourcesStorageProvider;
        private readonly IProvideGameData _provideGameData;

        public ButtonsSetUpper(IResourcesStorageProvider resourcesStorageProvider, IProvideGameData provideGameData)
        {
            _resourcesStorageProvider = resourcesStorageProvider;
            _provideGameData = provideGameData;
        }

        public void SetUpRequestButtons(IProvideRequestButtonRealisation provideRequestButtonRealisation)
        {
            foreach (var item in new AAssetsResources[] { _resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[typeof(RequestButtonVariants)], _resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[typeof(PlayerRequestButtonVariants)], _resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[typeof(EnemyRequestButtonVariants)] })
            {
                foreach (var requestButton in item.Assets.Values)
                {
                    // Buttons carrying a repair view are skipped here because the repair binding
                    // also needs the game data provider; it is done separately after the loop.
                    if(requestButton.GetComponent<RepairRequestButtonView>()== null)
                    requestButton.GetComponent<ARequestButtonView>().SetButton(provideRequestButtonRealisation);
                }
            }
            // Only the REPAIR asset of the player group receives the two-argument binding with
            // game data.
            _resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[typeof(PlayerRequestButtonVariants)].Assets[PlayerRequestButtonVariants.REPAIR].GetComponent<RepairRequestButtonView>().SetButton(provideRequestButtonRealisation,_provideGameData);
        }

        public void SetUpCommandButtons(IProvideCommandButtonRealisation provideCommandButtonRealisation)
        {
           
            // Every asset in the command group must carry a CommandButton component.
            foreach (var commandButton in _resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[typeof(CommandButtonVariants)].Assets.Values)
            {
                commandButton.GetComponent<CommandButton>().SetButton(provideCommandButtonRealisation);
            }
        }

    }
}
