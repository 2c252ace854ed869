/// <summary>
/// Grid position of a tile: i counts columns along the strip, j rows up from the ground.
/// </summary>
public class TileIndex
{
	public int i;
	public int j;
}
