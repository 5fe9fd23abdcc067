/*
 * Serializable ingredient with name, unit and amount (default 1), plus a component holding one
 * result ingredient and its ingredient list.
 */
using System;

using UnityEngine;

[Serializable]
public class Ingredient
{
    public string name;
    public IngredientUnit unit;
    public int amount = 1;
}

public class Recipe : MonoBehaviour
{
    public Ingredient potionResult;
    public Ingredient[] potionIngredients;
}
