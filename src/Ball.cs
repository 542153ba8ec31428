/*
 * A data asset that bundles the mesh, material, collision mesh, radius, physic material and mass
 * of a ball, exposing each serialized value through a read-only property.
 */
using UnityEngine;

public class Ball : ScriptableObject {
	[SerializeField] private Mesh mesh;
	[SerializeField] private Material material;
	[SerializeField] private Mesh collisionMesh;
	[SerializeField] private float radius;
	[SerializeField] private PhysicMaterial physicMaterial;
	[SerializeField] private float mass;

	public Mesh Mesh { get { return this.mesh; } }
	public Material Material { get { return this.material; } }
	public Mesh CollisionMesh { get { return this.collisionMesh; } }
	public float Radius { get { return this.radius; } }
	public PhysicMaterial PhysicMaterial { get { return this.physicMaterial; } }
	public float Mass { get { return this.mass; } }
}
