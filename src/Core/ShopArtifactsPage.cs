/*
 * A shop page of artifact views that, as an IPageView, returns a new empty card-view array on each
 * read.
 */
using UnityEngine;

namespace Core
{
	public class ShopArtifactsPage : MonoBehaviour, IPageView
	{
		[SerializeField] private ShopArtifactView[] shopArtifactViews;

		public ShopArtifactView[] ShopArtifactViews => shopArtifactViews;
		public GameObject PageGameObject => gameObject;
		public ICardView[] CardViews => new ICardView[0];
	}
}
