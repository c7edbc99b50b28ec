using System;
using System.Collections.Generic;
using UnityEngine.Purchasing;

namespace HyperStore
{
    /// <summary>
    /// Product keys, without the store prefix, and their product types.
    /// </summary>
    [Serializable]
    public class StringProductType : Dictionary<string, ProductType>
    {
    }
}
