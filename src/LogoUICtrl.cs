/*
 * Logo and more-games buttons that pass clicks to YYGSDK.navigate with this object's scene name
 * and ID. They hide themselves when the distribution ID is longer than six characters.
 */
using UnityEngine;

public class LogoUICtrl : MonoBehaviour
{
    public string _sceneName;
    public string _nameID;
    private void Start()
    {
        if (YYGSDK.Instance.GAMEDISTRIBUTION_ID.Length > 6)
        {
            gameObject.SetActive(false);
        }
    }
    private void Update()
    {
    }
    // 英文单词Logo
    public void Logo()
    {
        // The logo link is skipped when isGD is set, whereas More always navigates.
        if (!YYGSDK.Instance.isGD)
        {
            YYGSDK.navigate(_sceneName, "game-logo", _nameID);
        }
    }
    // 更多
    public void More()
    {
        YYGSDK.navigate(_sceneName, "game-moregames", _nameID);
    }
}
