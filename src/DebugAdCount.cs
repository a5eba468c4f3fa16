using UnityEngine;
using UnityEngine.UI;

public class DebugAdCount : MonoBehaviour {
    [SerializeField]
    Text FCountText;
    [SerializeField]
    AdvertiseManager FAdMng;

    int currentCount;

	// Use this for initialization
	void Start () {
        UpdateCounter();
	}
	
	// Update is called once per frame
	void Update () {
        // Refreshed every frame so the count shown follows the save data.
        UpdateCounter();
	}

    void UpdateCounter()
    {
        FCountText.text = "AD Count:" + FAdMng.GetNextAdCountDown().ToString();
    }
}
