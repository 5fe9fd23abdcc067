/*
 * An Item subtype that adds no data and overrides nothing.
 */
using UnityEngine;
using NetworkProtocol;

namespace Balance
{
    public class ForSaleItem : Item
    {
       
    }
}
