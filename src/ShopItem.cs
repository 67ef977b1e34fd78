/*
 * Holds one shop entry; [Serializable] lets Unity serialize its public fields inside other
 * objects.
 */
using System;
using UnityEngine;

[Serializable]
public class ShopItem
{
    public int id;
    public ShopCategory category;
    public string visibleName;
    public int cost;
    public int quantity;
    public string description;
}
