// Stands in for the 2D sprite toolkit's sprite collection, which can't be had here.
public class tk2dSpriteCollectionData
{
}
