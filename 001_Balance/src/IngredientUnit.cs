/// <summary>
/// Units for ingredient amounts: spoon, cup, bowl or piece.
/// </summary>
public enum IngredientUnit
{
	Spoon,
	Cup,
	Bowl,
	Piece
}
