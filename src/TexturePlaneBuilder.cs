/*
 * Replaces this object's mesh with a one-unit square in the XZ plane, centred on the origin, with
 * UVs covering the whole texture. Awake builds it, and BuildPlaneMesh can be called again later.
 */
using UnityEngine;

public class TexturePlaneBuilder : MonoBehaviour
{
    // Use this for initialization
    void Awake()
    {
        BuildPlaneMesh();
    }

    public void BuildPlaneMesh()
    {
        // 頂点データを作る
        Vector3[] vertices = new Vector3[4];
        vertices[0] = new Vector3(-0.5f, 0, -0.5f);
        vertices[1] = new Vector3(-0.5f, 0, 0.5f);
        vertices[2] = new Vector3(0.5f, 0, 0.5f);
        vertices[3] = new Vector3(0.5f, 0, -0.5f);

        // UV座標データを作る
        Vector2[] uv = new Vector2[4];
        uv[0] = new Vector2(0, 0);
        uv[1] = new Vector2(0, 1);
        uv[2] = new Vector2(1, 1);
        uv[3] = new Vector2(1, 0);

        // 三角形のデータを作る
        int[] triangles = new int[6];
        // Both triangles share the diagonal from vertex 0 to vertex 2.
        triangles[0] = 0;
        triangles[1] = 1;
        triangles[2] = 2;
        triangles[3] = 0;
        triangles[4] = 2;
        triangles[5] = 3;

        // Meshオブジェクトを作る
        MeshFilter filter = GetComponent<MeshFilter>();
        // Reading filter.mesh gives this renderer its own mesh instance, so others sharing the
        // asset are not changed.
        Mesh mesh = filter.mesh;
        // Clearing first keeps old triangle indices from pointing past the new four-vertex array.
        mesh.Clear();
        mesh.vertices = vertices;
        mesh.uv = uv;
        mesh.triangles = triangles;
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
    }
}
