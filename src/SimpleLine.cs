/*
 * Draws one line segment as a two-vertex mesh with Lines topology, whose ends are moved on each
 * call to UpdateLine.
 */
using UnityEngine;

public class SimpleLine : MonoBehaviour {

	private MeshFilter filter;
	[SerializeField]
	private Color color = Color.white;

	private void Awake() {
		this.filter = this.gameObject.GetComponent<MeshFilter> ();
		this.SetupLine ();
	}

	private void SetupLine() {
		Mesh mesh = new Mesh ();
		mesh.vertices = new Vector3[] {
			Vector3.zero, Vector3.zero
		};
		mesh.colors = new Color[] {
			this.color, this.color
		};
		mesh.SetIndices (new int[] { 0, 1 }, MeshTopology.Lines, 0);

		this.filter.mesh = mesh;
	}

	public void UpdateLine(Vector3 from, Vector3 to) {
		Mesh mesh = this.filter.mesh;
		Vector3[] vertexes = mesh.vertices;

		vertexes [0] = from;
		vertexes [1] = to;

		mesh.vertices = vertexes;
		// Bounds are recomputed because the moved vertices could otherwise leave the line culled
		// while it is still on screen.
		mesh.RecalculateBounds ();
	}
}
