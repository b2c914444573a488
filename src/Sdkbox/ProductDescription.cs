/*
 * Serializable record describing a purchasable product: its name, id and whether it is consumable.
 */
using System;

namespace Sdkbox
{
	[Serializable]
    public struct ProductDescription
    {
        public string name;
        public string id;
        public bool consumable;
    }
}
