/*
 * Tracks a twelve-hour countdown for a vocabulary-category reward whose start time is kept in
 * PlayerPrefs as a DateTime.ToBinary number stored in a string. Awake and setStartRewardDate load
 * that start time and turn checking on. While checking is on, FixedUpdate recomputes the elapsed
 * time, writes the time left to the level-select label when that manager exists, and clears the
 * reward once 720 minutes have passed.
 */
using UnityEngine;
using UnityEngine.UI;
using System; //namespace for DateTime

public class DateManager : Singleton<DateManager> {


    /// <summary>
    /// oldDate is the stored reward start; currentDate is refreshed before each comparison against
    /// it.
    /// </summary>
    private DateTime currentDate, oldDate;
    private bool isCheckTime = false;

    public bool IsCheckTime {
        get {
            return isCheckTime;
        }

        set {
            isCheckTime = value;
        }
    }

    private int decrease;
    DateTime now1 = DateTime.Now;


    // Use this for initialization
    void Awake() {
        currentDate = System.DateTime.Now;

        //load old date
        if (PlayerPrefs.HasKey(PlayerPerfManager.KeyDateRewardVocabCategory)) {
            IsCheckTime = true;

            var dt = Convert.ToInt64(PlayerPrefs.GetString(PlayerPerfManager.KeyDateRewardVocabCategory));
            oldDate = DateTime.FromBinary(dt);

            TimeSpan timeDifference = currentDate.Subtract(oldDate);
            // Holds TotalMinutes, so the 720 test below means twelve hours.
            double seconds = timeDifference.TotalMinutes;

            if (seconds >= 720) {
                deleteDateReward();
            }
        }
    }

    // Use this for initialization
    void Start() {
        currentDate = System.DateTime.Now;
    }


    public void setStartRewardDate() {
        //load old date
        if (PlayerPrefs.HasKey(PlayerPerfManager.KeyDateRewardVocabCategory)) {
            IsCheckTime = true;
            // Reloads only when the key exists; callers must store the start time first, otherwise
            // checking and oldDate keep their previous values.
            var dt = Convert.ToInt64(PlayerPrefs.GetString(PlayerPerfManager.KeyDateRewardVocabCategory));
            oldDate = DateTime.FromBinary(dt);
        }
    }

    // Update is called once per frame
    void Update() {

    }

    private void FixedUpdate() {


        if (IsCheckTime) {
            currentDate = System.DateTime.Now;

            TimeSpan timeDifference = currentDate.Subtract(oldDate);

            double seconds = timeDifference.TotalMinutes;

            // Minutes left of the 720, with Math.Abs below turning an overrun into a positive
            // span. For example, 150 minutes elapsed leaves 570, shown as 09:30 because only the
            // hours and minutes of the span are formatted.
            double timeAllowMinutes = (60 * 12) - seconds;

            if (Singleton<LevelSelectManager>.Instance != null) {

                TimeSpan timeSpan = TimeSpan.FromMinutes(Math.Abs(timeAllowMinutes));

                string overdueTime = string.Format("{0}", new DateTime(timeSpan.Ticks).ToString("HH:mm"));

                if (Singleton<LevelSelectManager>.Instance.TxtRewardTimeLeft != null) {
                    Singleton<LevelSelectManager>.Instance.TxtRewardTimeLeft.text = overdueTime.ToString();
                }

            }

            if (seconds >= 720) {
                deleteDateReward();
            }
        }
    }

    public void deleteDateReward() {
        PlayerPrefs.SetInt(PlayerPerfManager.KeyVocabGame1Select, 0);
        PlayerPrefs.DeleteKey(PlayerPerfManager.KeyDateRewardVocabCategory);  //clear date

        // Stops FixedUpdate from running this clearing step again on every tick once the limit is
        // reached.
        IsCheckTime = false;

        Singleton<DrowdownCategoryManager>.Instance.setupDropdownCategory();
        Singleton<LevelSelectManager>.Instance.updateButtonRewardShow();
    }

    private void OnApplicationQuit() {
    }
}
