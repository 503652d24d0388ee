/*
 * Stores player progress and settings in Unity's PlayerPrefs, with a static getter and setter for
 * each key; some keys are built by joining level, vehicle, mode, item or reward values into one
 * string. Flags are saved either as the string "true" or as the int 1, and each reader tests for
 * exactly that value, so a missing key reads as false. A few static fields hold state only in
 * memory: the save-point transform, currentMode, and vipBonus, which the VIP setters raise to 2.
 * The purchase pair are instance methods and need a GameData reference; the rest are called on the
 * class.
 */
using UnityEngine;

public class GameData : MonoBehaviour
{
    /// <summary>
    /// Filled only by SetSavePointData and never written to PlayerPrefs, so it is lost when the app
    /// restarts.
    /// </summary>
    public static Vector3 savedposition; 
    public static Quaternion savedRotation;
    /// <summary>
    /// Starts at 1; SetVIPSession or SetVIPTo with 1 sets it to 2, and nothing here lowers it
    /// again.
    /// </summary>
    public static int vipBonus = 1;
    public static float startTime =Time.time;
    public static int starCollected = 0;

    /// <summary>
    /// Changed only by SetMode, so it starts at 1 on each run even when a different "Mode" is
    /// already saved.
    /// </summary>
    public static int currentMode = 1;
    public static void  SetCarMode(int mode)
    {

        
        PlayerPrefs.SetInt("CarMode", mode);
    }
    public static int GetCarMode()
    {
        // Returns 1 when "CarMode" has never been set.
        return PlayerPrefs.GetInt("CarMode", 1);
    }
   
    /// <summary>
    /// Saves lockVal exactly as given; GetIsItemPurchased counts only the string "true", so "True"
    /// or "1" reads as not purchased. Item 3 uses the key "IsItem3Purchased".
    /// </summary>
    public void SetIsItemPurchasedTo(string lockVal, int _ItemNo)
    {
        PlayerPrefs.SetString("IsItem" + _ItemNo.ToString() + "Purchased", lockVal);
    }
    public bool GetIsItemPurchased(int _ItemNo)
    {

        if ((PlayerPrefs.GetString("IsItem" + _ItemNo.ToString() + "Purchased")) == "true")
        {
            return true;
        }

        return false;
    }

    public static bool canSavePlayer()
    {
        if ((PlayerPrefs.GetString("CanSavedPlayer")) == "true")
        {
            return true;
        }

        return false;
    }

    public static void SetCanSavePlayerTo(string val)
    {
        PlayerPrefs.SetString("CanSavedPlayer", val );
    }

    /// <summary>
    /// Vector3 and Quaternion are value types, so this copies the pose at call time and later
    /// movement of obj does not change it.
    /// </summary>
    public static void SetSavePointData( GameObject obj)
    {
        savedposition = obj.transform.position;
        savedRotation = obj.transform.rotation;
    }

    public static void SetTotalScore(int totalScore)
    {
        PlayerPrefs.SetInt("TotalScore", totalScore);
    }

    public static void SetMode(int modeVal)
    {
        PlayerPrefs.SetInt("Mode", modeVal);
        currentMode = modeVal;
    }
     public static int GetMode()
    {
        // Reads the saved value, not currentMode, and defaults to 1.
        return PlayerPrefs.GetInt("Mode",1);
    }
    public static bool IsCarSession()
    {
        if ((PlayerPrefs.GetInt("IsCarSession")) == 1)
        {
            return true;
        }

        return false;
    }
    public static void SetCarSessionTo(int val)
    {
        PlayerPrefs.SetInt("IsCarSession", val);
    }

    /// <summary>
    /// True when SetVIPSession stored 1.
    /// </summary>
    public static bool IsVIPSession()
    {
        return PlayerPrefs.GetInt("IsVIPSession") == 1;
    }
	  /// <summary>
	  /// Passing 0 clears the saved flag but leaves vipBonus unchanged.
	  /// </summary>
	  public static void SetVIPSession(int val)
    {
        if(val == 1)
            vipBonus = 2;
        PlayerPrefs.SetInt("IsVIPSession", val);
    }

    public static bool IsVIP()
    {
        if ((PlayerPrefs.GetInt("IsVIP")) == 1)
        {
            return true;
        }

        return false;
    }
    public static void SetVIPTo(int val)
    {
        if (val == 1)
            vipBonus = 2;
        PlayerPrefs.SetInt("IsVIP", val);
    }
    public static int GetTotalScore()
    {
        // Returns 0 when no score was saved.
        return PlayerPrefs.GetInt("TotalScore");
    }

    public static void SetLevelBest(int levelBest,int level,int mode)
    {
        // Level 2, mode 1 gives "LevelBest2OffMode1". The spelling "OffMode" differs from the
        // "OfMode" in the star and unlock keys, so any new caller must use these two methods.
        PlayerPrefs.SetInt("LevelBest"+ level.ToString() + "OffMode"+ mode.ToString(), levelBest);
    }

    public static int GetLevelBest(int level, int mode)
    {
        return PlayerPrefs.GetInt("LevelBest" + level.ToString() + "OffMode" + mode.ToString());
    }

	  public static bool IsNeverRate()
    {
        if ((PlayerPrefs.GetString("IsNeverRate")) == "true")
        {
           
            return true;
        }

        return false;
    }
	 public static void SetNeverRate()
    {
        
        
            PlayerPrefs.SetString("IsNeverRate","true");
       
    
    }
	 
	  public static bool IsRated()
    {
        if ((PlayerPrefs.GetString("IsRated")) == "true")
        {
           
            return true;
        }

        return false;
    }
	 public static void SetIsRated()
    {
        
        
            PlayerPrefs.SetString("IsRated","true");
       
    
    }

    public static int SteeringPos()
    {
        // An unset key reads as 0 and maps to -1, so a saved 0 cannot be told apart from no
        // setting.
        if (PlayerPrefs.GetInt("SteeringPos") == 0)
        {
            return -1;
        }
        else
            return PlayerPrefs.GetInt("SteeringPos");
    }

    public static void ChangeSteeringTo(int val)
    {
        PlayerPrefs.SetInt("SteeringPos", val);
    }

    public static int GetCoins()
    {
        return PlayerPrefs.GetInt("Coins");
    }
    public static void SetCoins(int coins)
    {
        PlayerPrefs.SetInt("Coins", coins);
    }

    public static int GetCurrentLevelStar(int levelNo,int mode)
    {
        // Level 4, mode 2 gives "CurrentLevelStar4OfMode2"; returns 0 stars when unset.
        return PlayerPrefs.GetInt("CurrentLevelStar" + levelNo.ToString()+ "OfMode" + mode);
    }
    public static void SetCurrentLevelStar(int levelNo, int noOfStar,int mode)
    {
        PlayerPrefs.SetInt("CurrentLevelStar" + levelNo.ToString()+ "OfMode" + mode, noOfStar);
    }

    public static bool IsLevelUnlock(int levelNo,int mode)
    {
        // Level 1 and below, including 0 and negatives, count as unlocked without reading
        // PlayerPrefs.
        if (levelNo<= 1)
        {
            return true;
        }

        if ((PlayerPrefs.GetString("IsLevelUnlock" + levelNo.ToString()+ "OfMode" + mode)) == "true")
        {
          
           
            return true;
        }

        return false;
    }

    public static void UnlockLevel( int levelNo,int mode)
    {
        PlayerPrefs.SetString("IsLevelUnlock" + levelNo.ToString()+ "OfMode" + mode, "true");
    }


    public static bool IsVehicleUnlock(int vehicleNo,int mode)
    {
        // Vehicle 1 and below are unlocked by default, the same way as levels.
        if (vehicleNo<=1)
        {
            return true;
        }

        if ((PlayerPrefs.GetString("IsVehicleUnlock" + vehicleNo.ToString()+ "OfMode" + mode)) == "true")
        {
         
            return true;
        }

        return false;
    }

    public static int  AlreadyWatchVideo(int ofIndex, string typeOfReward)
    {
       // The parts are joined with no separator: index 12 with type "A" gives "WatchNTypeOf12A".
       // Returns 0 when the key was never set.
       return PlayerPrefs.GetInt("WatchNTypeOf"+ ofIndex + typeOfReward);
       
    }

    public static void SetAlreadyWatchVideo( int ofIndex,int count ,string typeOfReward)
    {

         PlayerPrefs.SetInt("WatchNTypeOf" + ofIndex + typeOfReward, count);
       
    }

    public static void UnLockVehicle( int vehicleNo ,int mode)
    {
        PlayerPrefs.SetString("IsVehicleUnlock" + vehicleNo.ToString()+ "OfMode" + mode, "true");
    }

    // Start is called before the first frame update
    void Start()
    {
        
        
    }

   

    public static string GetComeFrom()
    {
        return PlayerPrefs.GetString("ComeFrom");
    }

    public static void SetComeFrom(string val)
    {
        PlayerPrefs.SetString("ComeFrom",val);
    }

    public static void SetLevel(int no)
    {
        PlayerPrefs.SetInt("Level", no);
    }

    public static int GetLevel()
    {
        // An unset "Level" reads as 0 and is reported as 1, so a saved 0 also comes back as 1.
        if (PlayerPrefs.GetInt("Level") == 0)
        {
            return 1;
        }
        else
            return (PlayerPrefs.GetInt("Level"));
    }

    public static void SetVehicleNo(int no)
    {
        PlayerPrefs.SetInt("Vehicle", no);
    }
    
    public static int GetVehicleNo()
    {
        // Same default as GetLevel: a missing or zero "Vehicle" returns 1.
        if (PlayerPrefs.GetInt("Vehicle")==0)
        {
            return 1;
        }
        else
            return (PlayerPrefs.GetInt("Vehicle"));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
