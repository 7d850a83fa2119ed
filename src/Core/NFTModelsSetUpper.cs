/*
 * Deserializes a JSON string into the card collection model, replacing any previous one, and
 * exposes it read-only.
 */
using Models;
using Newtonsoft.Json;

namespace Core
{
    public class NFTModelsSetUpper
    {
        private NFTCardsModel _nFTCardsModel;

        public NFTCardsModel NFTCardsModel => _nFTCardsModel;

        public void SetNFTModels(string nftModels) =>
            _nFTCardsModel = JsonConvert.DeserializeObject<NFTCardsModel>(nftModels);
    }
}
