/*
 * Checks a typed birth date against the current country's minimum age. AgeCheck strips the input
 * to digits, reads the first eight as year, month and day, and compares them with today's UTC
 * date. It stores the birth parts and the computed age in public fields for other code to read.
 * DateError reports whether the input has too few digits for AgeCheck to read.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System;

public class CheckAge : MonoBehaviour
{
    public static CheckAge CA;
    public bool bTest;
    public bool bOver13;
    public string ageTest;

    public int iYearAge;
    public int iMonthAge;
    public int iDayAge;

    public string yearBorn;
    public string monthBorn;
    public string dayBorn;

    // Use this for initialization
    void Awake()
    {
        CA = this;
    }

    public bool AgeCheck(string birthDate)
    {
        // For example "2005-03-14" becomes "20050314". With fewer than eight digits the Substring
        // and indexing below throw, and DateError tests for exactly that case.
        string birth = Regex.Replace(birthDate, "[^0-9]", string.Empty);

        if (birth.Length > 8)
        {
            birth = birth.Remove(8);
        }

        string tYear = birth.Substring(0, 4);
        string tMonth = birth[4].ToString() + birth[5].ToString();
        string tDay = birth[6].ToString() + birth[7].ToString();

        yearBorn = tYear;
        monthBorn = tMonth;
        dayBorn = tDay;

        int year = int.Parse(tYear);
        int month = int.Parse(tMonth);
        int day = int.Parse(tDay);

        DateTime today = System.DateTime.UtcNow;
        // Month, day and four-digit year, whatever the device culture's date format.
        String tempToday = Regex.Replace(today.ToString("MMddyyyy", System.Globalization.CultureInfo.InvariantCulture), "[^0-9]", string.Empty);

        if (tempToday.Length > 8)
        {
            tempToday = tempToday.Remove(8);
        }

        // Today's string is in MMddyyyy order, so the year is at positions 4 to 7 and the month
        // and day come first.
        string tdYear = tempToday[4].ToString() + tempToday[5].ToString() + tempToday[6].ToString() + tempToday[7].ToString();
        string tdMonth = tempToday[0].ToString() + tempToday[1].ToString();
        string tdDay = tempToday[2].ToString() + tempToday[3].ToString();

        print("tDay = " + tdDay);

        int todayYear = int.Parse(tdYear);
        int todayMonth = int.Parse(tdMonth);
        int todayDay = int.Parse(tdDay);


        int minAge = CountryManager.CM.currentCountry.minAge;

        //age in years
        iYearAge = todayYear - year;

        //compare year
        if (iYearAge < minAge)
        {
            return false;
        }

        // years are the same
        if (iYearAge == minAge)
        {
            //months

            //birth month has already passed this year
            if (month < todayMonth)
            {
                print("past my birth Month");
                // Months since this year's birthday: born in month 3, checked in month 5, gives 2.
                iMonthAge = Mathf.Abs(month - todayMonth);
                return true;
            }

            //birth month has not been reached yet this year
            else if (month > todayMonth)
            {
                print("before my birth Month");
                // Months since last year's birthday: born in month 9, checked in month 5, gives 12
                // - 4 = 8.
                iMonthAge = 12 - Mathf.Abs(todayMonth - month);
                iYearAge -= 1;
                return false;
            }

            //same month, so compare the days
            else if (month == todayMonth)
            {
                //birth day has not been reached yet this month
                if (day > todayDay)
                {
                    print("before my birth Day");
                    iYearAge -= 1;
                    return false;
                }

                else if (day <= todayDay)
                {
                    iMonthAge = 0;
                }
            }
        }

        return true;
    }

    public bool DateError(string date)
    {
        // Returns true when the input holds fewer than eight digits, which is the input AgeCheck
        // cannot read.
        var birth = Regex.Replace((date).ToString(), "[^0-9]", string.Empty);
        print("DateError length = " + birth.Length);
        if (birth.Length < 8)
        {
            return true;
        }
        return false;
    }
}
