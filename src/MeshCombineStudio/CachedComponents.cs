/*
 * Keeps direct references to a GameObject's transform, MeshRenderer, MeshFilter and mesh, so later
 * code can skip repeated GetComponent calls. CachedComponents is a MonoBehaviour that fills these
 * references in its own Awake. CachedGameObject is a serializable record built either from
 * explicit values or from a CachedComponents. CachedLodGameObject copies a CachedGameObject's
 * references and adds the lodCount and lodLevel values.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;

namespace MeshCombineStudio
{
    [Serializable]
    public class CachedGameObject
    {
        public GameObject go;
        public Transform t;
        public MeshRenderer mr;
        public MeshFilter mf;
        public Mesh mesh;

        public CachedGameObject(GameObject go, Transform t, MeshRenderer mr, MeshFilter mf, Mesh mesh)
        {
            this.go = go;
            this.t = t;
            this.mr = mr;
            this.mf = mf;
            this.mesh = mesh;
        }


        /// <summary>
        /// Reads mf.sharedMesh, so mf must already be set, for example by Awake, or this throws.
        /// </summary>
        public CachedGameObject(CachedComponents cachedComponent)
        {
            go = cachedComponent.go;
            t = cachedComponent.t;
            mr = cachedComponent.mr;
            mf = cachedComponent.mf;
            mesh = cachedComponent.mf.sharedMesh;
        }
    }


    /// <summary>
    /// Caches its own GameObject, transform, renderer and filter when it wakes.
    /// </summary>
    public class CachedComponents : MonoBehaviour
    {
        public GameObject go;
        public Transform t;
        public MeshRenderer mr;
        public MeshFilter mf;

        private void Awake()
        {
            go = gameObject;
            t = transform;
            // GetComponent gives null when the component is missing, and the field is then left
            // null.
            mr = GetComponent<MeshRenderer>();
            mf = GetComponent<MeshFilter>();
        }
    }


    [Serializable]
    public class CachedLodGameObject : CachedGameObject
    {
        public int lodCount;
        public int lodLevel;

        /// <summary>
        /// The mesh is taken from cachedGO.mesh, not read again from the filter.
        /// </summary>
        public CachedLodGameObject(CachedGameObject cachedGO, int lodCount, int lodLevel) : base(cachedGO.go, cachedGO.t, cachedGO.mr, cachedGO.mf, cachedGO.mesh)
        {
            this.lodCount = lodCount;
            this.lodLevel = lodLevel;
        }
    }
}
