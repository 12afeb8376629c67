/*
 * Holds progress and customization choices in static fields, and persists the unlock,
 * mission-clear and clear-time arrays through the Save and Load helpers. On Start the arrays are
 * cleared. A stored presence flag then decides between OnLoad, which copies each stored array into
 * the statics, and InitSaveData, which resets them and writes them out through OnSave; either way
 * the title scene is loaded next. The scalar selection fields, such as WeponNo or GenderNo, are
 * neither read nor written by any method here, so they keep their initial values.
 */
using UnityEngine;

public class SaveData : MonoBehaviour {

    /// <summary>
    /// Set to true by OnSave and stored under the same key that CheckSaveData reads back.
    /// </summary>
    public static bool bSaveData = false;
    /// <summary>
    /// Every array below has 64 slots, matching the fixed loop bound used by Start, OnLoad and
    /// InitSaveData.
    /// </summary>
    public static bool[] bUnlockFemaleHair = new bool[64];  //アンロックフラグ
    public static bool[] bUnlockFemaleMegane = new bool[64];    //アンロックフラグ
    public static bool[] bUnlockFemaleUniform = new bool[64];   //アンロックフラグ
    public static bool[] bUnlockMaleHair = new bool[64];    //アンロックフラグ
    public static bool[] bUnlockMaleMegane = new bool[64];     //アンロックフラグ
    public static bool[] bUnlockMaleUniform = new bool[64];    //アンロックフラグ
    public static bool[] bClearMission = new bool[64]; //ミッション成功フラグ配列
    public static float[] fMissionClearTime = new float[64]; //クリアまでのタイム配列
    public static int WeponNo = 0;
    public static int CostumeNo_Female = 2;
    public static int HairNo_Female = 0;
    public static int HairColorNo_Female = 0;
    public static int FaceNo_Female = 0;
    public static int MeganeNo_Female = 0;
    public static int HatNo_Female = 8;
    public static int BodyNo_Female = 21;
    public static int MeganeNo_Male = 0;
    public static int HatNo_Male = 8;
    public static int BodyNo_Male = 21;
    public static int CostumeNo_Male = 2;
    public static int FaceNo_Male = 0;
    public static int HairNo_Male = 0;
    public static int HairColorNo_Male = 0;
    public static int GraphicsNo = 1;
    public static int LanguageNo = 1;
    public static int GenderNo = 0;
    public static bool bBgmOffFlag = false;
    public static bool bSeOffFlag = false;
    public static int StudentCostumeNo_Male = 2;
    public static int StudentCostumeNo_Female = 2;
    public static int GameMode = 0;

    void Start()
    {
        // The arrays are static, so they are shared by every instance and keep their contents
        // across scene loads unless cleared here.
        for (int i = 0; i < 64; i++) {
            bUnlockFemaleHair[i] = false;
            bUnlockFemaleMegane[i] = false;
            bUnlockFemaleUniform[i] = false;
            bUnlockMaleHair[i] = false;
            bUnlockMaleMegane[i] = false;
            bUnlockMaleUniform[i] = false;
            bClearMission[i] = false;
            fMissionClearTime[i] = 0.0f;
        }

        // When the flag reads false, InitSaveData writes defaults and sets the flag, so the next
        // start takes the load path.
        if (CheckSaveData()) {
            //セーブしてあれば、ロード
            OnLoad();
        } else {
            //初期設定してからセーブ
            InitSaveData();
        }

        //タイトルに遷移
        UnityEngine.SceneManagement.SceneManager.LoadScene("title");
    }

    public bool CheckSaveData()
    {
        // This key must match the one OnSave writes.
        return Load.LoadBool("HighSchool2018_SaveData");
    }

    public static void OnLoad()
    {
        // Only this first array is checked for null to decide between loading and reinitialising;
        // the later arrays are copied without a check and must each hold at least 64 entries.
        bool[] boolDataDummy = Load.LoadBoolArray("FemaleHair");
        if (boolDataDummy != null) {
            for (int i = 0; i < 64; i++) {
                bUnlockFemaleHair[i] = boolDataDummy[i];
            }

            boolDataDummy = Load.LoadBoolArray("FemaleMegane");
            for (int i = 0; i < 64; i++) {
                bUnlockFemaleMegane[i] = boolDataDummy[i];
            }

            boolDataDummy = Load.LoadBoolArray("FemaleUniform");
            for (int i = 0; i < 64; i++) {
                bUnlockFemaleUniform[i] = boolDataDummy[i];
            }

            boolDataDummy = Load.LoadBoolArray("MaleHair");
            for (int i = 0; i < 64; i++) {
                bUnlockMaleHair[i] = boolDataDummy[i];
            }

            boolDataDummy = Load.LoadBoolArray("MaleMegane");
            for (int i = 0; i < 64; i++) {
                bUnlockMaleMegane[i] = boolDataDummy[i];
            }

            boolDataDummy = Load.LoadBoolArray("MaleUniform");
            for (int i = 0; i < 64; i++) {
                bUnlockMaleUniform[i] = boolDataDummy[i];
            }

            boolDataDummy = Load.LoadBoolArray("bClearMission");
            for (int i = 0; i < 64; i++) {
                bClearMission[i] = boolDataDummy[i];
            }

            float[] floatDataDummy = Load.LoadFloatArray("fMissionClearTime");
            for (int i = 0; i < 64; i++) {
                fMissionClearTime[i] = floatDataDummy[i];
            }

        }else{
            // Without a stored FemaleHair array, everything is reset and the defaults are written
            // out.
            InitSaveData();
        }
    }


    public static void OnSave()
    {

        // The flag is set before the arrays are written, and every key below must match the one
        // OnLoad reads.
        bSaveData = true;
        Save.SaveBool("HighSchool2018_SaveData", bSaveData);

        Save.SaveBoolArray("FemaleHair",bUnlockFemaleHair);
        Save.SaveBoolArray("FemaleMegane",bUnlockFemaleMegane);
        Save.SaveBoolArray("FemaleUniform",bUnlockFemaleUniform);
        Save.SaveBoolArray("MaleHair",bUnlockMaleHair);
        Save.SaveBoolArray("MaleMegane",bUnlockMaleMegane);
        Save.SaveBoolArray("MaleUniform",bUnlockMaleUniform);
        Save.SaveBoolArray("bClearMission",bClearMission);
        Save.SaveFloatArray("fMissionClearTime", fMissionClearTime);

    }

    public static void InitSaveData()
    {
        // Zeroes all eight arrays in place, and OnSave then stores them, so the saved data matches
        // the statics afterwards.
        for (int i = 0; i < 64; i++) {
            bUnlockFemaleHair[i] = false;
            bUnlockFemaleMegane[i] = false;
            bUnlockFemaleUniform[i] = false;
            bUnlockMaleHair[i] = false;
            bUnlockMaleMegane[i] = false;
            bUnlockMaleUniform[i] = false;
            bClearMission[i] = false;
            fMissionClearTime[i] = 0.0f;
        }

        OnSave();
    }
}
