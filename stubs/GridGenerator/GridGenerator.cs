// Stand-in for the grid generator that PathStructQueue names: only its nested GridSquare type.
public class GridGenerator
{
	public class GridSquare { }
}
