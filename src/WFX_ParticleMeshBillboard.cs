using UnityEngine;

// Makes a mesh always face the given camera - used to make the particles always face the camera so they dont show up in the sides
[RequireComponent(typeof(ParticleSystemRenderer))]
public class WFX_ParticleMeshBillboard : MonoBehaviour {
  private Mesh mesh;
  private Vector3[] vertices;
  private Vector3[] rvertices;
  void Awake() {
    // Instantiate copies the mesh so vertex edits never touch the shared mesh asset or other
    // renderers using it.
    mesh = Instantiate(GetComponent<ParticleSystemRenderer>().mesh);
    GetComponent<ParticleSystemRenderer>().mesh = mesh;
    // Original vertices are cached once, because every rotation starts from them rather than from
    // the last rotated result.
    vertices = new Vector3[mesh.vertices.Length];
    for (int i = 0; i < vertices.Length; i++) {
      vertices[i] = mesh.vertices[i];
    }
    rvertices = new Vector3[vertices.Length];
  }

  void OnWillRenderObject() {
    if ( mesh == null || Camera.current == null )
      return;
    // Turn to the camera's orientation, then undo this object's own rotation, which the renderer
    // applies again.
    Quaternion rotation = Quaternion.LookRotation(Camera.current.transform.forward, Camera.current.transform.up);
    Quaternion invRotation = Quaternion.Inverse(transform.rotation);
    for (int i = 0; i < rvertices.Length; i++) {
      rvertices[i] = rotation * vertices[i];
      rvertices[i] = invRotation * rvertices[i];
    }
    mesh.vertices = rvertices;
  }

  // The copy made in Awake belongs to this object alone, so it goes with it.
  void OnDestroy() {
    Destroy(mesh);
  }
}
