/*
 * Decides the end of a race from collisions with this object: a Player hit is a win, while an Ai
 * or Ai-2 hit is a loss. The collision handler stages the result by swapping cameras, moving
 * characters to the podium points, setting animator flags, playing the effects and switching
 * panels. It then raises winState or lossState to 1. On a later Update, the matching sound plays,
 * a win stores the next level, and the state becomes 3 so this work runs once. Awake fills the
 * pool of names shown on the two enemy labels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;


public class winlogic : MonoBehaviour
{
    public GameObject MainCamera;
    public GameObject Wincamera;

    public GameObject Player;
    public GameObject Ai1;
    public GameObject Ai2Object;

    public ParticleSystem win1;
    public ParticleSystem win2;

    private GameObject winpanel;
    private GameObject ingamepanel;
    private GameObject lostpanel;

    public TextMeshPro ename1;
    public TextMeshPro ename2;

    public TextMeshPro Playername;

    public Animator Playeranim;
    public Animator ai1anim;
    public Animator ai2anim;

    public List<string> EnemyName;

    public Transform winpos2;
    public Transform winpos3;

    /// <summary>
    /// winState tracks a player win and lossState a loss; 0 means undecided, 1 means the sound and
    /// save are still pending, and 3 means done.
    /// </summary>
    int winState;
    int lossState;
    int a;

    private void Awake()
    {
        // MainCanvas must exist, with the in-game panel as child 0, the win panel as child 1 and
        // the lost panel as child 2.
        GameObject canvas = GameObject.Find("MainCanvas");
        winpanel = canvas.transform.GetChild(1).gameObject;
        ingamepanel = canvas.transform.GetChild(0).gameObject;
        lostpanel = canvas.transform.GetChild(2).gameObject;
        // Start draws each enemy label's name independently, so both labels can show the same
        // name.
        EnemyName = new List<string>()
        {
            "骑驴追火箭","魔血狱生","牵猫散步的鱼","含笑半步癫","打小我就醜","妞丶请骚等","孤者傲凡","岔开双腿秀贞操","萌比小欧巴","百味小仙女","空大卖萌怪我咯","給爺跪↓",
            "敢否让老衲摸摸","萌萌的人儿","小熊软糖","百年二货","治疗各种蛋疼","可可欧尼酱","信天不信命","开着拖拉机去相亲","傲世万物","病系少女","踩着帆布逛夜店","萌妹乔治",
            "天堂地址不详","王位之上","姐很高也很傲","╰☆妖、小孽╯","邪☆尊","浮云中的奇葩","拓土开疆战四方","Ψ×肆战作王","夜後的妩媚丶","巡山小妖精","独孤战天",
            "撩污酷野浪","逆风尿万丈","地狱骑士","点寂寞抽孤单","给脸别傲","滴彡铯彡色","霸者才是王道","提刀女魔王","你怎么不去死","骚浪贱货","萌小呆","一骑当十千",
            "灭蝇师太","贼婆","点着大爷了","节操嘎嘣脆","此男子已醉","萌面欧巴桑","腿毛怪叔叔","奔二青年","青青草原杠把子","嘴角的血腥味°","警告系统出错",
            "ゞ明骚╬少女","命里缺个你","哥独树一帜","一身正气结果漏气","吊儿郎当","白胡子大佬","嘎嘣脆","今儿晚上太阳不错","三岁就会撩汉","命中注定的王子",
            "叩首称王","哟西","花姑娘滴","逗妇乳先生","马路牙子偶遇我","雞情，難耐","长的省流量","傻呆痴笨","爷就是拽","伤我゛你不配","再世庸医","ヾ漠视ㄟ","浪神",
            "戰&劍走偏鋒","九兲ˋ炎魔","风寒影","地摊式de爱","盯着贞子唱咆哮","一无所有还人丑","整天想死的鱼","纵横王者路°","到深处自然萌","菠萝草莓酱","打野的哥哥ら",
            "沙雕胖虎在线撩妹","走路太骚会闪腰","飞天小仙女","弧度很风骚〃","ゞ花語゛正太","吐个泡泡","屁是屎的魂","梦想╮菂天空","暮凉梓忆人","演尽了悲欢","揽月随风醉",
            "留下的殘余ゝ","冷月醉夕阳","季末花忆残","和沵在一起","少红颜若雪","春闺梦里人","干净又安稳","画舫烟中浅","心随你远行","霏琅咫天涯","\u007F浅忆〞微微凉╮",
            "从小帅到大","执笔画清秋","无酒亦无眠","找不到退路ら","兮°半岛弥音","齐眉念别离","星空的泪痕","刺猬的拥抱","守住⒈份堅持°","末结的奢望","ン今心空空的","拈花倾城笑",
            "亲亲我の寳呗","只愿你安好","念一份期待╮","花开柳相依","空欢喜一场","古亭君如玉","菁华浮梦长","眉眼藏山河","只为君回首","深竹月叠青","折扇戏美人","不俗可人儿",
            "偏离一光年","祂教我忘記","落日归山海","泼墨画霓裳","素手挽清风","℡天空若放晴","只为伊人醉","泪眼迷离心","溪午不闻钟","墨染°青衣颜メ","日暮盼归人","空心空回忆",
            "记忆的味道","心碎╮谁买单","爱君君不知","掠一袭香吻","谈笑风月间","声音不动弹","思念聚青苔","小优頂女生","你笑在眉眼","有味是清欢","へ青春综合症","千岛満里奈",
            "回望花如灯","星星熄灯了","织一束月色","小镇与凉梦","君踏桃花归","错位的梦寐","日出是成熟","把猪还给我","眸光似星辰","枫尘于往逝","倚楼醉听雨","独酌伊人泪",
            "蔷薇几度花","倚窗听花落","抚弦思华年","追忆杏花村","单衫杏子红","对饮江南雨","猫咪爱吃鱼","落花笑彷徨","比回忆自由","相忘于江湖。","夜舞倾城梦","小鳥遊紗路",
            "羽毛的风铃","沩鉨単裑乄","流泪叹年华╮","独饮孟婆汤゜","远方的情书","朦朦墨色染","訫▲殇ぢ誰能懂","年少泪愿偿","君兮君不知","欲语、泪先流","醉酒戏花颜"

        };
    }
    void Start()
    {
        winpanel.SetActive(false);
        lostpanel.SetActive(false);
        ingamepanel.SetActive(true);
        MainCamera.SetActive(true);
        Wincamera.SetActive(false);
        win1.Stop();
        win2.Stop();
        winState = 0;
        lossState = 0;
        // Random.Range with ints excludes the upper bound, so every index from 0 to Count - 1 can
        // be drawn.
        ename1.text = EnemyName[Random.Range(0, EnemyName.Count)];
        ename2.text = EnemyName[Random.Range(0, EnemyName.Count)];
    }
    private void Update()
    {
        // If both states are 1 when Update runs, the loss is dropped and only the win sound and
        // save run.
        if (winState == 1 && lossState == 1)
        {
            lossState = 3;
        }
        if (winState == 1)
        {
            SoundManager.instance.PlayWon();
            // Stores the next build index, wrapping to 1 past the last scene. With 5 scenes, a win
            // in build index 2 stores 3, while a win in index 4 gives 5, which becomes 1.
            // LevelManager reads this key to decide which level buttons are unlocked.
            int index = SceneManager.GetActiveScene().buildIndex + 1;
            if (index >= SceneManager.sceneCountInBuildSettings)
                index = 1;
            PlayerPrefs.SetInt("level", index);
            winState = 3;
        }
        if (lossState == 1)
        {
            SoundManager.instance.Lost();
            lossState = 3;
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Only the first deciding contact counts: once either state is 1 or 3, later collisions
        // are ignored. Each branch checks a different tag, so one collision runs at most one
        // branch.
        if (winState < 1 && lossState < 1)
        {
            // An Ai win sends the player and the second AI to the podium points in lost poses,
            // while the first AI plays the won animation. The lost panel then replaces the in-game
            // panel.
            if (collision.gameObject.CompareTag("Ai"))
            {
                MainCamera.SetActive(false);
                Wincamera.SetActive(true);
                Player.transform.position = winpos2.position;
                Player.transform.rotation = Quaternion.identity;
                Playeranim.SetBool("islost", true);
                Playername.transform.rotation = new Quaternion(0, -180, 0, 0);
                Ai2Object.transform.position = winpos3.position;
                Ai2Object.transform.rotation = Quaternion.identity;
                ai2anim.SetBool("islost", true);
                ai1anim.SetBool("iswon", true);
                ename1.transform.rotation = new Quaternion(0, -180, 0, 0);
                ename1.fontSize = 5.2f;
                ename2.transform.rotation = new Quaternion(0, -180, 0, 0);
                ename2.fontSize = 5.2f;
                win1.Play();
                win2.Play();
                ingamepanel.SetActive(false);
                lostpanel.SetActive(true);
                // This raises lossState from 0 to 1. The next Update plays the loss sound and sets
                // it to 3.
                lossState++;
            }
            if (collision.gameObject.CompareTag("Player"))
            {
                MainCamera.SetActive(false);
                Wincamera.SetActive(true);
                winState++;
                // On a player win, an AI is moved to the podium and shown as lost only when its
                // static grounded flag is true; otherwise it stays where it is.
                if (SecondAiJumper.isai2grounded == true)
                {
                    Ai2Object.transform.position = winpos3.position;
                    Ai2Object.transform.rotation = Quaternion.identity;
                    ename2.transform.rotation = new Quaternion(0, -180, 0, 0);
                    ename2.fontSize = 5.2f;
                    ai2anim.SetBool("islost", true);
                }
                if (AiJumper.isaiground == true)
                {
                    Ai1.transform.position = winpos2.position;
                    Ai1.transform.rotation = Quaternion.identity;
                    ename1.transform.rotation = new Quaternion(0, -180, 0, 0);
                    ename1.fontSize = 5.2f;
                    ai1anim.SetBool("islost", true);
                }
                // On a win the player's name label is hidden, whereas the loss branches rotate it
                // instead.
                Playername.enabled = false;
                Playeranim.SetBool("iswon", true);
                win1.Play();
                win2.Play();
                ingamepanel.SetActive(false);
                winpanel.SetActive(true);
            }
            if (collision.gameObject.CompareTag("Ai-2"))
            {
                MainCamera.SetActive(false);
                Wincamera.SetActive(true);
                Player.transform.position = winpos2.position;
                Player.transform.rotation = Quaternion.identity;
                Playername.transform.rotation = new Quaternion(0, -180, 0, 0);
                Playeranim.SetBool("islost", true);
                Ai1.transform.position = winpos3.position;
                Ai1.transform.rotation = Quaternion.identity;
                ename1.transform.rotation = new Quaternion(0, -180, 0, 0);
                ename1.fontSize = 5.2f;
                ename2.fontSize = 5.2f;
                ename2.transform.rotation = new Quaternion(0, -180, 0, 0);
                ai1anim.SetBool("islost", true);
                ai2anim.SetBool("iswon", true);
                win1.Play();
                win2.Play();
                ingamepanel.SetActive(false);
                lostpanel.SetActive(true);
                lossState++;
            }
        }
    }
}
