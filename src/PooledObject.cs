/*
 * Keeps per-instance pool data: the source prefab, state flags, and cached GameObject, Transform
 * and child MeshRenderers.
 */
using UnityEngine;

public class PooledObject : MonoBehaviour {
    public GameObject   prefab;
       public bool         Active;
    public bool         DisableRenderers;
    public MeshRenderer[] Renderers;
    public GameObject   gameObjCached;
    public Transform    transformCached;
	// Use this for initialization
    void Awake(){
       // The GameObject and Transform are cached only when no Transform was assigned already.
       if (this.transformCached == null) {
	         this.gameObjCached = this.gameObject;
	         this.transformCached = this.gameObjCached.transform;
       }
       Renderers = gameObjCached.GetComponentsInChildren<MeshRenderer>();
    }
}
