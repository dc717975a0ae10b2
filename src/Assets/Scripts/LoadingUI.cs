/*
 * Loads scene index 1 in the background while showing a random tip, a smoothed progress bar and
 * cycling dots. Scene activation is held back until the displayed progress reaches 100, and Update
 * then allows it.
 */
using System.Collections;
using UnityEngine;

public class LoadingUI : MonoBehaviour
{
    AsyncOperation async;
    int nowProcess = 0;                                                                     //进度变量 
    float time = 0.5f;
    int index = 1;

    void Start()
    {
        StartCoroutine(loadScene());
        // The int overload excludes the maximum, so tipIndex is 0 or 1.
        int tipIndex = UnityEngine.Random.Range(0, 2);
        if (tipIndex == 0)
        {
            transform.FindChild("Toast_Label").GetComponent<UILabel>().text = "温馨提示:游戏中的断线行为，会输掉比赛.";
        }
        else if (tipIndex == 1)
        {
            transform.FindChild("Toast_Label").GetComponent<UILabel>().text = "温馨提示:锁屏、断网、后台等操作会被系统判定为断线行为.";
        }
    }

    IEnumerator loadScene()
    {
        async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(1);
        async.allowSceneActivation = false;                                                 //前台停止对号入座操作
        yield return async;                                                                 //恢复SceneLoading直到 AsyncOperation完成.完成后，SceneLoading会继续进行

    }

    void Update()
    {
        if (async == null)
        {
            return;
        }
        int temp = 0;
        // While activation is held, progress stops at 0.9, so anything from there on counts as
        // 100.
        if (async.progress < 0.9f)
        {
            temp = (int)(async.progress * 100);
        }
        else
        {
            temp = 100;
        }
        // The shown value climbs one percent per frame toward the target; for example, a target of
        // 45 reached from 0 takes 45 frames.
        if (nowProcess < temp)
        {
            nowProcess += 1;
        }
        transform.FindChild("ProgressBar").GetComponent<UIProgressBar>().value = (float)nowProcess / 100;
        if (nowProcess == 100)
        {
            async.allowSceneActivation = true;                                              //解决多余进度问题
        }


        if (time > 0)
        {
            time -= Time.deltaTime;
        }
        else
        {
            // Every 0.5 seconds the dots cycle through one, two and three, then back to one.
            switch (index)
            {
                case 1:
                    transform.FindChild("Point_Label").GetComponent<UILabel>().text = ".";
                    index = 2;
                    break;
                case 2:
                    transform.FindChild("Point_Label").GetComponent<UILabel>().text = "..";
                    index = 3;
                    break;
                case 3:
                    transform.FindChild("Point_Label").GetComponent<UILabel>().text = "...";
                    index = 1;
                    break;
            }
            time = 0.5f;
        }
    }
}
