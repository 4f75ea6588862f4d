/*
 * Creates a copy of UI and parents it under pivotUI, keeping its local layout values.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpawnUIPrefab : MonoBehaviour {
    public GameObject UI;
    public RectTransform pivotUI;

    public void SpanwUI()
    {
        GameObject UItoInstantiate = Instantiate<GameObject>(UI.gameObject);
        UItoInstantiate.transform.SetParent(pivotUI, false);
    }
}
