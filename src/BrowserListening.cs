/*
 * Pauses game time and audio while the browser page is hidden and restores them when it becomes
 * visible again. Start registers the page listener, and the page reports each change by calling
 * onVisibilitychange with a state string.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class BrowserListening : MonoBehaviour
{
    /// <summary>
    /// Binds to a script function linked into the WebGL build instead of managed code.
    /// </summary>
    [DllImport("__Internal", EntryPoint = "BrowserMonitor")]
    private static extern void BrowserMonitor();

    private void Start()
    {
        BrowserMonitor();//在unity开始加载的时候调用浏览器脚本的监听函数
    }
    public void onVisibilitychange(string state)//state值是从调用BrowserMonitor的html代码中返回的
    {
        // While an ad is playing, page switches change nothing, so a visibility change cannot
        // unpause time or audio underneath the ad.
        if (YYGSDK.Instance.ADisPlaying)
        {
            return;
        }
        if (state == "hidden")
        {//代表切出页面
            Time.timeScale = 0;
            AudioListener.pause = true;
        }
        else if (state == "visible")
        {//代表切回页面
            AudioListener.volume = 1;
            AudioListener.pause = false;
            Time.timeScale = 1;
        }
    }
}
