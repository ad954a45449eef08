/*
 * Decides from dates saved in PlayerPrefs whether the daily bonus is due, and keeps a streak count
 * under the BounsSequence key. Awake records the first-launch date, and runs once per run because
 * of the static checkedDailyBonus flag. checkDailyBouns compares today with the stored date and
 * may reset or cap the streak. storeCurrentDate saves today and advances the streak.
 * checkDailyBouns never rewrites the stored date, so the date moves forward only through
 * storeCurrentDate.
 */
using System;
using UnityEngine;

public class DailyBonus : MonoBehaviour
{

    #region Declarations

    bool _dailyBonusShow = false;
    DateTime _currentTime;
    int _currentTimec;
    int _month, _day, _year;
    string currentDate, previousDate;
    /// <summary>
    /// The flag is static, so it survives scene reloads within one run. After the first Awake sets
    /// it to 1, later instances skip the first-launch setup.
    /// </summary>
    public static int checkedDailyBonus = 0;
    #endregion

    #region Default Functions
    public void Awake()
    {
        if (checkedDailyBonus == 0)
        {
            currentDate = Convert.ToString(DateTime.Now);
            // GetInt returns 0 for a key that has never been written, so the first-launch date is
            // stored only once for a given set of saved prefs.
            if (PlayerPrefs.GetInt("OneTime") == 0)
            {
                _year = DateTime.Now.Year;
                _month = DateTime.Now.Month;
                _day = DateTime.Now.Day;
                PlayerPrefs.SetString("storDate", currentDate);
                PlayerPrefs.SetInt("StoreYear", _year);
                PlayerPrefs.SetInt("StoreMonth", _month);
                PlayerPrefs.SetInt("StoreDay", _day);
                PlayerPrefs.SetInt("OneTime", 1);
            }
            checkedDailyBonus = 1;
        }
    }
    #endregion

    #region Functions
    public bool checkDailyBouns()
    {
        // BounsSequence1 stays 0 until storeCurrentDate first runs. Until then this branch always
        // shows the bonus and writes 1 to BounsSequence.
        if (PlayerPrefs.GetInt("BounsSequence1") == 0)
        {
            _dailyBonusShow = true;
            PlayerPrefs.SetInt("BounsSequence", 1);
        }
        else
        {
            _year = DateTime.Now.Year;
            _month = DateTime.Now.Month;
            _day = DateTime.Now.Day;
            if (_year >= PlayerPrefs.GetInt("StoreYear"))
            {

                // Passes when today is a later date than the stored one. Example: stored 31 Jan,
                // today 1 Feb passes, and so does the same day of a later month.
                if (DateTime.Today > new DateTime(PlayerPrefs.GetInt("StoreYear"), PlayerPrefs.GetInt("StoreMonth"), PlayerPrefs.GetInt("StoreDay")))
                {
                    // Days counts calendar days. Stored 22:00, checked at 21:00 the next day gives 1.
                    TimeSpan _totalTime = DateTime.Today - DateTime.Parse(PlayerPrefs.GetString("storDate")).Date;
                    // A gap of exactly one calendar day means the bonus is due and the streak is
                    // kept, capped at 5 here.
                    if (_totalTime.Days == 1)
                    {
                        _dailyBonusShow = true;
                        if (PlayerPrefs.GetInt("BounsSequence") >= 5)
                        {
                            PlayerPrefs.SetInt("BounsSequence", 5);
                        }
                    }
                    else if (_totalTime.Days >= 2)
                    {
                        // A gap of two or more days resets the streak to 1. The date comparison
                        // above already rules out a gap of 0 days.
                        _dailyBonusShow = true;
                        PlayerPrefs.SetInt("BounsSequence", 1);
                    }
                }
            }
        }
        // _dailyBonusShow is a field and is not cleared in this method, so a true left by an
        // earlier call is returned until storeCurrentDate resets it.
        return _dailyBonusShow;
    }

    public void storeCurrentDate()
    {
        PlayerPrefs.SetInt("BounsSequence1", 1);
        _year = DateTime.Now.Year;
        _month = DateTime.Now.Month;
        _day = DateTime.Now.Day;
        PlayerPrefs.SetInt("StoreMonth", _month);
        PlayerPrefs.SetInt("StoreDay", _day);
        PlayerPrefs.SetInt("StoreYear", _year);
        currentDate = Convert.ToString(DateTime.Now);
        PlayerPrefs.SetString("storDate", currentDate);

        // Example: a streak of 1 becomes 2. Nothing caps the value here, so a streak that
        // checkDailyBouns capped at 5 is written back as 6.
        PlayerPrefs.SetInt("BounsSequence", PlayerPrefs.GetInt("BounsSequence") + 1);
        _dailyBonusShow = false;
    }
    #endregion
}
