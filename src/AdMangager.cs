/*
 * Keeps one persistent ad manager. The first instance to wake runs the ad and pay SDK setup,
 * becomes Instance and survives scene loads, while later copies remove themselves. AdTool reads
 * its isAndroidDebug flag to skip real Android ads, and the class also offers a pair-sum search
 * over an integer array.
 */
using UnityEngine;

public class AdMangager : MonoBehaviour
{
    public static AdMangager Instance;

    public bool isAndroidDebug = false;

    [Header("任意界面进入主界面全屏延时")]
    public float selectMissondelaytime = 0.0f;

    [Header("暂停界面全屏延时")]
    public float pausedelaytime = 0.0f;

    [Header("结算界面全屏延时")]
    public float overdelaytime = 0.0f;

    [Header("退出游戏全屏延时")]
    public float exitdelaytime = 0.0f;

    [Header("设备平台")]
    [HideInInspector]
    public bool isSucessToMain = false;

    public Transform planeTrans;

    void Awake()
    {
        // SDK setup runs only for the instance that becomes Instance; a duplicate skips it and
        // returns before DontDestroyOnLoad.
        if (Instance == null)
        {
            Adunion4Unity.Instance.AdandPayInit ();

            Instance = this;
        }
        else
        {
            Destroy(this);
            return;
        }

        DontDestroyOnLoad(this);
    }

    // Use this for initialization
    void Start()
    {
        if (planeTrans != null)
        {
        }
    }

    // Update is called once per frame
    void Update()
    {
    }



    /// <summary>
    /// Brute-force scan over every pair with i &lt; j that returns the first match in that order.
    /// For {2,7,11,15} and target 9 it returns {0,1}; with no match or an empty array it returns
    /// {0,0}.
    /// </summary>
    public int[] TwoSum(int[] nums, int target)
    {
        int len = nums.Length;
        int[] res = new int[2] { 0, 0 };
        bool isSuccess = false;
        for (int i = 0; i < len; i++)
        {
            for (int j = i + 1; j < len; j++)
            {
                if (nums[i] + nums[j] == target)
                {
                    res[0] = i;
                    res[1] = j;
                    isSuccess = true;
                    break;
                }
            }

            if (isSuccess)
            {
                break;
            }
        }
        return res;
    }

    public void OnApplicationQuit()
    {
    }
}
