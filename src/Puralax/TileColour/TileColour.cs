namespace Puralax.TileColour
{
    /// <summary>
    /// A tile's colour. Blank is an empty cell. The order is relied on: TargetColourSetUp.TargetSet
    /// and TileSprite.TileSpriteList are indexed by the value.
    /// </summary>
    public enum TileColour
    {
        Red,
        Green,
        Blue,
        Yellow,
        Blank
    }
}
