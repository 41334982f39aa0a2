using UnityEngine;

/// <summary>
/// Holds the products that can be given or bought, indexed by product id.
/// </summary>
public class ProductsPurchaseHandler : MonoBehaviour {

	public ProductInfo[] Products;
}
