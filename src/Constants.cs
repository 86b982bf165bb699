/*
 * Holds global constants and mutable static flags, and sorts the screen by aspect ratio into one
 * of four device kinds.
 */
using UnityEngine;
 
public class Constants
{
	public const int VERSION = 132;

	public static bool IsMissionComplete = true;
    public static bool IsWeaponFit = true;


    public static bool WeaponAssetIsLocal(string weaponName)
    {
        // Only these three weapon names report their asset as local; any other name, including a
        // different letter case, returns false.
        switch (weaponName)
        {
            case "M629":
            case "M10":
            case "Swift":
                return true;
            default:
                return false;
        }
    }
	
	public const int UILayer = 11;
	public const int WeaponLayer = 10;
	public const int SceneLayer = 8;
	

    private static int _platform = -1;
    public const float IPhone4_Ratio = 1.5f;
    public const float IPhone5_Ratio = 1.775f;
    public const float IPad_Ratio = 1.33333336f;
    public const float Android_Ratio = 1.7791667f;

    public const int Android = 0;
    public const int IPhone4 = 1;
    public const int IPhone5 = 2;
    public const int IPad = 3;

    public static int Platform
    {
        get
        {
            // Computed once on first read and cached, so later resolution changes are not picked
            // up. The ratio goes to the nearest reference, and only a strictly closer one replaces
            // the current choice: 1920x1080 is 1.7778, which is 0.0014 from Android_Ratio and
            // 0.0028 from IPhone5_Ratio, so Android wins.
            if (_platform < 0)
            {
                float ratio = (float)Screen.width / (float)Screen.height;
                float min_offset = Mathf.Abs(ratio - IPhone5_Ratio);
                _platform = IPhone5;
                if (Mathf.Abs(ratio - Android_Ratio) < min_offset)
                {
                    min_offset = Mathf.Abs(ratio - Android_Ratio);
                    _platform = Android;
                }
                if (Mathf.Abs(ratio - IPhone4_Ratio) < min_offset)
                {
                    min_offset = Mathf.Abs(ratio - IPhone4_Ratio);
                    _platform = IPhone4;
                }
                if (Mathf.Abs(ratio - IPad_Ratio) < min_offset)
                {
                    min_offset = Mathf.Abs(ratio - IPad_Ratio);
                    _platform = IPad;
                }

                Debug.Log("Platform " + _platform);

            }

            return _platform;
        }
    }
    
    //给关卡内经验值的增加
    public static int missionExpAdd = 0;
    public static bool isTutorial= false;
    public static int tutorialStep = 0;
}
