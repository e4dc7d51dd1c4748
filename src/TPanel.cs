/*
 * Base panel whose Render coroutine ends at once unless a subclass overrides it.
 */
using UnityEngine;
using System.Collections;

public class TPanel : MonoBehaviour {

    public virtual IEnumerator Render() {
        yield break;
    }
}
