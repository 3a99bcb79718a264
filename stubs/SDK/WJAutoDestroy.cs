// Stand-in for the maker's SDK auto-destroy component: removes its object Delay seconds after Start.
using UnityEngine;

public class WJAutoDestroy : MonoBehaviour {
    public float Delay;

    void Start() {
        Destroy(gameObject, Delay);
    }
}
