/*
 * Each frame, picks a detail level from the distance to the main camera and shows only the child
 * at that index, hiding the others; Awake can build the distance thresholds from the child count.
 */
using UnityEngine;

namespace CoinPack1{
public class CoinLOD : MonoBehaviour {
    public float[] lodLevels;
    private int index = -1;
    public bool neverCull = false;
    public bool followQualitySettingRules = true;
    public bool autoGenerateLod = true;

    private void Awake() {
        if (autoGenerateLod) {
            lodLevels = new float[transform.childCount];
            for (int i = 0; i < lodLevels.Length; i++) {
                // Thresholds rise on a 2.5 power curve up to 128; with four children they are
                // about 4, 22.6, 62.4 and 128.
                lodLevels[i] = Mathf.Pow( (i+1f)/lodLevels.Length, 2.5f) * 128;
            }
        }
    }

    private int getLevel() {
        var distance = Vector3.Distance(transform.position, Camera.main.transform.position);
        if (followQualitySettingRules) distance /= QualitySettings.lodBias;
        for (int i = 0; i < lodLevels.Length; i++) {
            if (distance < lodLevels[i]) {
                return i;
            }
        }
        // Past the last threshold, Length matches no child, so every child is hidden unless
        // neverCull keeps the last one.
        return neverCull ? lodLevels.Length - 1 : lodLevels.Length;
    }

    private void Update() {
        var newIndex = getLevel();
        if (followQualitySettingRules) newIndex = Mathf.Max(newIndex, QualitySettings.maximumLODLevel);

        if (newIndex == index) {
            return;
        }
        else {
            index = newIndex;
        }

        int i = 0;
        foreach (Transform child in transform) {
            var state = i == index;
            ++i;
            if (state != child.gameObject.activeSelf)
                child.gameObject.SetActive(state);
        }
    }
}
}
