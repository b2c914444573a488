// Stand-in for Sdkbox's in-app purchase component, a billing service that is not rebuilt: it charges
// nothing and answers unpaid, unless a test's own call sets paying.
using System;
using UnityEngine;

namespace Sdkbox
{
	public class IAP : MonoBehaviour
	{
		public ProductDescription[] products = new ProductDescription[0];
		internal bool paying;
		public event Action<ProductDescription> onSuccess;
		public event Action<ProductDescription, string> onFailure;

		public void purchase (string name)
		{
			var product = Array.Find (products, p => p.name == name);
			if (product.name == null)
				onFailure?.Invoke (new ProductDescription { name = name }, "unknown product");
			else if (paying)
				onSuccess?.Invoke (product);
			else
				onFailure?.Invoke (product, "not paid");
		}
	}
}
