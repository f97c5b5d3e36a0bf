/// <summary>
/// A mutable pair of grid coordinates, zero by default.
/// </summary>
public class GridPos {
	
	public int x;
	public int y;
	
	public GridPos()
	{
	}
	
	public GridPos(int x, int y)
	{
		this.x = x;
		this.y = y;
	}
}
