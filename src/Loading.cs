/*
 * On its first frame, shows a native banner ad and asks for scene leveltoload, which starts as 1.
 */
using UnityEngine;
using admob;

public class Loading : MonoBehaviour {
    public static int leveltoload = 1;

    void Start()
    {
        Admob.Instance().showNativeBannerRelative(new AdSize(280, 260), AdPosition.MIDDLE_LEFT, 0, "ca-app-pub-0000000000000000/0000000000", "Loading_large");
        Application.LoadLevel(leveltoload);
    }
}
