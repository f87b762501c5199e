/*
 * Loading screen that starts an asynchronous load of the scene named in the "NextScene" pref. On
 * start, the bar's centre and size are converted through Utilss. OnGUI draws the empty bar centred
 * on x and y, then overlays the full bar clipped to the load progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour
{
    int blockNum;
    private float val = 0.1f;
    public Texture2D emptyProgressBar;
    public Texture2D fullProgressBar;
    public float x;
    public float y;
    public float width;
    public float height;
    private AsyncOperation async;
    void Start()
    {
        x=Utilss.getX(x);
        y=Utilss.getY(y);
        width=Utilss.getX(width);
        height=Utilss.getY(height);

        SyncLoadLevel(PlayerPrefs.GetString("NextScene"));
    }
    void OnGUI()
    {
        if (async != null)
        {


            GUI.DrawTexture(new Rect(x - width / 2, y - height / 2, width, height), emptyProgressBar);
            // The group clips the full texture, so a width of 400 at progress 0.5 shows only its
            // left 200 pixels.
            GUI.BeginGroup(new Rect(x - width / 2, y - height / 2, width * async.progress, height));
            GUI.DrawTexture(new Rect(0, 0, width, height), fullProgressBar);
            GUI.EndGroup();

        }
    }

    public void SyncLoadLevel(string levelName)
    {
        async = Application.LoadLevelAsync(levelName);
        Load();
    }

    IEnumerator Load()
    {
        yield return async;
    }

    IEnumerator replaceScene()
    {
        // After 1.5 seconds it loads MainMenu directly.
        yield return new WaitForSeconds(1.5f);
        print("Replace Scene");
        Application.LoadLevel("MainMenu");
    }

    IEnumerator animateLoadingBlocks()
    {
        float time = 1.0f;
        // blockNum cycles 0, 1, 2, 0, and the coroutine restarts itself by name every half of
        // time, 0.5 s.
        Transform child = transform.GetChild(blockNum);
        Hashtable ht = new Hashtable();
        ht.Add("x", 1.4);
        ht.Add("y", 1.4);
        ht.Add("time", time);
        if (blockNum == 2)
        {
            blockNum = 0;
        }
        else
        {
            blockNum++;
        }
        yield return new WaitForSeconds(time / 2);
        StartCoroutine("animateLoadingBlocks");
    }
}
