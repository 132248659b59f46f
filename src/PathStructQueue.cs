/*
 * Groups a transform with two grid squares, named i and f.
 */
using UnityEngine;

struct PathStructQueue
{
	public Transform trans;
	public GridGenerator.GridSquare i;
	public GridGenerator.GridSquare f;
}
